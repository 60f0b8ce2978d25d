/*
 * Shows a RotateAdorner on a FrameworkElement while IsActive is true. Turning the property on adds
 * a new adorner to the element's adorner layer. Turning it off removes every adorner on the
 * element, not only the rotation one.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.Behaviors
{
	using System.Linq;
	using System.Windows;
	using System.Windows.Documents;
	using System.Windows.Interactivity;

	using ActiproSoftware.Windows.Media;

	using Adorners;

	using Extensions;

	public class RotateBehavior : Behavior<FrameworkElement>
	{
		public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register("IsActive", typeof(bool), typeof(RotateBehavior), new FrameworkPropertyMetadata(false, IsActivePropertyChangedCallback));

		public bool IsActive
		{
			get { return (bool)GetValue(IsActiveProperty); }
			set { SetValue(IsActiveProperty, value); }
		}

		protected override void OnAttached()
		{
			base.OnAttached();

			this.AssociatedObject.Loaded += this.AssociatedObject_Loaded;
		}

		protected override void OnDetaching()
		{
			base.OnDetaching();

			this.AssociatedObject.Loaded -= this.AssociatedObject_Loaded;
		}

		private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
		{
		}

		private static void IsActivePropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
		{
			var d = dependencyObject as RotateBehavior;
			// Changes that arrive before the behavior is attached return here without touching
			// adorners.
			if (d?.AssociatedObject == null)
			{
				return;
			}

			var adornerLayer = AdornerLayer.GetAdornerLayer(d.AssociatedObject);

			if (!dependencyPropertyChangedEventArgs.NewValue.ToBool())
			{
				if (adornerLayer == null)
				{
					return;
				}

				var adorners = adornerLayer.GetAdorners(d.AssociatedObject);
				adorners?.ToList().ForEach(item => adornerLayer.Remove(item));
			}
			else
			{
				// Without an adorner layer above the element, nothing is added.
				adornerLayer?.Add(new RotateAdorner(d.AssociatedObject));
			}
		}
	}
}
