using System.Windows;
using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GVE.J(brush, rect) is brush.Viewport = rect: the tile of ShapeToForm's checker brush, one cell in size.
	/// </summary>
	internal static class GVE
	{
		public static void J(TileBrush brush, Rect rect)
		{
			brush.Viewport = rect;
		}
	}
}
