using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DER.J(pen, value) sets pen.StartLineCap: BrushMapping.Recolor copies the drawing pen's StartLineCap (JER) to the new pen.
	/// </summary>
	internal static class DER
	{
		public static void J(Pen pen, PenLineCap value)
		{
			pen.StartLineCap = value;
		}
	}
}
