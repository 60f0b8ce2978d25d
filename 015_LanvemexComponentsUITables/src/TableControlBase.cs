/*
 * Turns the configured copy and paste hotkeys on a table control into the view model's copy and
 * paste commands for the grid's current selection. The hotkey is looked up through the
 * dependency-injection container on each key press. Any other action goes to the base handler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Lanvemex.Vision;

namespace Lanvemex.Components.UI.Tables
{
	public class TableControlBase : UserControlBase, ITableControlBase
	{
		#region Methods

		public IInternalViewModel ViewModel
		{
			get { return DataContext as IInternalViewModel; }
		}

		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			var action = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>().GetHotKey(this, e);
			var isHandled = false;

			switch (action)
			{
				case HotkeyActions.Copy:
					if (ViewModel != null && ViewModel.CurrentGridControl.IsKeyboardFocusWithin && ViewModel.CurrentGridControl.SelectedItems.Count > 0)
					{
						if (ViewModel.CopyItemContextCommand.CanExecute(ViewModel.CurrentGridControl.SelectedItems))
						{
							ViewModel.CopyItemContextCommand.Execute(ViewModel.CurrentGridControl.SelectedItems);
						}
						// The key is marked handled whenever the grid has focus and a selection,
						// even if the command refuses to run, so the key does not reach the grid.
						isHandled = true;
					}
					break;
				case HotkeyActions.Paste:
					if (ViewModel != null && ViewModel.CurrentGridControl.IsKeyboardFocusWithin && ViewModel.CurrentGridControl.SelectedItems.Count > 0)
					{
						if (ViewModel.PasteItemContextCommand.CanExecute(ViewModel.CurrentGridControl.SelectedItems))
						{
							ViewModel.PasteItemContextCommand.Execute(ViewModel.CurrentGridControl.SelectedItems);
						}
						isHandled = true;
					}
					break;
				default:
					// Returns early so that e.Handled is left as the base handler set it.
					base.OnPreviewKeyDown(e);
					return;
			}
			e.Handled = isHandled;
		}

		#endregion Methods
	}
}
