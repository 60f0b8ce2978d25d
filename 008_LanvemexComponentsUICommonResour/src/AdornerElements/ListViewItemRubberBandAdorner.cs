using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lanvemex.Components.UI.CommonResources.AdornerElements
{
    /// <summary>
    /// Rubber band selection for a ListView: a left press beside the items starts a rectangle that
    /// follows the mouse, and every item the rectangle touches is selected. A press on an item
    /// keeps the list's own click selection.
    /// </summary>
    public class ListViewItemRubberBandAdorner : RubberBandAdorner
    {
        private readonly ListView listView;

        public ListViewItemRubberBandAdorner(ListView adornedElement)
            : base(adornedElement)
        {
            listView = adornedElement;
        }

        protected override bool CanStartBand(MouseButtonEventArgs e)
        {
            return ItemsControl.ContainerFromElement(listView, e.OriginalSource as DependencyObject) == null;
        }

        /// <summary>
        /// Selects the shown items whose bounds touch the band and unselects the others.
        /// </summary>
        protected override void SelectItems(Rect band)
        {
            foreach (var item in listView.Items)
            {
                var container = listView.ItemContainerGenerator.ContainerFromItem(item) as ListViewItem;
                if (container == null || !container.IsVisible)
                {
                    continue;
                }
                Rect bounds = container.TransformToAncestor(listView).TransformBounds(new Rect(container.RenderSize));
                container.IsSelected = bounds.IntersectsWith(band);
            }
        }
    }
}
