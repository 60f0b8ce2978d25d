using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RER.J(pen) is pen.DashCap: BrushMapping.Recolor copies each pen setting of the drawing to the new pen (through YER), the seven that the readable copy (TableColorBrushCreator.GetColoredGroup) copies; the pairs' order follows the readable copy's, Thickness (MZR, set with a double by ShapeToForm) last.
	/// </summary>
	internal static class RER
	{
		public static PenLineCap J(Pen pen)
		{
			return pen.DashCap;
		}
	}
}
