/*
 * Draws a one-pixel red outline with no fill around an adorned element, sized on each render from
 * the element's desired size.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.Adorners
{
    using JetBrains.Annotations;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;

    public class SimpleBorderAdorner : Adorner
    {
        private readonly Point zeroPoint;
        private readonly Pen currentPen;
        private Rect borderRectangle;

        public SimpleBorderAdorner([NotNull] UIElement adornedElement)
            : base(adornedElement)
        {
            this.borderRectangle = default(Rect);
            this.zeroPoint = default(Point);
            this.currentPen = new Pen(Brushes.Red, 1);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            // DesiredSize comes from the element's last measure and, for framework elements,
            // includes margins, so the box can differ from the rendered size.
            this.borderRectangle.Size = this.AdornedElement.DesiredSize;
            this.borderRectangle.Location = this.zeroPoint;
            drawingContext.DrawRectangle(null, this.currentPen, this.borderRectangle);
        }
    }
}
