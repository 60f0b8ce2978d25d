// Stand-in for WriteableBitmapEx (WriteableBitmapEx.Wpf): the conversion of a bitmap to a writeable
// one in the premultiplied Pbgra32 format, and the read of one pixel's colour from its pixels.
namespace System.Windows.Media.Imaging
{
	/// <summary>Creates writeable bitmaps.</summary>
	public static class BitmapFactory
	{
		/// <summary>A writeable copy of the bitmap in the Pbgra32 format, converted where it has another.</summary>
		public static WriteableBitmap ConvertToPbgra32Format(BitmapSource source)
		{
			if (source.Format == PixelFormats.Pbgra32)
			{
				return new WriteableBitmap(source);
			}
			return new WriteableBitmap(new FormatConvertedBitmap(source, PixelFormats.Pbgra32, null, 0));
		}
	}

	/// <summary>Pixel access on writeable bitmaps.</summary>
	public static class WriteableBitmapExtensions
	{
		/// <summary>
		/// The colour of the pixel at x, y of a Pbgra32 bitmap, its premultiplied channels scaled back
		/// by its alpha.
		/// </summary>
		public static Color GetPixel(this WriteableBitmap bmp, int x, int y)
		{
			var pixel = new int[1];
			bmp.CopyPixels(new Int32Rect(x, y, 1, 1), pixel, 4, 0);
			var c = pixel[0];
			var a = (byte)(c >> 24);
			int ai = a;
			if (ai == 0)
			{
				ai = 1;
			}
			ai = (255 << 8) / ai;
			return Color.FromArgb(a,
				(byte)((((c >> 16) & 0xFF) * ai) >> 8),
				(byte)((((c >> 8) & 0xFF) * ai) >> 8),
				(byte)(((c & 0xFF) * ai) >> 8));
		}
	}
}
