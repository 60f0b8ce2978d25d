using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Lanvemex.Components.UI.CommonResources.AdornerElements
{
    /// <summary>
    /// Rubber band selection for a ListView: a left press beside the items starts a rectangle that
    /// follows the mouse, and every item the rectangle touches is selected. A press on an item
    /// keeps the list's own click selection.
    /// </summary>
    public class ListViewItemRubberBandAdorner : Adorner
    {
        private static readonly Brush BandFill = new SolidColorBrush(Color.FromArgb(0x40, 0x33, 0x99, 0xFF));
        private static readonly Pen BandPen = new Pen(new SolidColorBrush(Color.FromRgb(0x33, 0x99, 0xFF)), 1.0);

        private readonly ListView listView;
        private Point? startPoint;
        private Point endPoint;

        public ListViewItemRubberBandAdorner(ListView adornedElement)
            : base(adornedElement)
        {
            listView = adornedElement;
            // The band is only drawn; the mouse goes on to the list beneath it.
            IsHitTestVisible = false;
            listView.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
            listView.PreviewMouseMove += OnPreviewMouseMove;
            listView.PreviewMouseLeftButtonUp += OnPreviewMouseLeftButtonUp;
        }

        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (ItemsControl.ContainerFromElement(listView, e.OriginalSource as DependencyObject) != null)
            {
                return;
            }
            startPoint = e.GetPosition(listView);
            endPoint = startPoint.Value;
        }

        private void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (startPoint == null)
            {
                return;
            }
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                EndBand();
                return;
            }
            if (!listView.IsMouseCaptured)
            {
                listView.CaptureMouse();
            }
            endPoint = e.GetPosition(listView);
            SelectItems(new Rect(startPoint.Value, endPoint));
            InvalidateVisual();
        }

        private void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            EndBand();
        }

        private void EndBand()
        {
            if (startPoint == null)
            {
                return;
            }
            startPoint = null;
            if (listView.IsMouseCaptured)
            {
                listView.ReleaseMouseCapture();
            }
            InvalidateVisual();
        }

        /// <summary>
        /// Selects the shown items whose bounds touch the band and unselects the others.
        /// </summary>
        private void SelectItems(Rect band)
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

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (startPoint != null)
            {
                drawingContext.DrawRectangle(BandFill, BandPen, new Rect(startPoint.Value, endPoint));
            }
        }
    }
}
