/*
 * Intercepts key presses before the table handles them and maps each one to an action through the
 * hotkey configuration taken from the container. Copy and paste run the view model's commands on
 * the grid's selected rows, but only while the grid has keyboard focus and at least one row is
 * selected. Any other key, or a copy or paste that fails those checks, goes on to the base
 * handling.
 */
using System.Windows;
using System.Windows.Input;

using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls;

namespace Lanvemex.Components.UI.Tables
{
	/// <summary>
	/// Interaction logic for TableTakeDownMainControl.xaml
	/// </summary>
	public partial class TableTakeDownMainControl : TableControlBase
	{
		public TableTakeDownMainControl()
		{
			InitializeComponent();
		}

		public TableTakeDownMainControlViewModel ViewModel
		{
			get
			{
				return DataContext as TableTakeDownMainControlViewModel;
			}
		}

		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			var hotkeysAction = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>().GetHotKey(this, e);
			bool handled = false;

			switch (hotkeysAction)
			{
				case HotkeyActions.Copy:

					// ViewModel is read from DataContext on each access, so a missing or different
					// view model skips the command and leaves the key to the base class.
					if (ViewModel != null && ViewModel.DataGridControl.IsKeyboardFocusWithin && ViewModel.DataGridControl.SelectedItems.Count > 0)
					{
						if (ViewModel.CopyCommand.CanExecute(ViewModel.DataGridControl.SelectedItems))
						{
							ViewModel.CopyCommand.Execute(ViewModel.DataGridControl.SelectedItems);
						}
						// The key counts as handled even when CanExecute refuses, so the base
						// class never sees a qualifying Copy press.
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
					// An unmapped action returns here, so the base runs exactly once and e.Handled
					// is left untouched.
					base.OnPreviewKeyDown(e);
					return;
			}

			e.Handled = handled;
			// A copy or paste that failed the focus or selection checks still reaches the base
			// handler.
			if (e.Handled == false)
			{
				base.OnPreviewKeyDown(e);
			}
		}
	}
}
