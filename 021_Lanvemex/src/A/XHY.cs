using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XHY.J(width, height, dpiX, dpiY, format) creates the render target
	/// bitmap. The readable copies of the same drawing (010 ColorOption.RenderBitmap, FatSubstitute's
	/// icon) write new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32) at that place.
	/// </summary>
	internal static class XHY
	{
		public static RenderTargetBitmap J(int width, int height, double dpiX, double dpiY, PixelFormat format)
		{
			return new RenderTargetBitmap(width, height, dpiX, dpiY, format);
		}
	}
}
