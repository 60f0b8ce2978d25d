/*
 * Code-behind for a table control that catches key presses before its children, asks the injected
 * hotkey configuration which action each key maps to, and sends Copy or Paste to the view model's
 * matching command with the grid's selected items, but only when the grid has focus and a
 * selection.
 */
using Lanvemex.Components.UI.BasicControls;
using System.Windows;
using System.Windows.Input;
using Lanvemex.Components.UI;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Interaction logic for TableGlobalSintralFunctionCallControl.xaml
    /// </summary>
    public partial class TableGlobalSintralFunctionCallControl : TableControlBase
    {
        /// <summary>
        /// Gets die TableGlobalSintralFunctionCallControlViewModel
        /// </summary>
        public TableGlobalSintralFunctionCallControlViewModel ViewModel { get { return this.DataContext as TableGlobalSintralFunctionCallControlViewModel; } }

        /// <summary>Standardkonstruktor</summary>
        public TableGlobalSintralFunctionCallControl()
        {
            this.InitializeComponent();
        }
 
        /// <summary>
        /// PreviewKeyDown Event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // The hotkey configuration is looked up through the dependency injection factory on
            // every key press.
            HotkeyActions action = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>().GetHotKey(this, e);

			bool handled = false;

			switch (action)
			{
				case HotkeyActions.Copy:
					if (ViewModel != null && ViewModel.DataGridControl.IsKeyboardFocusWithin && ViewModel.DataGridControl.SelectedItems.Count > 0)
					{
						if (ViewModel.CopyCommand.CanExecute(ViewModel.DataGridControl.SelectedItems))
						{
							ViewModel.CopyCommand.Execute(ViewModel.DataGridControl.SelectedItems);
						}

						// The key counts as handled even when CanExecute refuses, so it is
						// swallowed and the base handler never sees it.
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
				default:
					base.OnPreviewKeyDown(e);
					return;
			}

			e.Handled = handled;
			// Handled stays false when there is no view model, the grid lacks focus or nothing is
			// selected, so the key falls through to the base handler.
			if (!e.Handled)
			{
				base.OnPreviewKeyDown(e);
			}
        }
    }
}
