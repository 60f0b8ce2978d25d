using System.Windows;
using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UVE.J(rect) is new RectangleGeometry(rect): ShapeToForm's checker brush
	/// fills two square cells, each a rectangle handed to QZR as the drawing's geometry.
	/// </summary>
	internal static class UVE
	{
		public static RectangleGeometry J(Rect rect)
		{
			return new RectangleGeometry(rect);
		}
	}
}
