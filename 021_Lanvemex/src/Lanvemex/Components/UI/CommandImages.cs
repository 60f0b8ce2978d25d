using System.Windows.Media;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    /// <summary>The images of the needle action insert commands, named by their image ids.</summary>
    public static class CommandImages
    {
        /// <summary>The image library's image under the id's name (<see cref="WPFHelper.LoadImage"/>), null where it holds none.</summary>
        public static ImageSource Get(TranslationCommandIds id)
        {
            return WPFHelper.LoadImage(id.ToString());
        }
    }
}
