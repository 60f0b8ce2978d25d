/*
 * Draws one knitting-range placement on a shape: the shape body clipped to the range rectangle, a
 * coloured control bar left of the shape, and a label box showing the range key above the bar.
 * When the placement is hovered or selected, a line also runs from the bar to the assigned grading
 * point. The constructor builds all rectangles once, in a fixed order: brushes, body intersection,
 * control bar, then the label box and text, which are positioned from the bar. Fill and opacity
 * follow the shared DrawingVisualState. Yarn-colour visibility switches between the view model's
 * yarn and default brushes.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Extensions;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.ScreenTip;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
  /// <summary>
  ///   represents the placement of KnittingRange <see cref="KnittingRangePlacementDataViewModel" /> inside the shape
  ///   <see cref="TelrozoSingleShapeVisualHost" />; it is drawn as the intersection of the shape body with the range
  ///   rectangle together with the control bar from <see cref="CreateControlBarRect" /> and its label.
  /// </summary>
  internal sealed class KnittingRangePlacement : DrawingVisualSelectable, IZIndexed
  {
    #region Member Variables

    private bool isYarnColorVisible;

    /// <summary>
    /// The inactive and standard values are set on the visual's own Opacity. The mouse-over and
    /// selected values are set on a cloned fill brush.
    /// </summary>
    private readonly double inactiveOpacity = 0.5;

    private readonly double mouseOverOpacity = 0.9;

    private readonly double selectedOpacity = 1d;

    private readonly double standardOpacity = 0.8;

    #endregion

    internal KnittingRangePlacement(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost,
      KnittingRangePlacementViewModel knittingRangePlacementViewModel) : base(telrozoSingleShapeVisualHost,
      knittingRangePlacementViewModel)
    {
      this.KnittingRangePlacementViewModel = knittingRangePlacementViewModel;
      // The field starts false, so the setter only rebuilds brushes and redraws when the host
      // shows yarn colours. The explicit InitFillingBrushes call below covers the false case.
      this.IsYarnColorVisible = telrozoSingleShapeVisualHost.IsYarnColorVisible;
      
      // Divided by the zoom wherever it is used, so hover and selection outlines are 3 screen
      // units wide.
      MouseOverSelectedThickness = 3d;
      StandardPenBrush = ColorResource.StandardBlack;
      Opacity = standardOpacity;
      this.AssignedGradingPoint = knittingRangePlacementViewModel.AssignedGradingPoint;
      this.InitFillingBrushes();
      // With a negative height error no body geometry is built, and only the bar, 3 units high,
      // and the label are drawn.
      if (!this.KnittingRangePlacementDataViewModel.IsHeightNegativeError)
      {
        this.Geometry = this.CreateCombinedGeometry(telrozoSingleShapeVisualHost.MainShapeLineViewModelsOfBody.ToList());
      }

      this.CreateControlBarRect();
      this.CreateLabelRect();
      this.CreateLabelText();
      // When the bar's top lies above the inverted minimum shape-point Y, the content of both
      // visual brushes is aligned to the bottom.
      if (this.ControlBarRect.Top <
          knittingRangePlacementViewModel.TelrozoSingleShapeViewModel.MinShapeLinePointPositionInCm.Y.Invert())
      {
        if (this.StandardFillBrush is VisualBrush visualBrushForAlignmentY)
        {
          visualBrushForAlignmentY.AlignmentY = AlignmentY.Bottom;
        }

        if (this.ControlBarFillBrush is VisualBrush brushForAlignmentY)
        {
          brushForAlignmentY.AlignmentY = AlignmentY.Bottom;
        }
      }

      // Drawing starts last because Draw reads the bar, the label rectangle and the label text.
      this.InitiateDrawing();
    }

    public Rect LabelRect { get; set; }

    internal KnittingRangePlacementViewModel KnittingRangePlacementViewModel { get; }

    internal Brush ControlBarFillBrush { get; set; }

    internal IKnittingRangePlacementDataViewModel KnittingRangePlacementDataViewModel =>
      this.KnittingRangePlacementViewModel.KnittingRangePlacementDataViewModel;

    internal ITelrozoGradingPoint AssignedGradingPoint { get; }

    internal bool IsBelow => this.KnittingRangePlacementViewModel.IsBelow;

    internal bool IsYarnColorVisible
    {
      get { return this.isYarnColorVisible; }
      set
      {
        if (this.isYarnColorVisible == value) { return; }

        this.isYarnColorVisible = value;
        this.InitFillingBrushes();
        this.InitiateDrawing();
      }
    }

    private Rect ControlBarRect { get; set; }

    public FormattedText FormattedLabelText { get; set; }

    private Point LabelTextPos { get; set; }

    public int ZIndex
    {
      get { return this.KnittingRangePlacementDataViewModel.ZIndex; }
      // Writes through to the data view model; the bar's horizontal slot is derived from this
      // value in the constructor only.
      set { this.KnittingRangePlacementDataViewModel.ZIndex = value; }
    }

    internal override void InitScreenTip(ScreenTipWithErrorState screenTip)
    {
      ToolTipHelper.InitScreenTipOfKnittingRangePlacement(
        screenTip,
        this.SingleShapePartViewModel as KnittingRangePlacementViewModel);
    }

    internal override void RestyleVisualStateBasedPen(Pen pen)
    {
      base.RestyleVisualStateBasedPen(pen);
      // Selection takes precedence over hover. At zoom 2 both outlines are 1.5 units wide.
      if (this.DrawingVisualState.IsMouseOver && this.DrawingVisualState.IsSelected == false)
      {
        pen.Brush = ColorResource.StandardMouseOver;
        pen.Thickness = this.MouseOverSelectedThickness / this.ZoomValue;
      }
      else if (this.DrawingVisualState.IsSelected)
      {
        pen.Brush = ColorResource.SelectedAlternative;
        pen.Thickness = this.MouseOverSelectedThickness / this.ZoomValue;
      }
    }

    internal override void RestyleVisualStateBasedFillBrush(ref Brush fillBrush)
    {
      base.RestyleVisualStateBasedFillBrush(ref fillBrush);
      // The brush is cloned before its opacity changes, so the view model's StandardFillBrush is
      // left untouched; a WPF clone is also unfrozen and therefore writable. In the hover and
      // selected branches the visual's Opacity keeps its last value. A hovered standard placement
      // therefore shows brush opacity 0.9 under visual opacity 0.8.
      if (this.DrawingVisualState.IsMouseOver)
      {
        fillBrush = this.StandardFillBrush.Clone();
        fillBrush.Opacity = this.mouseOverOpacity;
      }
      else if (this.DrawingVisualState.IsSelected)
      {
        fillBrush = this.StandardFillBrush.Clone();
        fillBrush.Opacity = this.selectedOpacity;
      }
      else if (this.DrawingVisualState.IsInactive)
      {
        fillBrush = this.StandardFillBrush;
        Opacity = this.inactiveOpacity;
      }
      else
      {
        Opacity = this.standardOpacity;
      }
    }

    internal override void Draw(DrawingContext drawingContext, Brush fillBrush, Pen pen)
    {
      // The base draws the clipped body first; the bar, label and connection line are then drawn
      // over it.
      base.Draw(drawingContext, fillBrush, pen);
      if (this.DrawingVisualState.IsMouseOver)
      {
        // Cloned so that the hover opacity does not change the view model's bar brush.
        fillBrush = this.ControlBarFillBrush.Clone();
        fillBrush.Opacity = this.mouseOverOpacity;
      }
      else
      {
        fillBrush = this.ControlBarFillBrush;
      }
      
      drawingContext.DrawRectangle(fillBrush, pen, this.ControlBarRect);
      drawingContext.DrawRectangle(
        this.KnittingRangePlacementDataViewModel.KnittingRangeViewModel.ItemColor.Brush,
        pen,
        this.LabelRect);
      drawingContext.DrawText(this.FormattedLabelText, this.LabelTextPos);

      if (this.DrawingVisualState.IsMouseOver || this.DrawingVisualState.IsSelected)
      {
        // A placement below the point connects from the bar's top-right corner, and any other
        // placement from its bottom-right. The target is the grading point position with Y
        // inverted, the same space as the bar.
        Point targetPoint = this.IsBelow
          ? this.ControlBarRect.TopRight
          : this.ControlBarRect.BottomRight;
        // Cloned so that the wider line does not change the pen used for the outlines.
        Pen penOfConnectionLine = pen.Clone();
        penOfConnectionLine.Thickness = this.MouseOverSelectedThickness / this.ZoomValue;

        drawingContext.DrawLine(
          penOfConnectionLine,
          targetPoint,
          this.AssignedGradingPoint.PositionInCm.InvertY());
      }
    }

    private void CreateLabelRect()
    {
      // Sits directly on top of the bar, with the bar's width and the label height, so
      // ControlBarRect must be built first.
      this.LabelRect = new Rect(
        this.ControlBarRect.TopLeft.SubtractY(GeometryHelpers.KnittingRangeControlBarLabelHeight),
        new Size(GeometryHelpers.KnittingRangeControlBarWidth, GeometryHelpers.KnittingRangeControlBarLabelHeight));
    }

    private void CreateLabelText()
    {
      // Text colour is complementary to the range colour, so the key stays readable on the label
      // fill. The font size of 2 is in drawing units.
      this.FormattedLabelText = new FormattedText(
        (this.KnittingRangePlacementDataViewModel.KnittingRangeViewModel.Key.Key / 100).ToString(),
        System.Globalization.CultureInfo.CurrentCulture,
        FlowDirection.LeftToRight,
        new Typeface(
          new FontFamily("Segoe UI"),
          FontStyles.Normal,
          FontWeights.Normal,
          FontStretches.Normal),
        2d,
        ColorComplementary.GetBrush(
          this.KnittingRangePlacementDataViewModel.KnittingRangeViewModel.ItemColor.Color));

      // Centres the text over the bar: half of the width left over beside the text.
      double horizontalGap =
        (GeometryHelpers.KnittingRangeControlBarWidth - this.FormattedLabelText.Width) / 2d;
      this.LabelTextPos = this.ControlBarRect.TopLeft.SubtractY(this.FormattedLabelText.Height)
        .AdditionX(horizontalGap);
    }

    private void CreateControlBarRect()
    {
      if (this.KnittingRangePlacementViewModel is null) { return; }

      // The bar's slot is its index among the shape's placements ordered by ZIndex. IndexOf gives
      // −1 when this view model is absent from the list.
      int multiplierOfWidth = this.KnittingRangePlacementViewModel.TelrozoSingleShapeViewModel
        .KnittingRangePlacementViewModels.OrderBy(c => c.KnittingRangePlacementDataViewModel.ZIndex).ToList()
        .IndexOf(this.KnittingRangePlacementViewModel);
      // With bar width w and minimum shape X m, slot 0 starts at m−2w and slot 2 at m−4w. A
      // missing entry (−1) starts at m−w.
      double topLeftX = this.KnittingRangePlacementViewModel.TelrozoSingleShapeViewModel.MinShapeLinePointPositionInCm.X -
                        2d * GeometryHelpers.KnittingRangeControlBarWidth;

      //add the width of ranges which are more on top 
      topLeftX -= multiplierOfWidth *
                  GeometryHelpers.KnittingRangeControlBarWidth;
      double heightOfControlBar = this.KnittingRangePlacementViewModel.KnittingRangePlacementDataViewModel
        .IsHeightNegativeError
        ? 3
        : this.KnittingRangePlacementViewModel.Height;
      // The bar's bottom edge is the inverted raster Y position, and the bar extends upward by its
      // height. For example, Y position 10 and height 4 give a top of −14 and a bottom of −10.
      double bottomLeftY = this.KnittingRangePlacementDataViewModel.KnittingRangePlacementRasterDataViewModel
                             .YPositionInCm.Invert() -
                           heightOfControlBar;
      var topLeft = new Point(
        topLeftX,
        bottomLeftY);
      var size = new Size(
        GeometryHelpers.KnittingRangeControlBarWidth,
        heightOfControlBar);
      this.ControlBarRect = new Rect(topLeft, size);
    }

    private Geometry CreateCombinedGeometry(IList<MainShapeLineViewModel> bodyMainLines)
    {
      var rectangleGeometry =
        GeometryHelpers.CreateKnittingRangeRectangleGeometry(bodyMainLines,
          this.KnittingRangePlacementViewModel);

      // Intersecting the body with the range rectangle clips the range to the shape outline.
      var combinedGeometry = new CombinedGeometry(
        GeometryCombineMode.Intersect,
        this.KnittingRangePlacementViewModel.TelrozoSingleShapeViewModel.BodyGeometry,
        rectangleGeometry);
      // Freezing makes the geometry immutable in WPF, which lets it be shared without change
      // notifications.
      combinedGeometry.Freeze();
      return combinedGeometry;
    }

    private void InitFillingBrushes()
    {
      // Reads the field, so it reflects the value last assigned through IsYarnColorVisible.
      this.StandardFillBrush = this.isYarnColorVisible
        ? this.KnittingRangePlacementViewModel.ContourYarnColorBrush
        : this.KnittingRangePlacementViewModel.ContourDefaultColorBrush;
      this.ControlBarFillBrush = this.isYarnColorVisible
        ? this.KnittingRangePlacementViewModel.ControlBarYarnColorBrush
        : this.KnittingRangePlacementViewModel.ControlBarDefaultColorBrush;
    }
  }
}
