/*
 * Code-behind for the yarn table control that handles the copy and paste hotkeys before the
 * control's normal key handling. The hotkey is resolved through the hotkey configuration service.
 * For copy or paste, the matching command runs on the selected rows when the view model's data
 * grid has keyboard focus and at least one row is selected, and the key is marked handled. Any
 * other key, and copy or paste when those conditions fail, falls through to the base handler.
 */
using Lanvemex.Components.Business;
using System.Windows.Input;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Interaction logic for TableYarnControl.xaml
    /// </summary>
    public partial class TableYarnControl
    {
        public TableYarnControl()
        {
            InitializeComponent();
        }

        // intentional cast
        public TableYarnControlViewModel ViewModel => DataContext as TableYarnControlViewModel;

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            var hotKey = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>().GetHotKey(this, e);
            bool keyHandled = false;
            switch (hotKey)
            {
                case (HotkeyActions.Copy):
                    // All three conditions must hold. Without grid focus or a selection, the key
                    // stays unhandled and reaches the base handler.
                    if (ViewModel != null && ViewModel.DataGridControl.IsKeyboardFocusWithin && ViewModel.DataGridControl.SelectedItems.Count > 0)
                    {
                        if (ViewModel.CopyCommand.CanExecute(ViewModel.DataGridControl.SelectedItems))
                        {
                            ViewModel.CopyCommand.Execute(ViewModel.DataGridControl.SelectedItems);
                        }
                        // The key counts as handled even when CanExecute returned false, so a
                        // refused copy is still not passed on to the base handler.
                        keyHandled = true;
                    }
                    break;

                case (HotkeyActions.Paste):
                    if (ViewModel != null && ViewModel.DataGridControl.IsKeyboardFocusWithin && ViewModel.DataGridControl.SelectedItems.Count > 0)
                    {
                        if (ViewModel.PasteCommand.CanExecute(ViewModel.DataGridControl.SelectedItems))
                        {
                            ViewModel.PasteCommand.Execute(ViewModel.DataGridControl.SelectedItems);
                        }
                        // Like copy, the key is consumed even when the paste command refuses to
                        // run.
                        keyHandled = true;
                    }
                    break;
                default:
                    // Every key other than copy or paste goes straight to the base handler and
                    // returns, so e.Handled is left as it was.
                    base.OnPreviewKeyDown(e);
                    return;
            }

            e.Handled = keyHandled;
            // Reached only for copy or paste whose focus or selection check failed.
            if (!e.Handled)
            {
                base.OnPreviewKeyDown(e);
            }
        }
    }
}
