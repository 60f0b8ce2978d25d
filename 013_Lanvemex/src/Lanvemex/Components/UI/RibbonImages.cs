using System.Windows.Media;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The images of the rich text box commands, by key: the image library's vector graphic of that
    /// key (WPFHelper.LoadImage), none where the library holds none.
    /// </summary>
    internal static class RibbonImages
    {
        internal static ImageSource Get(string key)
        {
            return WPFHelper.LoadImage(key);
        }
    }
}
