using System.Windows;
using System.Windows.Media;

namespace CydeVik.CI.Wpf.Components.UI.Printing
{
    /// <summary>
    /// The print page's images: a brush from the application's graphics, and an image of a brush
    /// at a given size (the fallback picture of the page's image items).
    /// </summary>
    internal static class ResourcesHelper
    {
        public static Brush Brush(string resourceKey, bool ignoreTheming)
        {
            return Lanvemex.ImageLibrary.LoadVectorGraphic(resourceKey, ignoreTheming);
        }

        public static ImageSource ToImageSource(Brush brush, int width, int height)
        {
            return new DrawingImage(new GeometryDrawing(brush, null, new RectangleGeometry(new Rect(0, 0, width, height))));
        }
    }
}
