using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Lanvemex.Components.Infrastructure.Selectable;

namespace Lanvemex.Components.UI.ElleMex.Common.Behaviors
{
    /// <summary>
    /// Rubber band selection for the mixed items of a <see cref="Canvas"/>: while active, a left
    /// press on the free canvas starts a rectangle that follows the mouse, and every child whose
    /// <see cref="ISelectable"/> data context the rectangle touches is selected, the others not.
    /// The outline keeps one screen unit at every zoom.
    /// </summary>
    public class MixedItemSelectionAdorner : Adorner
    {
        private static readonly Brush BandFill = new SolidColorBrush(Color.FromArgb(0x40, 0x33, 0x99, 0xFF));
        private static readonly Brush BandStroke = new SolidColorBrush(Color.FromRgb(0x33, 0x99, 0xFF));

        private readonly Canvas canvas;
        private Point? startPoint;
        private Point endPoint;
        private bool isActive = true;
        private double zoomValue;

        public MixedItemSelectionAdorner(Canvas adornedElement, double zoomValue)
            : base(adornedElement)
        {
            canvas = adornedElement;
            this.zoomValue = zoomValue;
            // The band is only drawn; the mouse goes on to the canvas beneath it.
            IsHitTestVisible = false;
            canvas.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
            canvas.PreviewMouseMove += OnPreviewMouseMove;
            canvas.PreviewMouseLeftButtonUp += OnPreviewMouseLeftButtonUp;
        }

        public double ZoomValue
        {
            get { return zoomValue; }
            set
            {
                zoomValue = value;
                InvalidateVisual();
            }
        }

        public void ActivateAdorner()
        {
            isActive = true;
        }

        public void DeactivateAdorner()
        {
            isActive = false;
            EndBand();
        }

        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A press on an item keeps the item's own handling.
            if (!isActive || e.OriginalSource != canvas)
            {
                return;
            }
            startPoint = e.GetPosition(canvas);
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
            if (!canvas.IsMouseCaptured)
            {
                canvas.CaptureMouse();
            }
            endPoint = e.GetPosition(canvas);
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
            if (canvas.IsMouseCaptured)
            {
                canvas.ReleaseMouseCapture();
            }
            InvalidateVisual();
        }

        private void SelectItems(Rect band)
        {
            foreach (UIElement child in canvas.Children)
            {
                if (!(child is FrameworkElement element) || !(element.DataContext is ISelectable selectable) || !element.IsVisible)
                {
                    continue;
                }
                Rect bounds = element.TransformToAncestor(canvas).TransformBounds(new Rect(element.RenderSize));
                selectable.IsSelected = bounds.IntersectsWith(band);
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (startPoint != null)
            {
                var pen = new Pen(BandStroke, zoomValue > 0 ? 1 / zoomValue : 1);
                drawingContext.DrawRectangle(BandFill, pen, new Rect(startPoint.Value, endPoint));
            }
        }
    }
}
