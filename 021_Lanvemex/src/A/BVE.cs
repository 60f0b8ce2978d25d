using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BVE.J() is new DrawingBrush(): ShapeToForm's checker brush, tiled from two cells.
	/// </summary>
	internal static class BVE
	{
		public static DrawingBrush J()
		{
			return new DrawingBrush();
		}
	}
}
