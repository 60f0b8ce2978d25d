/*
 * Base user control that cleans up its view model on request and maps key presses to hotkey
 * actions, saving the view model's data on the Save hotkey.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI
{
	public class UserControlBase : UserControl, IMVVMAvailable, ICleanup
	{
		public ViewModelBase ViewModel => DataContext as ViewModelBase;

		public UserControlBase()
		{
		}

		public virtual void Cleanup()
		{
			ViewModelBase viewModel = ViewModel;
			if (viewModel != null)
			{
				viewModel.Cleanup();
			}
			// Cleared after Cleanup so bindings detach from the cleaned-up view model.
			DataContext = null;
		}

		public void HandlePreviewKeyDown(KeyEventArgs e)
		{
			OnPreviewKeyDown(e);
		}

		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			// Resolved on every key press; if no registration exists, this throws instead of
			// ignoring the key.
			IHotkeyConfiguration hotkeyConfDll = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>();
			if (hotkeyConfDll == null)
			{
				throw StandardExceptions.ContractFailure<IHotkeyConfiguration>();
			}
			HotkeyActions action = hotkeyConfDll.GetHotKey(this, e);
			switch (action)
			{
			case HotkeyActions.Save:
				if (ViewModel != null)
				{
					ViewModel.SaveData();
					e.Handled = true;
				}
				break;
			}
			// Base handling still runs even after Save has marked the event handled.
			base.OnPreviewKeyDown(e);
		}
	}
}
