/*
 * Declares a knitting element combo box controller that extends the new combo box helper and adds
 * a view, Init, and settable CanAddM1Folder and drop-down flags.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using System;
    using System.Windows;

    [System.Runtime.InteropServices.Guid("A31DEAD0-ED1E-4411-8F06-1AD51290CB49")]
    public interface IKnittingElementComboBoxController : INewKnittingElementComboBoxHelper
    {
        FrameworkElement View { get; }

        void Init();

        bool CanAddM1Folder { get; set; }

        bool IsDropDownOpen { get; set; }
    }
}
