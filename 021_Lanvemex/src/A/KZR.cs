using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KZR.J(pen) is pen.Thickness: BrushMapping.Recolor copies each pen setting of the drawing to the new pen (through MZR), the seven that the readable copy (TableColorBrushCreator.GetColoredGroup) copies; Thickness is the one setting that ShapeToForm's thumbnail pens also set (MZR, a double).
	/// </summary>
	internal static class KZR
	{
		public static double J(Pen pen)
		{
			return pen.Thickness;
		}
	}
}
