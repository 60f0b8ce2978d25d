using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YER.J(pen, value) sets pen.DashCap: BrushMapping.Recolor copies the drawing pen's DashCap (RER) to the new pen.
	/// </summary>
	internal static class YER
	{
		public static void J(Pen pen, PenLineCap value)
		{
			pen.DashCap = value;
		}
	}
}
