using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TER.J(pen, brush) is pen.Brush = brush: ShapeToForm gives its thumbnail pen the line brush (ZAE).
	/// </summary>
	internal static class TER
	{
		public static void J(Pen pen, Brush brush)
		{
			pen.Brush = brush;
		}
	}
}
