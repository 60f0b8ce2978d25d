using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CER.J(pen) is pen.LineJoin: BrushMapping.Recolor copies each pen setting of the drawing to the new pen (through HER), the seven that the readable copy (TableColorBrushCreator.GetColoredGroup) copies; the pairs' order follows the readable copy's, Thickness (MZR, set with a double by ShapeToForm) last.
	/// </summary>
	internal static class CER
	{
		public static PenLineJoin J(Pen pen)
		{
			return pen.LineJoin;
		}
	}
}
