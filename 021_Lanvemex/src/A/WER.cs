using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WER.J(pen) is pen.MiterLimit: BrushMapping.Recolor copies each pen setting of the drawing to the new pen (through BZR), the seven that the readable copy (TableColorBrushCreator.GetColoredGroup) copies; the pairs' order follows the readable copy's, Thickness (MZR, set with a double by ShapeToForm) last.
	/// </summary>
	internal static class WER
	{
		public static double J(Pen pen)
		{
			return pen.MiterLimit;
		}
	}
}
