/*
 * A WPF table control that turns the Copy and Paste hotkeys into calls to its view model's
 * commands, acting on the grid's selected rows, along with a controller that creates the control
 * and its view model and later tears them down. Init has to run before View is read or Cleanup is
 * called. Init attaches the view model as the control's DataContext, and the key handler reads the
 * view model from there.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Interaction logic for TableRowRangeMarkControl.xaml
    /// </summary>
    public partial class TableRowRangeMarkControl : TableControlBase
    {
        public TableRowRangeMarkControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This is null whenever DataContext holds anything other than a
        /// TableRowRangeMarkControlViewModel, so the key handler checks it before use.
        /// </summary>
        public TableRowRangeMarkControlViewModel ViewModel => DataContext as TableRowRangeMarkControlViewModel;

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            bool handled = false;
            // The hotkey configuration is fetched from the dependency injection factory on every
            // key press and maps this control plus the key event to an action.
            switch (DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>().GetHotKey(this, e))
            {
                case HotkeyActions.Copy:
                    // Copy is only taken over when keyboard focus is inside the grid and at least
                    // one row is selected. Otherwise handled stays false and the key goes on to
                    // the base handler after the switch.
                    if (ViewModel != null && ViewModel.DataGridControl.IsKeyboardFocusWithin && ViewModel.DataGridControl.SelectedItems.Count > 0)
                    {
                        if (ViewModel.CopyCommand.CanExecute(ViewModel.DataGridControl.SelectedItems))
                        {
                            ViewModel.CopyCommand.Execute(ViewModel.DataGridControl.SelectedItems);
                        }
                        // The key is marked handled even when CanExecute refuses, so a blocked
                        // copy still swallows the keystroke.
                        handled = true;
                    }
                    break;
                case HotkeyActions.Paste:
                    if (ViewModel != null && ViewModel.DataGridControl.IsKeyboardFocusWithin && ViewModel.DataGridControl.SelectedItems.Count > 0)
                    {
                        if (ViewModel.PasteCommand.CanExecute(ViewModel.DataGridControl.SelectedItems))
                        {
                            ViewModel.PasteCommand.Execute(ViewModel.DataGridControl.SelectedItems);
                        }
                        handled = true;
                    }
                    break;
                // Any other action goes straight to the base handler and returns without setting
                // e.Handled here.
                default:
                    base.OnPreviewKeyDown(e);
                    return;
            }

            e.Handled = handled;
            if (!e.Handled)
            {
                base.OnPreviewKeyDown(e);
            }
        }
    }

    public class TableRowRangeMarkController : ITableRowRangeMarkController, ICleanup
    {
        private TableRowRangeMarkControl view;
        public FrameworkElement View { get { return view; } }
        private TableRowRangeMarkControlViewModel viewModel;

        #region interface functions

        #region ITableController

        /// <summary>
        /// Each call builds a fresh control and view model. View stays null until the first call.
        /// </summary>
        public void Init(ITableRowRangeMarkViewModel tableRowRangeMarkViewModel)
        {
            view = new TableRowRangeMarkControl();
            viewModel = new TableRowRangeMarkControlViewModel(tableRowRangeMarkViewModel);
            view.DataContext = viewModel;
        }

        #endregion

        #region ICleanup
        public void Cleanup()
        {
            // This dereferences viewModel, so it must follow Init and must not run twice.
            viewModel.Cleanup();
            viewModel = null;

            view = null;
        }

        #endregion

        #endregion interface functions
    }
}
