using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QVE.J(brush, mode) is brush.TileMode = mode: ShapeToForm's checker brush "repeated with the tile mode set
	/// here".
	/// </summary>
	internal static class QVE
	{
		public static void J(TileBrush brush, TileMode mode)
		{
			brush.TileMode = mode;
		}
	}
}
