/*
 * Attached to a UIElement, this marks left-button down and up and every MouseDown event as
 * handled, so handlers further along the route that do not request handled events skip them.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Lanvemex.Components.UI.CommonResources.Behavior
{
    public sealed class CatchMouseEventBehavior : Behavior<UIElement>
    {
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.MouseLeftButtonDown += CanMouseEvent;
            AssociatedObject.MouseLeftButtonUp += CanMouseEvent;
            AssociatedObject.MouseDown += CanMouseEvent;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.MouseLeftButtonDown -= CanMouseEvent;
            AssociatedObject.MouseLeftButtonUp -= CanMouseEvent;
            AssociatedObject.MouseDown -= CanMouseEvent;

            base.OnDetaching();
        }

        private void CanMouseEvent(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            // Setting Handled is the whole effect; the sender and button are not inspected.
            mouseButtonEventArgs.Handled = true;
        }
    }
}
