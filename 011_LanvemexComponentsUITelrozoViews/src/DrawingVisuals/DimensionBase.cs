/*
 * Provides the shared behaviour of the dimension visuals. The constructor copies value,
 * orientation and offset from the view model and sets up a dotted relation pen, while subclasses
 * override CreateDimension to fill Geometry, DimensionText, TextPositionPoint and
 * TextRotateTransform. Draw renders the geometry, the relation lines back to the grading points
 * and the rotated label. Those members must be built before Draw runs, so CreateDimension runs
 * ahead of the redraw caused by a move or a zoom change.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.Business;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Extensions;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    internal class DimensionBase : DrawingVisualMoveable
    {
        internal const double RelationPenThickness = 2.0;
        private readonly Pen relationPen;

        internal DimensionBase(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost,
            DimensionViewModelBase dimensionViewModelBase)
            : base(telrozoSingleShapeVisualHost, dimensionViewModelBase)
        {
            this.DimensionValueInCm = dimensionViewModelBase.DimensionValueInCm;
            DimensionViewModelBase = dimensionViewModelBase;
            this.IsHorizontal = dimensionViewModelBase.IsHorizontal;
            // A horizontal dimension can only be dragged horizontally, and a vertical one only
            // vertically.
            this.MovingFixedDirectionType = this.IsHorizontal
                ? FixedDirectionType.Horizontal
                : FixedDirectionType.Vertical;
            // Only horizontal dimensions pass the stored offset through Invert; vertical ones use
            // it as given.
            OffsetToStartPoint = this.IsHorizontal
                ? dimensionViewModelBase.OffsetToStartPoint.Invert()
                : dimensionViewModelBase.OffsetToStartPoint;
            // Thickness is divided by zoom, so at zoom 4 the pen is 0.5 drawing units wide;
            // ZoomChanged and DrawRelationLines recompute it for later zoom values.
            relationPen = new Pen(ColorResource.DimensionStandard, RelationPenThickness / this.ZoomValue)
            {
                DashStyle = DashStyles.Dot
            };
            StandardPenBrush = ColorResource.DimensionStandard;
            ShowRelationLineToEndPoint = true;
            this.VisualEdgeMode = EdgeMode.Unspecified;
            this.VisualBitmapScalingMode = BitmapScalingMode.NearestNeighbor;
        }

        internal DimensionViewModelBase DimensionViewModelBase { get; }

        internal bool ShowRelationLineToEndPoint { get; set; }

        internal bool DoFollowTheMouse { get; set; }

        internal double DimensionValueInCm { get; set; }

        internal double OffsetToStartPoint { get; set; }

        internal double ZoomDependentFontSize { get; set; }

        internal bool IsHorizontal { get; set; }

        protected FormattedText DimensionText { get; set; }

        protected RotateTransform TextRotateTransform { get; set; }

        protected Point TextPositionPoint { get; set; }

        public override sealed FixedDirectionType MovingFixedDirectionType { get; set; }

        public override void MoveAbsoluteTo(Point newPosition)
        {
            // Rebuilds geometry and label before the base class calls InitiateDrawing, so the
            // redraw uses current values.
            this.CreateDimension();
            base.MoveAbsoluteTo(newPosition);
        }

        internal virtual void CreateDimension()
        {
            // Overriden inside subclasses
        }

        internal virtual FormattedText CreateDimensionText(string dimensionText)
        {
            // The size starts at 7 and steps up with zoom, then the size passed on is divided by
            // zoom. At zoom 5.0 the 4.7 step applies: 7 * 1.75 = 12.25, and 12.25 / 5 gives 2.45
            // drawing units. Below zoom 1.9 the base 7 is used.
            ZoomDependentFontSize = 7.0;

            if (ZoomValue >= 5.9)
                ZoomDependentFontSize *= 2.0;
            else if (ZoomValue >= 4.7)
                ZoomDependentFontSize *= 1.75;
            else if (ZoomValue >= 3.8)
                ZoomDependentFontSize *= 1.625;
            else if (ZoomValue >= 3.0)
                ZoomDependentFontSize *= 1.5;
            else if (ZoomValue >= 2.4)
                ZoomDependentFontSize *= 1.375;
            else if (ZoomValue >= 1.9)
                ZoomDependentFontSize *= 1.25;

            var fontWeight = FontWeights.Normal;
            var fontStyle = FontStyles.Normal;
            var fontStretch = FontStretches.Normal;
            // The glyph characters declared at the end of this class are rendered in this font
            // family like the rest of the label.
            var fontFamily = new FontFamily("P1Symbols");

            return new FormattedText(dimensionText, CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight,
                new Typeface(fontFamily, fontStyle, fontWeight, fontStretch),
                ZoomDependentFontSize / this.ZoomValue, Brushes.Black);
        }

        internal override void Draw(DrawingContext drawingContext, Brush fillBrush, Pen pen)
        {
            // At zoom 1.5 or less nothing is drawn, so the RenderOpen in InitiateDrawing leaves
            // the visual empty.
            if (this.ZoomValue <= 1.5)
                return;

            if (VisualRotateTransform != null)
                drawingContext.PushTransform(VisualRotateTransform);

            // The pen's brush is passed as the fill, so the geometry is filled in the line colour
            // rather than with the state-based fill brush.
            base.Draw(drawingContext, pen.Brush, pen);
            DrawRelationLines(drawingContext);
            // The text rotation is pushed last, after the relation lines, so it affects only the
            // label.
            drawingContext.PushTransform(TextRotateTransform);
            drawingContext.DrawText(DimensionText, TextPositionPoint);
        }

        internal override void RestyleVisualStateBasedPen(Pen pen)
        {
            base.RestyleVisualStateBasedPen(pen);

            // The relation lines and the label follow the state colour chosen for the main pen.
            // DimensionText is null until the first CreateDimension.
            if (relationPen != null)
                relationPen.Brush = pen.Brush;

            this.DimensionText?.SetForegroundBrush(pen.Brush);
        }

        internal override void ZoomChanged()
        {
            // Geometry and font size depend on zoom, so they are rebuilt before the base redraw.
            CreateDimension();
            relationPen.Thickness = RelationPenThickness / this.ZoomValue;
            base.ZoomChanged();
        }

        internal virtual void SetIsHorizontal(bool value)
        {
            IsHorizontal = value;
        }

        protected RotateTransform CreateTextRotateTransform(Point rotatePoint)
        {
            // Vertical labels are turned -90 degrees about their own position point so they read
            // along the dimension.
            var angle = IsHorizontal ? 0 : -90;
            return new RotateTransform
            {
                Angle = angle,
                CenterX = rotatePoint.X,
                CenterY = rotatePoint.Y
            };
        }

        private void DrawRelationLines(DrawingContext drawingContext)
        {
            // Relation lines appear only while the visual is hovered, related, selected or drawn
            // as echo.
            if (this.DrawingVisualState.IsMouseOver || this.DrawingVisualState.IsRelated ||
                this.DrawingVisualState.IsSelected || this.DrawingVisualState.IsDrawingEcho)
            {
                var startGradingPoint =
                    this.DimensionViewModelBase.StartGradingPoint.PositionInCm.InvertY();
                var endGradingPoint =
                    this.DimensionViewModelBase.EndGradingPoint.PositionInCm.InvertY();

                // Applying the same rotation as CreateDimension keeps the line ends on the
                // dimension geometry.
                if (this.RotationAngle != 0)
                {
                    startGradingPoint = startGradingPoint.Rotate(RotationAngle);
                    endGradingPoint = endGradingPoint.Rotate(RotationAngle);
                }

                Point firstDimensionPoint;
                Point secondDimensionPoint;

                DimensionGeometryHelper.CalculateDimensionPointsOfGradingPoints(
                    startGradingPoint, endGradingPoint, IsHorizontal,
                    OffsetToStartPoint, out firstDimensionPoint, out secondDimensionPoint);

                drawingContext.DrawLine(this.relationPen, startGradingPoint,
                    firstDimensionPoint);

                if (ShowRelationLineToEndPoint)
                {
                    // While following the mouse, the second line starts from the current mouse
                    // position, with its Y inverted like the grading points.
                    if (DoFollowTheMouse)
                    {
                        endGradingPoint =
                            this.DimensionViewModelBase.TelrozoSingleShapeViewModel
                                .TelrozoViewViewModelBase.DrawingToolsController
                                .CurrentMousePositionInCm.InvertY();
                    }

                    if (this.DrawingVisualState.IsMouseOver)
                    {
                        this.relationPen.Thickness = RelationPenThickness / this.ZoomValue;
                    }
                    else
                    {
                        this.relationPen.Thickness = RelationPenThickness / this.ZoomValue;
                    }

                    drawingContext.DrawLine(this.relationPen, endGradingPoint,
                        secondDimensionPoint);
                }
            }
        }

        /// <summary>
        /// Glyph characters that the subclasses append to dimension labels; they are rendered in
        /// the font chosen in CreateDimensionText.
        /// </summary>
        internal static char touringChar = 'Ǆ';
        internal static char forumulaChar = 'ǅ';
        internal static char stitchChar = 'Ǉ';
    }
}
