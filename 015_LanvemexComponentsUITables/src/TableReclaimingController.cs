/*
 * Builds a table reclaiming control with a view model that wraps the supplied one, exposes the
 * control as View, and drops both on cleanup. Init must run before Cleanup, which calls into the
 * view model.
 */
using System.Windows;
using System.Windows.Controls;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
    public class TableReclaimingController : ITableReclaimingController, ICleanup
    {
        private TableReclaimingControl view;
        private TableReclaimingControlViewModel viewModel;

        public FrameworkElement View
        {
            get
            {
                return this.view;
            }
        }

        public void Init(ITableReclaimingViewModel tableReclaimingViewModel)
        {
            this.view = new TableReclaimingControl();
            this.viewModel = new TableReclaimingControlViewModel(tableReclaimingViewModel);
            // The control's ViewModel property reads this DataContext back for its hotkey
            // handling.
            this.view.DataContext = this.viewModel;
        }

        public void Cleanup()
        {
            // The view model is cleaned up before the references are cleared.
            this.viewModel.Cleanup();
            this.viewModel = null;
            this.view = null;
        }
    }
}
