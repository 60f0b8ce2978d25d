using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    ///     Interaction logic for NewDimensioningDialog.xaml
    /// </summary>
    public partial class NewDimensioningDialog
    {
    }
}
