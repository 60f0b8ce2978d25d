using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// Icons of the vector graphics resource dictionary that <see cref="ImageLibrary"/> loads once.
    /// </summary>
    public static class ResourceDictionaryCache
    {
        /// <summary>
        /// Draws the vector graphic of the icon key into a bitmap of the given pixel size at 96 dpi.
        /// A key that is not found gives an empty bitmap.
        /// </summary>
        /// <param name="icon">The resource key of the icon.</param>
        /// <param name="width">The width in pixels.</param>
        /// <param name="height">The height in pixels.</param>
        /// <returns>The frozen bitmap.</returns>
        public static BitmapSource GetIconContent(string icon, int width, int height)
        {
            var visual = new DrawingVisual();
            using (DrawingContext context = visual.RenderOpen())
            {
                context.DrawRectangle(ImageLibrary.LoadVectorGraphic(icon), null, new Rect(0, 0, width, height));
            }

            var bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            bitmap.Freeze();
            return bitmap;
        }
    }
}
