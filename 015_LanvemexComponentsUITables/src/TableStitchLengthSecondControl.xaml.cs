/*
 * Binds a stitch-length-second table to its view model and turns Copy and Paste hotkeys into
 * view-model commands on the data grid's selected rows. The controller builds the control and its
 * view model together, makes the view model the DataContext, and on Cleanup hands the view model
 * its own cleanup and drops both. All other keys go to the base control.
 */
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.ViewModelFactory;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Interaction logic for TableStitchLengthSecondControl.xaml
    /// </summary>
    public partial class TableStitchLengthSecondControl : TableControlBase
    {
        public TableStitchLengthSecondControl()
        {
            InitializeComponent();
        }

        public TableStitchLengthSecondControlViewModel ViewModel
        {
            get { return DataContext as TableStitchLengthSecondControlViewModel; }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // The hotkey configuration maps this key press to an action; anything other than Copy
            // or Paste goes straight to the base handler.
            var hotkeyAction = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>().GetHotKey(this, e);

            var eventHandled = false;

            switch (hotkeyAction)
            {
                case HotkeyActions.Copy:
                    // Copy is taken here only while the grid has keyboard focus and at least one
                    // selected row. Otherwise the key falls through to the base handler.
                    if (ViewModel != null && ViewModel.DataGridControl.IsKeyboardFocusWithin && ViewModel.DataGridControl.SelectedItems.Count > 0)
                    {
                        if (ViewModel.CopyCommand.CanExecute(ViewModel.DataGridControl.SelectedItems))
                        {
                            ViewModel.CopyCommand.Execute(ViewModel.DataGridControl.SelectedItems);
                        }
                        // The key counts as handled even when CanExecute refuses, so a refused
                        // copy is not passed on to the base handler.
                        eventHandled = true;
                    }
                    break;

                case HotkeyActions.Paste:
                    if (ViewModel != null && ViewModel.DataGridControl.IsKeyboardFocusWithin && ViewModel.DataGridControl.SelectedItems.Count > 0)
                    {
                        if (ViewModel.PasteCommand.CanExecute(ViewModel.DataGridControl.SelectedItems))
                        {
                            ViewModel.PasteCommand.Execute(ViewModel.DataGridControl.SelectedItems);
                        }
                        // As with Copy, a paste that CanExecute refuses still swallows the key.
                        eventHandled = true;
                    }
                    break;

                default:
                    base.OnPreviewKeyDown(e);
                    return;
            }

            // Reached only for Copy or Paste; eventHandled is false when focus or selection was
            // missing.
            e.Handled = eventHandled;

            // handle hotkey here only if it wasn't already done somewhere else (e.g. in a custom control)
            if (!e.Handled)
            {
                base.OnPreviewKeyDown(e);
            }
        }
    }

    public class TableStitchLengthSecondController : ITableStitchLengthSecondController
    {
        private TableStitchLengthSecondControl view;
        private TableStitchLengthSecondControlViewModel viewModel;

        public System.Windows.FrameworkElement View
        {
            get { return view; }
        }

        /// <summary>
        /// Must run before View is used or Cleanup is called, since both fields start out null.
        /// </summary>
        public void Init(ITableStitchLengthSecondViewModel tableStitchLengthSecondViewModel)
        {
            view = new TableStitchLengthSecondControl();
            viewModel = new TableStitchLengthSecondControlViewModel(tableStitchLengthSecondViewModel);
            view.DataContext = viewModel;
        }

        public void Cleanup()
        {
            // The view model does its own cleanup before both references are dropped; after this,
            // View returns null until Init runs again.
            viewModel.Cleanup();
            viewModel = null;
            view = null;
        }
    }
}
