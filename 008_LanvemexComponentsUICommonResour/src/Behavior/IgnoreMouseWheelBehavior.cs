/*
 * Stops the attached element's children from handling mouse-wheel input and re-raises the wheel as
 * a bubbling MouseWheel event from the element itself, so the element and its ancestors, such as
 * an outer scroll viewer, receive it instead.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Lanvemex.Components.UI.CommonResources.Behavior
{
    public sealed class IgnoreMouseWheelBehavior : Behavior<UIElement>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.PreviewMouseWheel += OnPreviewMouseWheel;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseWheel -= OnPreviewMouseWheel;
            base.OnDetaching();
        }

        private void OnPreviewMouseWheel(object sender, MouseWheelEventArgs currentEvent)
        {
            // Marking the preview handled also suppresses the paired bubbling MouseWheel from the
            // original source.
            currentEvent.Handled = true;

            // A fresh args object is needed because the original is already handled; copying Delta
            // keeps the scroll amount unchanged.
            var wheelArgs = new MouseWheelEventArgs(currentEvent.MouseDevice, currentEvent.Timestamp, currentEvent.Delta)
            {
                RoutedEvent = UIElement.MouseWheelEvent
            };

            AssociatedObject.RaiseEvent(wheelArgs);
        }
    }
}
