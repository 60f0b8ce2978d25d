/*
 * Code-behind for the table view that catches the Copy and Paste hotkeys and runs the view model's
 * commands on the data grid's selected items. All other keys, and Copy or Paste when the grid
 * lacks focus or a selection, go on to the base class handling.
 */
using System.Windows.Input;
using Lanvemex.Components.UI.BasicControls;

namespace Lanvemex.Components.UI.Tables
{
    public partial class TableYpiControl : TableControlBase
    {
        public TableYpiControl()
        {
            InitializeComponent();
        }

        public TableYpiControlViewModel ViewModel
        {
            get { return DataContext as TableYpiControlViewModel; }
        }

        protected override void OnPreviewKeyDown( KeyEventArgs e )
        {
            bool handled = false;

            // The hotkey configuration is looked up on every key press to map the key event to an
            // action.
            switch ( DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>().GetHotKey( this, e ) )
            {
                case HotkeyActions.Copy:
                    if ( ViewModel != null && ViewModel.DataGridControl.IsKeyboardFocusWithin && ViewModel.DataGridControl.SelectedItems.Count > 0 )
                    {
                        if ( ViewModel.CopyCommand.CanExecute( ViewModel.DataGridControl.SelectedItems ) )
                        {
                            ViewModel.CopyCommand.Execute( ViewModel.DataGridControl.SelectedItems );
                        }

                        // The key counts as handled even when CanExecute is false, so base
                        // handling is skipped for it.
                        handled = true;
                    }
                    break;

                case HotkeyActions.Paste:
                    if ( ViewModel != null && ViewModel.DataGridControl.IsKeyboardFocusWithin && ViewModel.DataGridControl.SelectedItems.Count > 0 )
                    {
                        if ( ViewModel.PasteCommand.CanExecute( ViewModel.DataGridControl.SelectedItems ) )
                        {
                            ViewModel.PasteCommand.Execute( ViewModel.DataGridControl.SelectedItems );
                        }

                        handled = true;
                    }
                    break;

                default:
                    base.OnPreviewKeyDown( e );
                    // Returns early so the e.Handled assignment below is not reached for other
                    // keys.
                    return;
            }

            e.Handled = handled;

            // Reached when Copy or Paste did not apply, for example with an empty selection.
            if ( !e.Handled )
            {
                base.OnPreviewKeyDown( e );
            }
        }
    }
}
