/*
 * A WPF user control that catches key presses before its child elements see them. It asks the
 * injected hotkey configuration which action a key maps to, then runs the view model's Copy or
 * Paste command on the data grid's selected items. Its data context is expected to be the stitch
 * length control view model. Any key that is not mapped to Copy or Paste goes to the base class
 * unchanged.
 */
using Lanvemex.Components.Infrastructure;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Interaction logic for TableStitchLengthControl.xaml
    /// </summary>
    public partial class TableStitchLengthControl : TableControlBase
    {
        public TableStitchLengthControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This is null when DataContext is unset or holds another type, so the key handler checks
        /// it before use.
        /// </summary>
        public TableStitchLengthControlViewModel ViewModel { get { return DataContext as TableStitchLengthControlViewModel; } }


        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // The hotkey configuration is resolved from the container on every key press. Keys
            // that map to neither Copy nor Paste reach the default branch.
            HotkeyActions key = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>().GetHotKey(this, e);

            bool handled = false;

            switch (key)
            {
                case HotkeyActions.Copy:
                    // Copy acts only when keyboard focus is inside the grid and at least one item
                    // is selected. Otherwise handled stays false and the base handler runs below.
                    if (ViewModel != null && ViewModel.DataGridControl.IsKeyboardFocusWithin && ViewModel.DataGridControl.SelectedItems.Count > 0)
                    {
                        if (ViewModel.CopyCommand.CanExecute(ViewModel.DataGridControl.SelectedItems))
                        {
                            ViewModel.CopyCommand.Execute(ViewModel.DataGridControl.SelectedItems);
                        }

                        //Ensure no other control also hadles this command, e.g. if the grid is empty
                        handled = true;
                    }
                    break;
                case HotkeyActions.Paste:
                    // This uses the same focus and selection guard as Copy, with the same fallback
                    // to the base handler.
                    if (ViewModel != null && ViewModel.DataGridControl.IsKeyboardFocusWithin && ViewModel.DataGridControl.SelectedItems.Count > 0)
                    {
                        if (ViewModel.PasteCommand.CanExecute(ViewModel.DataGridControl.SelectedItems))
                        {
                            ViewModel.PasteCommand.Execute(ViewModel.DataGridControl.SelectedItems);
                        }

                        //Ensure no other control also hadles this command, e.g. if the grid is empty
                        handled = true;
                    }
                    break;
                default:
                    base.OnPreviewKeyDown(e);
                    // Returning here calls the base handler once and leaves e.Handled as the base
                    // class set it.
                    return;

            }

            e.Handled = handled;

            // When Copy or Paste consumed the key, the base handler is skipped entirely.
            if (!e.Handled)
                base.OnPreviewKeyDown(e);
        }
    }
}
