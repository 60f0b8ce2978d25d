using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BZR.J(pen, value) sets pen.MiterLimit: BrushMapping.Recolor copies the drawing pen's MiterLimit (WER) to the new pen.
	/// </summary>
	internal static class BZR
	{
		public static void J(Pen pen, double value)
		{
			pen.MiterLimit = value;
		}
	}
}
