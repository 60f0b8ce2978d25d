using System.Windows;
using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SHY.J(context, brush, pen, rect) is context.DrawRectangle(brush, pen, rect),
	/// as the readable copies of the same drawing (010 ColorOption.RenderBitmap, FatSubstitute's icon) write it.
	/// </summary>
	internal static class SHY
	{
		public static void J(DrawingContext context, Brush brush, Pen pen, Rect rect)
		{
			context.DrawRectangle(brush, pen, rect);
		}
	}
}
