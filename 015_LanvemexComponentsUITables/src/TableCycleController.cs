/*
 * Builds a cycle table view and its view model from a supplied cycle view model and binds them
 * through DataContext. Init must run before View is read and before Cleanup, which releases both.
 */
using System.Windows;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
  public class TableCycleController: ITableCycleController
    {
        private TableCycleControl view;

        private TableCycleControlViewModel viewModel;

        public FrameworkElement View => view;

        public void Init(ITableCycleViewModel tableCycleViewModel)
        {
            view = new TableCycleControl();
            viewModel = new TableCycleControlViewModel(tableCycleViewModel);
            view.DataContext = viewModel;
        }

        public void Cleanup()
        {
            viewModel.Cleanup();
            viewModel = null;
            view = null;
        }
    }
}
