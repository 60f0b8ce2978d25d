using System;
using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.TelrozoViews.Views
{
    /// <summary>
    /// The canvas of the grading view's fabric pieces and reference images: it places each item at its
    /// Canvas.Left and Canvas.Top and asks for the room up to the right and lower edge of the farthest
    /// item, so the scroll viewer around it reaches every item.
    /// </summary>
    public class GradingViewItemsCanvas : Canvas
    {
        protected override Size MeasureOverride(Size constraint)
        {
            base.MeasureOverride(constraint);

            // An item without Canvas.Left or Canvas.Top stands at 0, as the canvas places it.
            double width = 0;
            double height = 0;
            foreach (UIElement child in InternalChildren)
            {
                double left = GetLeft(child);
                double top = GetTop(child);
                width = Math.Max(width, (double.IsNaN(left) ? 0 : left) + child.DesiredSize.Width);
                height = Math.Max(height, (double.IsNaN(top) ? 0 : top) + child.DesiredSize.Height);
            }

            return new Size(width, height);
        }
    }
}
