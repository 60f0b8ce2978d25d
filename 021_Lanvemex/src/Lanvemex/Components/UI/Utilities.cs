using System.Windows.Media;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// Helpers of the user interface. The image brushes are the vector graphics of the image
    /// library, found by their resource key.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Returns the vector graphic with the given resource key, or null when the id is null or
        /// no graphic has that key.
        /// </summary>
        public static Brush GetImageBrushById(string id)
        {
            return ImageLibrary.LoadVectorGraphic(id);
        }
    }
}
