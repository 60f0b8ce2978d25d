using System.Drawing;
using System.Windows.Media.Imaging;

namespace Lanvemex.Infrastructure
{
    /// <summary>
    /// Converts a WPF bitmap to the Win32 bitmap that a cursor is made of (WpfCursorFromBitmap):
    /// the source drawn at (left, top) on a bitmap of the size asked.
    /// </summary>
    public static class BitmapFromWpfCursorConversion
    {
        public static Bitmap ImageFromBitmapSource(BitmapSource source, int width, int height, int left, int top)
        {
            var result = new Bitmap(width, height);
            using (var image = source.GetBitmap())
            using (var graphics = System.Drawing.Graphics.FromImage(result))
            {
                graphics.DrawImage(image, left, top);
            }

            return result;
        }
    }
}
