/*
 * Starts renaming a shape from a context-menu button. A click finds the ContextMenu hosting the
 * button and puts that menu's placement target into edit mode through RenamingBehavior.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.Behaviors
{
	using ActiproSoftware.Windows.Controls.Ribbon.Controls;

	using BasicControls.Controls;

	using CommonResources.Helpers;

	using System.Windows;
	using System.Windows.Interactivity;

	public class ShapeSizeRenamingBehavior : Behavior<Button>
	{
		protected override void OnAttached()
		{
			AssociatedObject.Click += AssociatedObjectOnClick;
			base.OnAttached();
		}

		protected override void OnDetaching()
		{
			AssociatedObject.Click -= AssociatedObjectOnClick;
			base.OnDetaching();
		}

		private void AssociatedObjectOnClick(object sender, RoutedEventArgs routedEventArgs)
		{
			var contextMenu = (sender as Button).FindAncestor<ContextMenu>();
			// PlacementTarget is the element the menu was opened on; with no menu or no target,
			// the click does nothing.
			var telrozoSingleShapeVisualHost = contextMenu?.PlacementTarget;

			if (telrozoSingleShapeVisualHost != null)
			{
				RenamingBehavior.EnterEditMode(telrozoSingleShapeVisualHost);
			}
		}
	}
}
