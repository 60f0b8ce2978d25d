/*
 * Routed event arguments that carry the breadcrumb item the event concerns; the item is set at
 * construction and cannot be replaced afterwards.
 */
using System.Windows;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    public class BreadcrumbItemEventArgs : RoutedEventArgs
    {
        public BreadcrumbItemEventArgs(BreadcrumbItem item, RoutedEvent routedEvent)
            : base(routedEvent)
        {
            this.Item = item;
        }

        public BreadcrumbItem Item { get; private set; }
    }
}
