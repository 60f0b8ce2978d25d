using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MHY.J(brush, width, height) is brush.CreateBitmap(width, height).
	/// BrushExtension.CreateWin32Bitmap converts "the WPF rendering of the brush" (its own comment), which
	/// CreateBitmap beside it makes.
	/// </summary>
	internal static class MHY
	{
		public static BitmapSource J(Brush brush, int width, int height)
		{
			return brush.CreateBitmap(width, height);
		}
	}
}
