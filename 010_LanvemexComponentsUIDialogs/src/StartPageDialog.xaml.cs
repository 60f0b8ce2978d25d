/*
 * Start-page window that gets its content control from the dependency container in the constructor
 * and hands it to the view model taken from DataContext.
 */
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.Dialogs
{
    public class StartPageDialog : StartPageDialogBase, IStartPageDialog
    {
        public StartPageDialog()
        {
            var startPageControl = DependencyInjectionFactory.GetInstance< IStartPageControl >();

            ViewModel.StartPageControl = startPageControl as UserControlBase;
        }

        public StartPageViewModel ViewModel
        {
            get { return DataContext as StartPageViewModel; }
        }
    }
}
