using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Lanvemex.Components.UI.CommonResources.AdornerElements
{
    /// <summary>
    /// Rubber band selection over an element: a left press where the subclass allows it starts a
    /// rectangle that follows the mouse, and the subclass selects what the rectangle touches. The
    /// band is only drawn; the mouse goes on to the element beneath it.
    /// </summary>
    public abstract class RubberBandAdorner : Adorner
    {
        private static readonly Brush BandFill = new SolidColorBrush(Color.FromArgb(0x40, 0x33, 0x99, 0xFF));
        private static readonly Brush BandStroke = new SolidColorBrush(Color.FromRgb(0x33, 0x99, 0xFF));

        private readonly UIElement element;
        private Point? startPoint;
        private Point endPoint;

        protected RubberBandAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            element = adornedElement;
            IsHitTestVisible = false;
            element.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
            element.PreviewMouseMove += OnPreviewMouseMove;
            element.PreviewMouseLeftButtonUp += OnPreviewMouseLeftButtonUp;
        }

        /// <summary>
        /// Gets the thickness of the band's outline.
        /// </summary>
        protected virtual double PenThickness
        {
            get { return 1.0; }
        }

        /// <summary>
        /// Whether a left press starts a band.
        /// </summary>
        protected abstract bool CanStartBand(MouseButtonEventArgs e);

        /// <summary>
        /// Selects what the band touches and unselects the rest.
        /// </summary>
        protected abstract void SelectItems(Rect band);

        protected void EndBand()
        {
            if (startPoint == null)
            {
                return;
            }
            startPoint = null;
            if (element.IsMouseCaptured)
            {
                element.ReleaseMouseCapture();
            }
            InvalidateVisual();
        }

        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!CanStartBand(e))
            {
                return;
            }
            startPoint = e.GetPosition(element);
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
            if (!element.IsMouseCaptured)
            {
                element.CaptureMouse();
            }
            endPoint = e.GetPosition(element);
            SelectItems(new Rect(startPoint.Value, endPoint));
            InvalidateVisual();
        }

        private void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            EndBand();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (startPoint != null)
            {
                drawingContext.DrawRectangle(BandFill, new Pen(BandStroke, PenThickness), new Rect(startPoint.Value, endPoint));
            }
        }
    }
}
