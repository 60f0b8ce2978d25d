using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AER.J(pen, value) sets pen.EndLineCap: BrushMapping.Recolor copies the drawing pen's EndLineCap (VER) to the new pen.
	/// </summary>
	internal static class AER
	{
		public static void J(Pen pen, PenLineCap value)
		{
			pen.EndLineCap = value;
		}
	}
}
