/*
 * Draws one grading point of a shape: its base geometry, an optional mirroring geometry, dashed
 * symmetry and orientation-dependency markers, and a group-key label when the point is grouped.
 * Construction takes the position from the view model with Y inverted and builds pens only for the
 * markers the point has. It then derives the moving-fixed direction and the standard brushes. The
 * direction is recomputed whenever IsIgnoreGroupFixingForMoveAction is assigned, and a changed
 * direction redesigns both standard brushes. Marker pen widths and label sizes are divided by the
 * zoom, so they keep their screen size.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.Business;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
  internal abstract class GradingPointBase : DrawingVisualSelectable, IMoveableItem, IZIndexed
  {
    #region Member Variables

    /// <summary>
    /// When true, the fixed direction comes from the point's relative-moving setting inside its
    /// group, and group membership alone does not fix the point.
    /// </summary>
    private bool isIgnoreGroupFixingForMoveAction;

    /// <summary>
    /// Cached result of RefreshMovingFixedDirectionType; assigning a different value redesigns both
    /// standard brushes.
    /// </summary>
    private FixedDirectionType movingFixedDirectionType;

    #endregion

    #region Constructors

    internal GradingPointBase(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, PointViewModelBase pointViewModelBase) : base(
      telrozoSingleShapeVisualHost,
      pointViewModelBase)
    {
      // Points that do not implement ITelrozoGradingPoint get no position and no dependency pens, yet
      // later drawing and brush design read TelrozoGradingPoint unchecked.
      this.TelrozoGradingPoint = pointViewModelBase as ITelrozoGradingPoint;
      if (this.TelrozoGradingPoint is not null)
      {
        // Stored with Y inverted; MoveAbsoluteTo and the marker drawing work in this same inverted
        // space.
        this.UiPointInCm = this.TelrozoGradingPoint.PositionInCm.InvertY();
        this.CreateDependencyPens(this.TelrozoGradingPoint);
      }

      // Assigned before RefreshMovingFixedDirectionType, which branches on it.
      this.isIgnoreGroupFixingForMoveAction =
        TelrozoSingleShapeVisualHost.IsMoveableGradingPointsSetToRelativeMovements;
      this.RefreshMovingFixedDirectionType();
      // Called explicitly because the MovingFixedDirectionType setter returns early when the
      // result equals the default None, and then no brushes would have been designed.
      this.DesignStandardPenBrush();
      this.DesignStandardFillBrush();
      this.CurrentPen.Brush = this.StandardPenBrush;
    }

    #endregion

    #region Properties

    protected Pen OrientationDependencyPen { get; set; }

    protected Pen SymmetryAxisPen { get; set; }

    internal Geometry DrawingMirroringGeometry { get; set; }

    internal ITelrozoGradingPoint TelrozoGradingPoint { get; }

    internal bool IsIgnoreGroupFixingForMoveAction
    {
      get { return this.isIgnoreGroupFixingForMoveAction; }
      set
      {
        // No equality check here: every assignment recomputes the direction and redraws.
        this.isIgnoreGroupFixingForMoveAction = value;
        this.RefreshMovingFixedDirectionType();
        this.InitiateDrawing();
      }
    }

    internal Point UiPointInCm { get; set; }

    #endregion

    public FixedDirectionType MovingFixedDirectionType
    {
      get { return this.movingFixedDirectionType; }
      set
      {
        if (this.movingFixedDirectionType == value) { return; }
        this.movingFixedDirectionType = value;
        this.DesignStandardPenBrush();
        this.DesignStandardFillBrush();
      }
    }

    #region Properties

    /// <summary>
    /// newPosition goes into UiPointInCm unchanged, so it must already be in the Y-inverted space.
    /// Only the mirroring geometry is rebuilt before the redraw.
    /// </summary>
    public void MoveAbsoluteTo(Point newPosition)
    {
      this.UiPointInCm = newPosition;
      this.CreateGeometries();
      this.InitiateDrawing();
    }

    /// <summary>
    /// True only when both directions are fixed; the setter discards its value.
    /// </summary>
    public bool IsMovingFixed
    {
      get => this.MovingFixedDirectionType == FixedDirectionType.Both;
      set => _ = value;
    }

    public int ZIndex
    {
      // Read from the grading point; the setter discards its value.
      get => this.TelrozoGradingPoint.ZIndex;
      set => _ = value;
    }

    #endregion

    #region Methods

    protected abstract Geometry CreateMirroringGeometry();

    /// <summary>
    /// Worked example with ZoomRescalingFactor 1 and the point at (x, y): a horizontal dependency
    /// draws two lines at y−0.8 and y+0.8, each running from x−2 to x+2. A vertical dependency
    /// draws the matching pair at x−0.8 and x+0.8, running from y−2 to y+2. The pen takes the
    /// passed pen's brush, so the markers follow the current state colour.
    /// </summary>
    protected void DrawOrientationDependency(DrawingContext drawingContext, Pen pen)
    {
      double offset = 0.8 * this.ZoomRescalingFactor;
      double widthHeightOfTargetRhombus = 2d * this.ZoomRescalingFactor;
      if (this.TelrozoGradingPoint.HasHorizontalOrientationDependency)
      {
        this.OrientationDependencyPen.Brush = pen.Brush;
        drawingContext.DrawLine(
          this.OrientationDependencyPen,
          this.UiPointInCm.SubtractY(offset).SubtractX(widthHeightOfTargetRhombus),
          this.UiPointInCm.SubtractY(offset).AdditionX(widthHeightOfTargetRhombus));
        drawingContext.DrawLine(
          this.OrientationDependencyPen,
          this.UiPointInCm.AdditionY(offset).SubtractX(widthHeightOfTargetRhombus),
          this.UiPointInCm.AdditionY(offset).AdditionX(widthHeightOfTargetRhombus));
      }

      if (this.TelrozoGradingPoint.HasVerticalOrientationDependency)
      {
        this.OrientationDependencyPen.Brush = pen.Brush;
        drawingContext.DrawLine(
          this.OrientationDependencyPen,
          this.UiPointInCm.SubtractY(widthHeightOfTargetRhombus).SubtractX(offset),
          this.UiPointInCm.AdditionY(widthHeightOfTargetRhombus).SubtractX(offset));
        drawingContext.DrawLine(
          this.OrientationDependencyPen,
          this.UiPointInCm.SubtractY(widthHeightOfTargetRhombus).AdditionX(offset),
          this.UiPointInCm.AdditionY(widthHeightOfTargetRhombus).AdditionX(offset));
      }
    }

    /// <summary>
    /// Each axis is one dashed line through the point, 3 units each way at factor 1. A vertical
    /// axis spans y−3 to y+3, and a horizontal axis spans x−3 to x+3.
    /// </summary>
    protected void DrawSymmetryDependency(DrawingContext drawingContext, Pen pen)
    {
      double dashLength = 3d * this.ZoomRescalingFactor;
      if (this.TelrozoGradingPoint.HasVerticalSymmetryAxis)
      {
        this.SymmetryAxisPen.Brush = pen.Brush;
        drawingContext.DrawLine(this.SymmetryAxisPen, this.UiPointInCm.SubtractY(dashLength), this.UiPointInCm.AdditionY(dashLength));
      }

      if (this.TelrozoGradingPoint.HasHorizontalSymmetryAxis)
      {
        this.SymmetryAxisPen.Brush = pen.Brush;
        drawingContext.DrawLine(this.SymmetryAxisPen, this.UiPointInCm.SubtractX(dashLength), this.UiPointInCm.AdditionX(dashLength));
      }
    }

    /// <summary>
    /// Only mirrored points get a mirroring geometry; Draw chooses its path by whether one is
    /// present.
    /// </summary>
    internal override void CreateGeometries()
    {
      if (this.TelrozoGradingPoint.IsMirroredOnVerticalOriginAxis || this.TelrozoGradingPoint.IsMirroredOnOptionalAxis)
      {
        this.DrawingMirroringGeometry = this.CreateMirroringGeometry();
      }
    }

    internal override void Draw(DrawingContext drawingContext, Brush fillBrush, Pen pen)
    {
      // For a mirrored point the base geometry gets the transparent mirroring fill, and the real
      // fill goes onto the mirroring geometry.
      if (this.DrawingMirroringGeometry is not null)
      {
        base.Draw(drawingContext, ColorResource.GradingPointMirroringTransparent, pen);
        drawingContext.DrawGeometry(fillBrush, pen, this.DrawingMirroringGeometry);
      }
      else
      {
        base.Draw(drawingContext, fillBrush, pen);
      }

      // Markers are drawn after the shape so they sit on top of it.
      this.DrawSymmetryDependency(drawingContext, pen);
      this.DrawOrientationDependency(drawingContext, pen);
      if (this.TelrozoGradingPoint.TableItemGradingPointViewModel.IsGrouped)
      {
        var grouping = this.TelrozoGradingPoint.TableItemGradingPointViewModel.GradingPointGroupingViewModel;
        if (grouping is not null)
        {
          // The "#,#" format adds group separators, so 1234 shows as "1,234" in an English
          // culture; a key of 0 gives an empty string. At zoom 2 the font size is 4.5 units. The
          // text takes the fill colour when the point is hovered or selected, and black otherwise.
          var groupText = new FormattedText(
            $"{grouping.Key.Key:#,#}",
            CultureInfo.CurrentCulture,
            FlowDirection.LeftToRight,
            new Typeface(
              new FontFamily("Segoe UI"),
              FontStyles.Normal,
              FontWeights.SemiBold,
              FontStretches.Normal),
            9d / this.ZoomValue,
            (this.DrawingVisualState.IsMouseOver || this.DrawingVisualState.IsSelected) ? fillBrush : Brushes.Black);
          // The text is offset 3 screen units right and 10 up from the bottom-right corner of the
          // geometry bounds.
          drawingContext.DrawText(groupText, this.Geometry.Bounds.BottomRight.Addition(new Point(3d / this.ZoomValue, -10d / this.ZoomValue)));
        }
      }
    }

    /// <summary>
    /// Combines the horizontal and vertical fixing flags into one direction; both set gives
    /// Both, neither gives None.
    /// </summary>
    internal void RefreshMovingFixedDirectionType()
    {
      // Both branches split the direction into two flags. "Top to bottom" is set for Both or
      // Horizontal, and "right to left" for Both or Vertical. The flags are then combined again,
      // which returns the named input unchanged; any other value becomes None.
      if (this.IsIgnoreGroupFixingForMoveAction)
      {
        var isMovingFixedFromTopToBottom = this.TelrozoGradingPoint.FixedDirectionTypeOfRelativeMovingInsideGroup ==
                                           FixedDirectionType.Both ||
                                           this.TelrozoGradingPoint.FixedDirectionTypeOfRelativeMovingInsideGroup ==
                                           FixedDirectionType.Horizontal;
        var isMovingFixedFromRightToLeft = this.TelrozoGradingPoint.FixedDirectionTypeOfRelativeMovingInsideGroup ==
                                           FixedDirectionType.Both ||
                                           this.TelrozoGradingPoint.FixedDirectionTypeOfRelativeMovingInsideGroup ==
                                           FixedDirectionType.Vertical;

        FixedDirectionType fixedDirectionTypeResult;
        if (isMovingFixedFromTopToBottom && isMovingFixedFromRightToLeft)
        {
          fixedDirectionTypeResult = FixedDirectionType.Both;
        }
        else if (isMovingFixedFromTopToBottom)
        {
          fixedDirectionTypeResult = FixedDirectionType.Horizontal;
        }
        else if (isMovingFixedFromRightToLeft)
        {
          fixedDirectionTypeResult = FixedDirectionType.Vertical;
        }
        else
        {
          fixedDirectionTypeResult = FixedDirectionType.None;
        }

        this.MovingFixedDirectionType = fixedDirectionTypeResult;
      }
      else
      {
        // Uses the point's own fixing instead of its relative setting within the group.
        var isMovingFixedFromTopToBottom = this.TelrozoGradingPoint.FixedDirectionTypeOfPoint ==
                                           FixedDirectionType.Both ||
                                           this.TelrozoGradingPoint.FixedDirectionTypeOfPoint ==
                                           FixedDirectionType.Horizontal;
        var isMovingFixedFromRightToLeft = this.TelrozoGradingPoint.FixedDirectionTypeOfPoint ==
                                           FixedDirectionType.Both ||
                                           this.TelrozoGradingPoint.FixedDirectionTypeOfPoint ==
                                           FixedDirectionType.Vertical;
        // Any grouped point gets both flags, so it ends up Both. For example, a point with its own
        // Horizontal fixing becomes Both when grouped and stays Horizontal when ungrouped.
        if (!this.IsIgnoreGroupFixingForMoveAction)
        {
          isMovingFixedFromTopToBottom |=
            this.TelrozoGradingPoint.TableItemGradingPointViewModel.IsGrouped;
          isMovingFixedFromRightToLeft |=
            this.TelrozoGradingPoint.TableItemGradingPointViewModel.IsGrouped;
        }

        FixedDirectionType fixedDirectionTypeResult;
        if (isMovingFixedFromTopToBottom && isMovingFixedFromRightToLeft)
        {
          fixedDirectionTypeResult = FixedDirectionType.Both;
        }
        else if (isMovingFixedFromTopToBottom)
        {
          fixedDirectionTypeResult = FixedDirectionType.Horizontal;
        }
        else if (isMovingFixedFromRightToLeft)
        {
          fixedDirectionTypeResult = FixedDirectionType.Vertical;
        }
        else
        {
          fixedDirectionTypeResult = FixedDirectionType.None;
        }

        this.MovingFixedDirectionType = fixedDirectionTypeResult;
      }
    }

    internal override void ZoomChanged()
    {
      // The pens exist only for points that have those markers, so either may be null.
      if (this.SymmetryAxisPen is not null)
      {
        // Example: at zoom 4 the pen is 0.25 units wide, which is one screen unit.
        this.SymmetryAxisPen.Thickness = 1d / this.ZoomValue;
      }

      if (this.OrientationDependencyPen is not null)
      {
        this.OrientationDependencyPen.Thickness = 1d / this.ZoomValue;
      }

      base.ZoomChanged();
    }

    private void CreateDependencyPens(ITelrozoGradingPoint telrozoGradingPoint)
    {
      if (telrozoGradingPoint.HasHorizontalSymmetryAxis ||
          telrozoGradingPoint.HasVerticalSymmetryAxis)
      {
        // WPF dash lengths are multiples of the pen width, so 10,3,3,3 gives a long dash, a gap, a
        // dot and a gap, repeated.
        this.SymmetryAxisPen = new Pen
        {
          Brush = Brushes.Brown,
          Thickness = 1d / this.ZoomValue,
          DashStyle = new DashStyle
          {
            Dashes = new DoubleCollection { 10d, 3d, 3d, 3d },
          },
        };
      }

      if (telrozoGradingPoint.HasHorizontalOrientationDependency ||
          telrozoGradingPoint.HasVerticalOrientationDependency)
      {
        // Equal dashes and gaps, each twice the pen width.
        this.OrientationDependencyPen = new Pen
        {
          Brush = Brushes.Yellow,
          Thickness = 1d / this.ZoomValue,
          DashStyle = new DashStyle
          {
            Dashes = new DoubleCollection { 2d, 2d },
          },
        };
      }
    }

    /// <summary>
    /// Brush priority: point fixed in both directions, then grouped with group fixing active
    /// (yellow), then vertical-origin mirroring, then optional-axis mirroring, then unmirrored.
    /// Only the point's own fixing is checked here, not MovingFixedDirectionType. A grouped point
    /// with its own Horizontal fixing therefore fills yellow, even though its moving direction is
    /// Both.
    /// </summary>
    private void DesignStandardFillBrush()
    {
      var isMovingFixedFromTopToBottom =
        this.TelrozoGradingPoint.FixedDirectionTypeOfPoint == FixedDirectionType.Both ||
        this.TelrozoGradingPoint.FixedDirectionTypeOfPoint == FixedDirectionType.Horizontal;
      var isMovingFixedFromRightToLeft =
        this.TelrozoGradingPoint.FixedDirectionTypeOfPoint == FixedDirectionType.Both ||
        this.TelrozoGradingPoint.FixedDirectionTypeOfPoint == FixedDirectionType.Vertical;

      var fixedDirectionTypeResult = FixedDirectionType.None;
      if (isMovingFixedFromTopToBottom && isMovingFixedFromRightToLeft)
      {
        fixedDirectionTypeResult = FixedDirectionType.Both;
      }
      else if (isMovingFixedFromTopToBottom)
      {
        fixedDirectionTypeResult = FixedDirectionType.Horizontal;
      }
      else if (isMovingFixedFromRightToLeft)
      {
        fixedDirectionTypeResult = FixedDirectionType.Vertical;
      }

      if (fixedDirectionTypeResult == FixedDirectionType.Both)
      {
        this.StandardFillBrush =
          this.TelrozoGradingPoint.FixedDirectionTypeOfPoint ==
          FixedDirectionType.Both
            ? ColorResource.ShapePointFixed
            : ColorResource.ShapePointFixed;
      }
      else if (!this.IsIgnoreGroupFixingForMoveAction && this.TelrozoGradingPoint.TableItemGradingPointViewModel.IsGrouped)
      {
        this.StandardFillBrush = Brushes.Yellow;
      }
      else if (this.TelrozoGradingPoint.IsMirroredOnVerticalOriginAxis)
      {
        this.StandardFillBrush = ColorResource.ShapePointFillStandard;
      }
      else if (this.TelrozoGradingPoint.IsMirroredOnOptionalAxis)
      {
        this.StandardFillBrush = ColorResource.ShapePointFillOptionalMirrored;
      }
      else
      {
        this.StandardFillBrush = ColorResource.ShapePointFillUnMirrored;
      }
    }

    /// <summary>
    /// The border brush is chosen from the mirror flags, and vertical-origin mirroring comes first.
    /// In the fully fixed case only StandardFillBrush is written, and StandardPenBrush keeps its
    /// earlier value.
    /// </summary>
    private void DesignStandardPenBrush()
    {
      if (this.IsMovingFixed)
      {
        this.StandardFillBrush = ColorResource.ShapePointFixed;
      }
      else if (this.TelrozoGradingPoint.IsMirroredOnVerticalOriginAxis)
      {
        this.StandardPenBrush = ColorResource.ShapePointBorderMirrored;
      }
      else if (this.TelrozoGradingPoint.IsMirroredOnOptionalAxis)
      {
        this.StandardPenBrush = ColorResource.ShapePointBorderOptionalMirrored;
      }
      else
      {
        this.StandardPenBrush = ColorResource.ShapePointBorderUnMirrored;
      }
    }

    /// <summary>
    /// Maps a direction to a short arrow marker padded with spaces; any value outside the four
    /// named ones gives an empty string.
    /// </summary>
    private string GetFixedDirectionShortText(FixedDirectionType fixedDirectionTypeOfPoint)
    {
      switch (fixedDirectionTypeOfPoint)
      {
        case FixedDirectionType.None:
          return "  ";
        case FixedDirectionType.Horizontal:
          return "↔ ";
        case FixedDirectionType.Vertical:
          return "↕  ";
        case FixedDirectionType.Both:
          return "↕↔";
        default:
          return string.Empty;
      }
    }

    #endregion
  }
}
