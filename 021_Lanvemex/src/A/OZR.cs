using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OZR.J(pen) is pen.DashStyle: BrushMapping.Recolor copies each pen setting of the drawing to the new pen (through UZR), the seven that the readable copy (TableColorBrushCreator.GetColoredGroup) copies; the pairs' order follows the readable copy's, Thickness (MZR, set with a double by ShapeToForm) last.
	/// </summary>
	internal static class OZR
	{
		public static DashStyle J(Pen pen)
		{
			return pen.DashStyle;
		}
	}
}
