/*
 * Makes a FrameworkElement the keyboard hub of a view. It focuses itself once loaded and forwards
 * each preview key press and release to descendants that implement
 * IFocuslessKeyboardEventReceiver, so they react to keys without holding focus. Key presses reach
 * the view model in its DataContext before those descendants.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.Behaviors
{
	using ActiproSoftware.Windows.Media;

	using Interfaces;

	using System.Linq;
	using System.Windows;
	using System.Windows.Input;

	using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
	using Lanvemex.Components.UI.WindowBase.BaseClasses.BehaviorBase;

	public class MainPanelKeyboardInteractionBehavior : BehaviorBase<FrameworkElement>
	{
		public override void AttachEvents()
		{
			base.AttachEvents();

			AssociatedObject.PreviewKeyDown += AssociatedObjectOnPreviewKeyDown;
			AssociatedObject.PreviewKeyUp += AssociatedObjectOnPreviewKeyUp;
			// Focus is taken once the panel is loaded (attached, it can't take it yet) so the
			// preview key events reach this panel.
			AssociatedObject.Loaded += AssociatedObjectOnLoaded;
		}

		public override void DetachEvents()
		{
			base.DetachEvents();

			AssociatedObject.PreviewKeyDown -= AssociatedObjectOnPreviewKeyDown;
			AssociatedObject.PreviewKeyUp -= AssociatedObjectOnPreviewKeyUp;
			AssociatedObject.Loaded -= AssociatedObjectOnLoaded;
		}

		private void AssociatedObjectOnLoaded(object sender, RoutedEventArgs routedEventArgs)
		{
			AssociatedObject.Focus();
		}

		private void AssociatedObjectOnPreviewKeyDown(object sender, KeyEventArgs keyEventArgs)
		{
			// The descendant list is fetched anew on each key event, so receivers added or removed
			// since the last key are included or skipped.
			var allDescendants = AssociatedObject.GetAllDescendants(typeof(IFocuslessKeyboardEventReceiver));
			if (allDescendants == null)
			{
				return;
			}

			// The view model is called only when the DataContext is a TelrozoViewViewModelBase;
			// key releases are not sent to it.
			var telrozoViewViewModel = AssociatedObject.DataContext as TelrozoViewViewModelBase;
			telrozoViewViewModel?.HandleKeyboardEvent(sender, keyEventArgs);

			foreach (var focuslessKeyboardEventReceiver in allDescendants.OfType<IFocuslessKeyboardEventReceiver>())
			{
				focuslessKeyboardEventReceiver.HandleKeyboardEvent(sender, keyEventArgs);
			}
		}

		private void AssociatedObjectOnPreviewKeyUp(object sender, KeyEventArgs keyEventArgs)
		{
			var allDescendants = AssociatedObject.GetAllDescendants(typeof(IFocuslessKeyboardEventReceiver));
			if (allDescendants == null)
			{
				return;
			}

			foreach (var focuslessKeyboardEventReceiver in allDescendants.OfType<IFocuslessKeyboardEventReceiver>())
			{
				focuslessKeyboardEventReceiver.HandleOnPreviewKeyUp(sender, keyEventArgs);
			}
		}
	}
}
