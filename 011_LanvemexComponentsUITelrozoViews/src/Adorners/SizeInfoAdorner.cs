/*
 * Shows a SizeInfoControl over an element. The adorner itself is the control's DataContext, so the
 * control's template can bind to the adorned element and the zoom factor exposed here as
 * dependency properties. The control is the single visual child and is arranged over the adorner's
 * full area.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.Adorners
{
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;

    public class SizeInfoAdorner : Adorner
    {
        /// <summary>
        /// Defaults to null; the constructor sets it to the adorned element.
        /// </summary>
        public static readonly DependencyProperty ResizeableContentElementProperty =
            DependencyProperty.Register(
                "ResizeableContentElement",
                typeof(UIElement),
                typeof(SizeInfoAdorner),
                new PropertyMetadata(null));

        /// <summary>
        /// Defaults to 0; the constructor overwrites it with the zoom passed in, and this class
        /// only stores the value for binding.
        /// </summary>
        public static readonly DependencyProperty ZoomProperty =
            DependencyProperty.Register(
                "Zoom",
                typeof(double),
                typeof(SizeInfoAdorner),
                new PropertyMetadata(0.0d));

        private readonly SizeInfoControl infoControl;

        private readonly VisualCollection visuals;

        public SizeInfoAdorner(UIElement designerItem, double zoom)
            : base(designerItem)
        {
            // Snapping to device pixels renders the overlay's edges on pixel boundaries, which
            // avoids blurred lines.
            this.SnapsToDevicePixels = true;
            this.ResizeableContentElement = designerItem;
            this.Zoom = zoom;
            this.infoControl = new SizeInfoControl { DataContext = this };

            this.visuals = new VisualCollection(this) { this.infoControl };
        }

        public UIElement ResizeableContentElement
        {
            get { return (UIElement)this.GetValue(ResizeableContentElementProperty); }
            set { this.SetValue(ResizeableContentElementProperty, value); }
        }

        public double Zoom
        {
            get { return (double)this.GetValue(ZoomProperty); }
            set { this.SetValue(ZoomProperty, value); }
        }

        protected override int VisualChildrenCount
        {
            get { return this.visuals.Count; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return this.visuals[index];
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            this.infoControl.Arrange(new Rect(new Point(0, 0), arrangeBounds));

            return arrangeBounds;
        }
    }
}
