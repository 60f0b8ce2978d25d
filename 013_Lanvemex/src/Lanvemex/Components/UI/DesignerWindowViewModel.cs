using System;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The open designer window of a print layout, whose print items PrintController copies to the
    /// default layout (it checks the designer window before the up designer window). None is
    /// open: Current stays null until a window sets it.
    /// </summary>
    internal sealed class DesignerWindowViewModel
    {
        public static DesignerWindowViewModel Current { get; set; }

        /// <summary>
        /// The id of the window, which the print items placed in it carry (IPrintItemBase.WindowId).
        /// </summary>
        public Guid WindowId { get; set; }
    }
}
