namespace Lanvemex.Components.UI.TelrozoViews.Common.Adorners
{
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;

    using Lanvemex.Components.UI.ElleMex.Common.FrameworkElements;

    /// <summary>
    /// Hosts one RotateThumb over the adorned item, as ResizeRotateAdorner hosts its control; the
    /// thumb rotates the item that is its DataContext.
    /// </summary>
    public class RotateAdorner : Adorner
    {
        private readonly RotateThumb thumb;

        private readonly VisualCollection visuals;

        public RotateAdorner(FrameworkElement designerItem)
            : base(designerItem)
        {
            this.thumb = new RotateThumb { DataContext = designerItem };
            this.visuals = new VisualCollection(this) { this.thumb };
        }

        protected override int VisualChildrenCount => this.visuals.Count;

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            this.thumb.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }

        protected override Visual GetVisualChild(int index)
        {
            return this.visuals[index];
        }
    }
}
