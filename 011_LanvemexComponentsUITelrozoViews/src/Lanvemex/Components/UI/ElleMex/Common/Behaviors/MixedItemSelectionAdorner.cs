using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanvemex.Components.Infrastructure.Selectable;
using Lanvemex.Components.UI.CommonResources.AdornerElements;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;

namespace Lanvemex.Components.UI.ElleMex.Common.Behaviors
{
    /// <summary>
    /// Rubber band selection for the mixed items of a <see cref="Canvas"/>: while active, a left
    /// press on the free canvas starts a rectangle that follows the mouse, and the children whose
    /// <see cref="ISelectable"/> data context the rectangle touches become the canvas view model's
    /// mixed item selection.
    /// The outline keeps one screen unit at every zoom.
    /// </summary>
    public class MixedItemSelectionAdorner : RubberBandAdorner
    {
        private readonly Canvas canvas;
        private bool isActive = true;
        private double zoomValue;

        public MixedItemSelectionAdorner(Canvas adornedElement, double zoomValue)
            : base(adornedElement)
        {
            canvas = adornedElement;
            this.zoomValue = zoomValue;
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

        protected override double PenThickness
        {
            get { return zoomValue > 0 ? 1 / zoomValue : 1; }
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

        protected override bool CanStartBand(MouseButtonEventArgs e)
        {
            // A press on an item keeps the item's own handling.
            return isActive && e.OriginalSource == canvas;
        }

        protected override void SelectItems(Rect band)
        {
            var touchedItems = new List<ISelectable>();
            foreach (UIElement child in canvas.Children)
            {
                if (!(child is FrameworkElement element) || !(element.DataContext is ISelectable selectable) || !element.IsVisible)
                {
                    continue;
                }
                Rect bounds = element.TransformToAncestor(canvas).TransformBounds(new Rect(element.RenderSize));
                if (bounds.IntersectsWith(band))
                {
                    touchedItems.Add(selectable);
                }
            }
            (canvas.DataContext as TelrozoViewViewModelBase)?.MixedItemSelectionService.SelectItems(touchedItems);
        }
    }
}
