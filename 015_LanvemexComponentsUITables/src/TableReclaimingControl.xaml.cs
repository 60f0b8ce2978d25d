/*
 * Turns configured copy and paste hotkeys pressed inside a table control into view-model commands
 * that act on the grid's selected rows. Each key press is mapped to an action by a hotkey
 * configuration taken from the dependency injection factory. Any other action, or a copy or paste
 * that does not apply, is passed to the base key handler. The view model is read from DataContext,
 * which the controller sets after creating the control.
 */
using System.Windows;
using System.Windows.Input;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.UI.Tables
{
    public partial class TableReclaimingControl : TableControlBase
    {
        public TableReclaimingControl()
        {
            this.InitializeComponent();
        }

        public TableReclaimingControlViewModel ViewModel
        {
            // Yields null when DataContext is unset or holds another type, so the key handler
            // checks for null before each use.
            get { return this.DataContext as TableReclaimingControlViewModel; }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Resolved on every key press, so the current configuration is consulted each time.
            HotkeyActions action = Lanvemex.DependencyInjectionFactory.GetInstance<Lanvemex.Components.UI.IHotkeyConfiguration>().GetHotKey(this, e);
            bool handled = false;

            switch (action)
            {
                case HotkeyActions.Copy:
                    // Acts only while keyboard focus is inside the grid, so these keys keep their
                    // default behaviour elsewhere in the control.
                    if (ViewModel != null && this.ViewModel.DataGridControl.IsKeyboardFocusWithin)
                    {
                        if (this.ViewModel.DataGridControl.SelectedItems.Count > 0)
                        {
                            if (this.ViewModel.CopyCommand.CanExecute(this.ViewModel.DataGridControl.SelectedItems))
                            {
                                this.ViewModel.CopyCommand.Execute(this.ViewModel.DataGridControl.SelectedItems);
                            }

                            // Set even when CanExecute is false, so the key stops here whenever
                            // rows are selected; with no selection it reaches the base handler.
                            handled = true;
                        }
                    }

                    break;
                case HotkeyActions.Paste:
                    if (ViewModel != null && this.ViewModel.DataGridControl.IsKeyboardFocusWithin)
                    {
                        if (this.ViewModel.DataGridControl.SelectedItems.Count > 0)
                        {
                            if (this.ViewModel.PasteCommand.CanExecute(this.ViewModel.DataGridControl.SelectedItems))
                            {
                                this.ViewModel.PasteCommand.Execute(this.ViewModel.DataGridControl.SelectedItems);
                            }

                            handled = true;
                        }
                    }

                    break;
                default:
                    // Returns at once, leaving e.Handled as the base handler set it.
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
}
