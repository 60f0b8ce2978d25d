/*
 * Detaches a UserControl's behaviors when it unloads, unless IsCleanup is set. On cleanup it calls
 * Detach on each FrameworkElement descendant of the control.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.Behaviors
{
	using ActiproSoftware.Windows.Media;

	using Extensions;

	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;

	using Lanvemex.Components.UI.WindowBase.BaseClasses.BehaviorBase;
	using Lanvemex.ExtensionMethods;

	public class DetachBehavior : BehaviorBase<UserControl>
	{
		public override void AttachEvents()
		{
			base.AttachEvents();

			AssociatedObject.Unloaded += AssociatedObjectUnloaded;
		}

		public override void DetachEvents()
		{
			base.DetachEvents();

			AssociatedObject.Unloaded -= AssociatedObjectUnloaded;
		}

		public override void CleanUp()
		{
			base.CleanUp();

			// The descendant walk is filtered again with OfType so only FrameworkElement items
			// reach the Detach extension.
			AssociatedObject.GetAllDescendants(typeof(FrameworkElement))
				.OfType<FrameworkElement>().ForEach(item => item.Detach());
		}

		private void AssociatedObjectUnloaded(object sender, RoutedEventArgs e)
		{
			if (IsCleanup)
			{
				return;
			}

			Detach();
		}
	}
}
