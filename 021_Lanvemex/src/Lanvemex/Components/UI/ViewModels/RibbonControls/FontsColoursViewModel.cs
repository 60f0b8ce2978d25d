using System.Windows;
using System.Windows.Media;

namespace Lanvemex.Components.UI.ViewModels.RibbonControls
{
    /// <summary>
    /// The fonts and colours of the user interface. Only the default window colour is read (by
    /// the image and text combo box items, for their stroke and text): the system's window text
    /// colour.
    /// </summary>
    public class FontsColoursViewModel
    {
        public static Color DefaultWindowColor
        {
            get { return SystemColors.WindowTextColor; }
        }
    }
}
