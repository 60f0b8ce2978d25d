/*
 * Code-behind for a view with a formula grid and a measurement grid, whose view model arrives
 * through DataContext. Copy and paste hotkeys are caught in the preview phase and passed, with the
 * selected items, to view model commands for whichever grid has keyboard focus. Copy uses one
 * command for both grids, while paste has a separate command per grid. Splitter drags and the
 * Loaded event are forwarded to the view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Interaktionslogik für TableMeasurementControl.xaml
    /// </summary>
    public partial class TableMeasurementControl : TableControlBase
    {
        public TableMeasurementControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Null until a TableMeasurementControlViewModel is the DataContext; any other DataContext
        /// type also yields null.
        /// </summary>
        public TableMeasurementControlViewModel ViewModel
        {
            get { return this.DataContext as TableMeasurementControlViewModel; }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // The hotkey configuration is resolved from the container on every key press; only the
            // Copy and Paste actions are handled here.
            var hotkeyAction = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>().GetHotKey(this, e);

            // Stays false unless a focused grid has a selection, so the key is not marked handled
            // when there is nothing to act on.
            var messageHandled = false;
            switch (hotkeyAction)
            {
                case HotkeyActions.Copy:
                    if (this.ViewModel != null)
                    {
                        // The formula grid is checked first; the measure grid is tried only when
                        // the formula grid lacks focus.
                        if (this.ViewModel.FormulaTable.IsKeyboardFocusWithin)
                        {
                            if (this.ViewModel.FormulaTable.SelectedItems.Count > 0)
                            {
                                if (this.ViewModel.CopyItemCommand.CanExecute(this.ViewModel.FormulaTable.SelectedItems))
                                {
                                    this.ViewModel.CopyItemCommand.Execute(this.ViewModel.FormulaTable.SelectedItems);
                                }
                                // Set whenever the selection is non-empty, even if CanExecute
                                // returned false, so the key is still consumed.
                                messageHandled = true;
                            }
                        }
                        else if (this.ViewModel.MeasureTable.IsKeyboardFocusWithin)
                        {
                            if (this.ViewModel.MeasureTable.SelectedItems.Count > 0)
                            {
                                if (this.ViewModel.CopyItemCommand.CanExecute(this.ViewModel.MeasureTable.SelectedItems))
                                {
                                    this.ViewModel.CopyItemCommand.Execute(this.ViewModel.MeasureTable.SelectedItems);
                                }
                                messageHandled = true;
                            }
                        }
                    }
                    break;

                // Unlike copy, paste picks PasteFormulaItemCommand or PasteMeasurementItemCommand
                // by which grid has focus.
                case HotkeyActions.Paste:
                    if (this.ViewModel != null)
                    {
                        if (this.ViewModel.FormulaTable.IsKeyboardFocusWithin)
                        {
                            if (this.ViewModel.FormulaTable.SelectedItems.Count > 0)
                            {
                                if (this.ViewModel.PasteFormulaItemCommand.CanExecute(this.ViewModel.FormulaTable.SelectedItems))
                                {
                                    this.ViewModel.PasteFormulaItemCommand.Execute(this.ViewModel.FormulaTable.SelectedItems);
                                }
                                messageHandled = true;
                            }
                        }
                        else if (this.ViewModel.MeasureTable.IsKeyboardFocusWithin)
                        {
                            if (this.ViewModel.MeasureTable.SelectedItems.Count > 0)
                            {
                                if (this.ViewModel.PasteMeasurementItemCommand.CanExecute(this.ViewModel.MeasureTable.SelectedItems))
                                {
                                    this.ViewModel.PasteMeasurementItemCommand.Execute(this.ViewModel.MeasureTable.SelectedItems);
                                }
                                messageHandled = true;
                            }
                        }
                    }
                    break;
                // Other actions go to the base handler and return early, leaving e.Handled as the
                // base set it.
                default:
                    base.OnPreviewKeyDown(e);
                    return;
            }

            // For Copy and Paste the base handler is never called; Handled only reflects whether a
            // selection was acted on.
            e.Handled = messageHandled;
        }

        /// <summary>
        /// Saves the splitter position after each drag ends, but only when the DataContext is the
        /// expected view model.
        /// </summary>
        private void OnGridSplitterDragCompleted(object sender, DragCompletedEventArgs e)
        {
            if (this.DataContext is TableMeasurementControlViewModel viewModel)
            {
                viewModel.SaveGridSplitterPosition();
            }
        }

        /// <summary>
        /// Marks the view model loaded, then focuses the measurement grid, so copy and paste act on
        /// it until focus moves.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var viewModel = this.DataContext as TableMeasurementControlViewModel;
            if (viewModel != null)
            {
                viewModel.IsLoaded = true;

                // Establish Initial Focus
                viewModel.MeasureTable?.Focus();
            }
        }
    }
}
