/*
 * Creates its own view model as the DataContext, hands it the grid, and routes the Copy and Paste
 * hotkeys to its commands while the grid has keyboard focus and a selection; other keys go to the
 * base handler.
 */
using Lanvemex.Components.Infrastructure;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lanvemex.Components.UI.Tables
{
	public partial class StitchDensityTableControl : TableControlBase, IStitchDensityTableControl
	{
		public StitchDensityTableControl()
		{
			DataContext = new StitchDensityTableViewModel();

			InitializeComponent();
			// The view model reads the selection and the column names of the grid it is handed.
			ViewModel.StitchDensityTable = DataGrid;
		}

		public StitchDensityTableViewModel ViewModel
		{
			get
			{
				// Yields null if DataContext is replaced by another type, hence the null checks
				// below.
				return DataContext as StitchDensityTableViewModel;
			}
		}

		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			HotkeyActions hotKey = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>().GetHotKey(this, e);
			bool handled = false;

			switch (hotKey)
			{
				case HotkeyActions.Copy:
					if ((ViewModel != null)
						&& ViewModel.StitchDensityTable.IsKeyboardFocusWithin
						&& (ViewModel.StitchDensityTable.SelectedItems.Count > 0))
					{
						if (ViewModel.CopyItemCommand.CanExecute())
						{
							ViewModel.CopyItemCommand.Execute();
						}
						// Marked handled even when the command cannot run, so the key stops here.
						handled = true;
					}
					break;
				case HotkeyActions.Paste:
					if ((ViewModel != null)
						&& ViewModel.StitchDensityTable.IsKeyboardFocusWithin
						&& (ViewModel.StitchDensityTable.SelectedItems.Count > 0))
					{
						if (ViewModel.PasteItemCommand.CanExecute())
						{
							ViewModel.PasteItemCommand.Execute();
						}
						handled = true;
					}
					break;
				// Returns early so this method leaves e.Handled untouched for other keys.
				default:
					base.OnPreviewKeyDown(e);
					return;
			}

			e.Handled = handled;
		}
	}
}
