/*
 * Intercepts the copy and paste hotkeys for the cycle table before the grid receives them. It asks
 * the injected hotkey configuration which action a key maps to. When the view model's grid has
 * keyboard focus and a selection, the key goes to the view model's copy or paste command with the
 * selected items and is marked handled. Otherwise the key falls through to the base control.
 */
using System.Windows.Input;
using Lanvemex.Components.UI.BasicControls;


namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Interaction logic for TableCycleControl.xaml
    /// </summary>
    public partial class TableCycleControl : TableControlBase
    {
        public TableCycleControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Provides access to controller using the DataContext property
        /// </summary>
        public TableCycleControlViewModel ViewModel => DataContext as TableCycleControlViewModel;

        protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            // The action is resolved from both this control and the key event, so the same key may
            // map to a different action in another control.
            HotkeyActions action = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>().GetHotKey(this, e);
            bool isKeyHandled = false;
            switch (action)
            {
                case HotkeyActions.Copy:

                    if (ViewModel != null && ViewModel.DataGridControl.IsKeyboardFocusWithin && ViewModel.DataGridControl.SelectedItems.Count > 0)
                    {
                        if (ViewModel.CopyCommand.CanExecute(ViewModel.DataGridControl.SelectedItems))
                        {
                            ViewModel.CopyCommand.Execute(ViewModel.DataGridControl.SelectedItems);
                        }

                        // This is set even when CanExecute is false, so a focused copy with a
                        // selection is consumed here and never passed on to the base handler.
                        isKeyHandled = true;
                    }

                    break;
                case HotkeyActions.Paste:

                    if (ViewModel != null && ViewModel.DataGridControl.IsKeyboardFocusWithin && ViewModel.DataGridControl.SelectedItems.Count > 0)
                    {
                        if (ViewModel.PasteCommand.CanExecute(ViewModel.DataGridControl.SelectedItems))
                        {
                            ViewModel.PasteCommand.Execute(ViewModel.DataGridControl.SelectedItems);
                        }

                        isKeyHandled = true;
                    }
                    break;
                default:
                    base.OnPreviewKeyDown(e);
                    // Returning here skips the handled-flag logic below and leaves e.Handled as
                    // the base call set it.
                    return;
            }


            e.Handled = isKeyHandled;

            // Only copy or paste keys pressed without grid focus or with an empty selection reach
            // the base control.
            if (!e.Handled)
            {
                base.OnPreviewKeyDown(e);
            }
        }
    }
}
