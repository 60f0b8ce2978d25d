/*
 * Code-behind for the Sintral function-call table control, which takes its view model from
 * DataContext. Key presses are caught before native processing and mapped to hotkey actions by the
 * IHotkeyConfiguration resolved from the dependency injection factory. Copy and paste run the view
 * model's commands on the data grid's selected items, and every other action goes unchanged to the
 * base handler.
 */
namespace Lanvemex.Components.UI.Tables
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Lanvemex.Components.UI;

    /// <summary>
    /// Interaction logic for TableRowSintralFunctionCallControl
    /// </summary>
    public partial class TableRowSintralFunctionCallControl : TableControlBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the TableRowSintralFunctionCallControl class.
        /// </summary>
        public TableRowSintralFunctionCallControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties

        public TableRowSintralFunctionCallControlViewModel ViewModel
        {
            get
            {
                // Is null while DataContext is unset or holds another type, so the key handler
                // tests it before use.
                return DataContext as TableRowSintralFunctionCallControlViewModel;
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// This is an event which fires before the native event which allows us
        /// to take over native processing of the key.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // The hotkey configuration is resolved on every key press rather than kept.
            HotkeyActions action = Lanvemex.DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>().GetHotKey(this, e);
            var handled = false;
            switch (action)
            {
                case HotkeyActions.Copy:
                    // Copy string content to clipboard
                    if (ViewModel != null && ViewModel.DataGridControl.IsKeyboardFocusWithin &&
                        ViewModel.DataGridControl.SelectedItems.Count > 0)
                    {
                        if (ViewModel.CopyCommand.CanExecute(ViewModel.DataGridControl.SelectedItems))
                        {
                            ViewModel.CopyCommand.Execute(ViewModel.DataGridControl.SelectedItems);
                        }

                        // The key is consumed whenever the grid has focus and a selection, even if
                        // CanExecute refused; for example, a refused copy still sets handled, so
                        // the base handler never sees the key.
                        handled = true;
                    }

                    break;
                case HotkeyActions.Paste:
                    // Paste from clipboard
                    if (ViewModel != null && ViewModel.DataGridControl.IsKeyboardFocusWithin &&
                        ViewModel.DataGridControl.SelectedItems.Count > 0)
                    {
                        if (ViewModel.PasteCommand.CanExecute(ViewModel.DataGridControl.SelectedItems))
                        {
                            ViewModel.PasteCommand.Execute(ViewModel.DataGridControl.SelectedItems);
                        }

                        handled = true;
                    }

                    break;
                default:
                    // Returns early so e.Handled is left untouched and the base handler runs
                    // exactly once.
                    base.OnPreviewKeyDown(e);
                    return;
            }

            e.Handled = handled;
            
            // Reached with handled still false when Copy or Paste found no view model, no focus or
            // an empty selection, so the native handling then gets the key.
            if (!e.Handled)
            {
                base.OnPreviewKeyDown(e);
            }
        }

        #endregion

    }
}
