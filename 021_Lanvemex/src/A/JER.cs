using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JER.J(pen) is pen.StartLineCap: BrushMapping.Recolor copies each pen setting of the drawing to the new pen (through DER), the seven that the readable copy (TableColorBrushCreator.GetColoredGroup) copies; the pairs' order follows the readable copy's, Thickness (MZR, set with a double by ShapeToForm) last.
	/// </summary>
	internal static class JER
	{
		public static PenLineCap J(Pen pen)
		{
			return pen.StartLineCap;
		}
	}
}
