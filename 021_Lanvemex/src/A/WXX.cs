using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WXX.J() is PixelFormats.Pbgra32, the pixel format ShapeToForm renders its thumbnails in (XHY's
	/// RenderTargetBitmap takes only that one).
	/// </summary>
	internal static class WXX
	{
		public static PixelFormat J()
		{
			return PixelFormats.Pbgra32;
		}
	}
}
