/*
 * Intercepts key presses before child controls see them, maps each press through the injected
 * hotkey configuration, and runs the view model's copy or paste command when its data grid has
 * keyboard focus and at least one selected row. All other hotkeys go to the base class handler.
 */
using Lanvemex.Components.UI;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Interaction logic for TableKnittingRangeControl.xaml
    /// </summary>
    public partial class TableKnittingRangeControl : TableControlBase
    {
        public TableKnittingRangeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// View model instance accessor.
        /// </summary>
        public TableKnittingRangeControlViewModel ViewModel
        {
            // Null when the DataContext is unset or of another type, which the key handler checks
            // before use.
            get { return DataContext as TableKnittingRangeControlViewModel; }
        }

        /// <summary>
        /// Uses the tunnelling preview event, so the hotkey is seen before the focused grid handles
        /// it.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {

            HotkeyActions hotkey = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>().GetHotKey(this, e);

            var doCommand = false;
            switch (hotkey)
            {
                case HotkeyActions.Copy:
                    if (ViewModel != null && ViewModel.DataGrid.IsKeyboardFocusWithin && ViewModel.DataGrid.SelectedItems.Count > 0)
                    {
                        if (ViewModel.CopyItemCommand.CanExecute())
                        {
                            ViewModel.CopyItemCommand.Execute();
                        }
                        // Marked handled even when CanExecute is false, so the grid never also
                        // acts on the keystroke.
                        doCommand = true;
                    }
                    break;
                case HotkeyActions.Paste:
                    if (ViewModel != null && ViewModel.DataGrid.IsKeyboardFocusWithin && ViewModel.DataGrid.SelectedItems.Count > 0)
                    {
                        if (ViewModel.PasteItemCommand.CanExecute())
                        {
                            ViewModel.PasteItemCommand.Execute();
                        }
                        doCommand = true;
                    }
                    break;
                default:
                    base.OnPreviewKeyDown(e);
                    // Returns early so the Handled value chosen by the base class is not
                    // overwritten below.
                    return;
            }
            // False when the focus or selection test failed, letting the key continue to the grid.
            e.Handled = doCommand;
        }
    }
}
