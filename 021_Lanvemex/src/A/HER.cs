using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HER.J(pen, value) sets pen.LineJoin: BrushMapping.Recolor copies the drawing pen's LineJoin (CER) to the new pen.
	/// </summary>
	internal static class HER
	{
		public static void J(Pen pen, PenLineJoin value)
		{
			pen.LineJoin = value;
		}
	}
}
