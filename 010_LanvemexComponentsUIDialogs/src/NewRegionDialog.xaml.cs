/*
 * Backs the dialog for creating a new region: it supplies the view model and takes its height from
 * the inter-process data.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Theme;

namespace Lanvemex.Components.UI.Dialogs
{
    public partial class NewRegionDialog : DialogBase, INewRegionDialog
    {
        public NewRegionDialog()
        {
            // Set before InitializeComponent, so XAML bindings resolve against this view model
            // when they load.
            this.DataContext = new NewRegionDialogControlViewModel();
            this.InitializeComponent();
            this.Height = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetNewRegionDialogHeight();
        }
    }
}
