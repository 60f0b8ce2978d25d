/*
 * Builds the table view and its view model and binds them; Init must run before View is useful and
 * before Cleanup.
 */
using System.Windows;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
    public class TableYpiController : ITableYpiController, ICleanup
    {
        private TableYpiControl view;
        private TableYpiControlViewModel viewModel;

        public FrameworkElement View
        {
            get { return view; }
        }

        public void Init( ITableYpiViewModel tableYpiViewModel )
        {
            view = new TableYpiControl();
            viewModel = new TableYpiControlViewModel( tableYpiViewModel );
            view.DataContext = viewModel;
        }

        public void Cleanup()
        {
            // Both references are dropped after the view model's own cleanup.
            viewModel.Cleanup();
            viewModel = null;
            view = null;
        }
    }
}
