/*
 * Adds a rubber-band selection adorner to the attached list view once it has loaded. The adorner
 * layer is looked up through the visual tree, so the work waits for the Loaded event rather than
 * happening on attach.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interactivity;
using Lanvemex.Components.UI.CommonResources.AdornerElements;

namespace Lanvemex.Components.UI.CommonResources.Behavior
{
    [Description("Enable Rubberband selection for a WPF listview object.")]
    public class ListViewRubberBandBehavior : Behavior<ListView>
    {
        protected override void OnDetaching()
        {
            // Unsubscribing stops later Loaded events from adding adorners to a list view this
            // behavior no longer owns.
            AssociatedObject.Loaded -= AssociatedObjectLoaded;
            base.OnDetaching();
        }

        protected override void OnAttached()
        {
            AssociatedObject.Loaded += AssociatedObjectLoaded;
            base.OnAttached();
        }

        private void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            var adorner = new ListViewItemRubberBandAdorner(AssociatedObject);

            // The adorner is placed on the nearest adorner layer above the list view.
            AdornerLayer.GetAdornerLayer(AssociatedObject).Add(adorner);
        }
    }
}
