using System.Windows;
using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QNR.J(brush, rect) sets brush.Viewbox: BrushMapping's swatch brushes, where the readable copy (TableColorBrushCreator.GetTwistedThreadBrush) sets the Viewbox.
	/// </summary>
	internal static class QNR
	{
		public static void J(TileBrush brush, Rect viewbox)
		{
			brush.Viewbox = viewbox;
		}
	}
}
