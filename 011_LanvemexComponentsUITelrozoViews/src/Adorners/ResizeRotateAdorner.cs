/*
 * Overlays a styled ResizeRotateControl on a framework element, with that element as the control's
 * DataContext. The adorner holds the control as its only visual child and sizes it to the area it
 * is arranged in.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.Adorners
{
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;

    public class ResizeRotateAdorner : Adorner
    {
        private readonly ResizeRotateControl control;

        private readonly VisualCollection visuals;

        public ResizeRotateAdorner(FrameworkElement designerItem)
            : base(designerItem)
        {
            this.control = new ResizeRotateControl { DataContext = designerItem };

            this.visuals = new VisualCollection(this) { this.control };
        }

        protected override int VisualChildrenCount => this.visuals.Count;

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            // The control is arranged from the origin at the full size passed in, so it covers
            // exactly the adorner's area.
            this.control.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }

        protected override Visual GetVisualChild(int index)
        {
            return this.visuals[index];
        }
    }
}
