/*
 * Draws the rubber-band rectangle of a drag selection. The start point is fixed, and each change
 * of EndPoint redraws the rectangle and recomputes CurrentSelectionArea. The rectangle is a dashed
 * outline over a fill of the same colour at 20 percent opacity.
 */
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
  internal sealed class SelectionRectangle : DrawingVisualBase
  {
    #region Member Variables

    private readonly Point startPoint;

    private Point endPoint;

    #endregion

    #region Constructors

    internal SelectionRectangle(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, Point startPoint) : base(
      telrozoSingleShapeVisualHost, false)
    {
      this.VisualOffsetOfDrawingVisual = default(Point);
      this.startPoint = startPoint;
      this.endPoint = startPoint;

      this.StandardPenBrush = ColorResource.SelectedAlternative;
      this.CurrentPen.DashStyle = new DashStyle
      {
        Dashes = new DoubleCollection { 2d, 2d },
      };
      // Cloned so that setting the opacity does not change the shared colour resource.
      this.StandardFillBrush = ColorResource.SelectedAlternative.Clone();
      this.StandardFillBrush.Opacity = 0.2;
      this.InitiateDrawing();
    }

    #endregion

    #region Properties

    internal Rect CurrentSelectionArea { get; private set; }

    internal Point EndPoint
    {
      get => this.endPoint;

      set
      {
        // Redraws only when the end point actually moves.
        if (this.endPoint.Equals(value) == false)
        {
          this.endPoint = value;
          this.InitiateDrawing();
        }
      }
    }

    #endregion

    #region Methods

    internal override void Draw(DrawingContext drawingContext, Brush fillBrush, Pen pen)
    {
      // WPF's two-point Rect normalises its corners, so dragging up or left still gives a positive
      // size.
      this.CurrentSelectionArea = new Rect(this.startPoint, this.endPoint);
      drawingContext.DrawRectangle(fillBrush, pen, this.CurrentSelectionArea);
    }

    /// <summary>
    /// Ignores the visual state: the outline keeps one screen unit of width and the standard brush.
    /// </summary>
    internal override void RestyleVisualStateBasedPen(Pen currentPen)
    {
      currentPen.Thickness = 1d / this.ZoomValue;
      currentPen.Brush = this.StandardPenBrush;
    }

    #endregion
  }
}
