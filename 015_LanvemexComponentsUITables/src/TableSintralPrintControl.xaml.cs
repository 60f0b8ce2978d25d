/*
 * Code-behind for the Sintral print table that catches the copy and paste hotkeys before the base
 * table control handles keys. The key event is turned into a hotkey action through the injected
 * hotkey configuration. For Copy or Paste, when the grid holds keyboard focus and has at least one
 * selected item, the selected items are passed to the view model's command and the key is marked
 * handled. Every other action, and Copy or Paste without focus or selection, goes on to the base
 * handler.
 */
using System.Windows.Input;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Interaction logic for TableSintralPrintControl.xaml
    /// </summary>
    public partial class TableSintralPrintControl : TableControlBase
    {
        public TableSintralPrintControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Null while DataContext is not a TableSintralPrintControlViewModel, which is why both
        /// hotkey branches check it first.
        /// </summary>
        public TableSintralPrintControlViewModel ViewModel => DataContext as TableSintralPrintControlViewModel;

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            var hotKeyAction = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>().GetHotKey(this, e);
            var handled = false;

            switch (hotKeyAction)
            {
                case HotkeyActions.Copy:
                    if (ViewModel != null && ViewModel.DataGridControl.IsKeyboardFocusWithin && ViewModel.DataGridControl.SelectedItems.Count > 0)
                    {
                        if (ViewModel.CopyCommand.CanExecute(ViewModel.DataGridControl.SelectedItems))
                        {
                            ViewModel.CopyCommand.Execute(ViewModel.DataGridControl.SelectedItems);
                        }
                        // The key counts as handled even when CanExecute returns false, so the
                        // base never sees a copy key that met the focus and selection conditions.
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
                // Actions other than Copy and Paste go to the base and return at once, leaving
                // e.Handled as it was instead of forcing it to false.
                default:
                    base.OnPreviewKeyDown(e);
                    return;
            }
            e.Handled = handled;
            // Reached with handled false only for Copy or Paste that did not meet the conditions,
            // which then get the base behaviour.
            if (!e.Handled)
            {
                base.OnPreviewKeyDown(e);
            }
        }
    }
}
