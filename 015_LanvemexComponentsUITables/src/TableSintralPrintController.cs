/*
 * Creates and holds the Sintral print table view and its view model, and drops both on cleanup.
 * Init builds a fresh control and view model over the given table view model and joins them
 * through DataContext, so it must run before View returns a control or Cleanup is called.
 */
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
    public class TableSintralPrintController : ITableSintralPrintController
    {
        #region Class Members

        private TableSintralPrintControl view;
        private TableSintralPrintControlViewModel viewModel;

        #endregion

        #region Public Properties

        public System.Windows.FrameworkElement View => view;

        #endregion

        #region Public Methods

        public void Init(ITableSintralPrintViewModel tableSintralPrintViewModel)
        {
            view = new TableSintralPrintControl();
            viewModel = new TableSintralPrintControlViewModel(tableSintralPrintViewModel);
            view.DataContext = viewModel;
        }

        #endregion

        #region ICleanup implementation

        /// <summary>
        /// Cleanup dereferences viewModel, so it needs a prior Init; afterwards View returns null
        /// until Init runs again.
        /// </summary>
        public void Cleanup()
        {
            viewModel.Cleanup();
            viewModel = null;
            view = null;
        }

        #endregion
    }
}
