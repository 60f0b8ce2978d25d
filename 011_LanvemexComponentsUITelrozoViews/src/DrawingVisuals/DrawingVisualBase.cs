/*
 * Serves as the base of the drawing visuals. Each instance keeps its host, a DrawingVisualState, a
 * single reusable Pen and a current fill brush. InitiateDrawing restyles that pen and fill from
 * the state, then re-renders through RenderOpen and the virtual Draw, replacing the previous
 * content. A StateChanged event of the state object triggers the same redraw. Zoom is read live
 * from the host and thicknesses are divided by it, so ZoomChanged only needs to redraw.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Resources;
using Lanvemex.Components.UI.TelrozoViews.Common.ScreenTip;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
    /// <summary>
    ///     Base class for drawing visuals.
    /// </summary>
    public abstract class DrawingVisualBase : DrawingVisual
    {
        private DrawingVisualState drawingVisualState = new DrawingVisualState();
        private Brush currentFillBrush;
        private Pen currentPen;
        private Brush standardFillBrush;
        private Point visualOffsetOfDrawingVisual;

        /// <summary>
        ///     Initializes a new instance of the <see cref="DrawingVisualBase" /> class.
        /// </summary>
        protected DrawingVisualBase(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, bool isActive = false)
        {
            // Edges are aliased by default; DimensionBase switches to Unspecified.
            this.VisualEdgeMode = EdgeMode.Aliased;
            StandardPenBrush = ColorResource.StandardBlack;
            this.DefaultThickness = 1;
            MouseOverSelectedThickness = 2;

            // One Pen instance is kept and mutated by every restyle, so a DashStyle set once on
            // it, as GradingDimension does, survives later redraws.
            CurrentPen = new Pen();
            TelrozoSingleShapeVisualHost = telrozoSingleShapeVisualHost;

            // The rotation comes only from a TelrozoSingleShapeViewModel data context; otherwise it
            // stays 0 and no transform is made.
            if (telrozoSingleShapeVisualHost.DataContext is TelrozoSingleShapeViewModel)
            {
                RotationAngle =
                    ((TelrozoSingleShapeViewModel) telrozoSingleShapeVisualHost.DataContext).RotationAngle;

                if (RotationAngle != 0)
                {
                    // The visual is turned by the negative of the RotationAngle that the dimension
                    // subclasses apply to their grading points.
                    VisualRotateTransform = new RotateTransform { Angle = -RotationAngle };
                }
            }

            VisualOffsetOfDrawingVisual = telrozoSingleShapeVisualHost.VisualOffsetOfDrawingVisuals;
            // A visual starts inactive unless isActive is passed as true.
            this.DrawingVisualState.IsInactive = !isActive;
            // Subscribed after the IsInactive assignment, so that assignment cannot reach
            // InitiateDrawing through this handler during construction.
            this.DrawingVisualState.StateChanged += DrawingVisualState_OnStateChanged;
        }

        internal RotateTransform VisualRotateTransform { get; set; }

        internal TelrozoSingleShapeVisualHost TelrozoSingleShapeVisualHost { get; }

        internal double MouseOverSelectedThickness { get; set; }

        internal double DefaultThickness { get; set; }

        internal Geometry Geometry { get; set; }

        internal Point VisualOffsetOfDrawingVisual
        {
            get { return this.visualOffsetOfDrawingVisual; }
            set
            {
                if (this.visualOffsetOfDrawingVisual == value)
                    return;

                this.visualOffsetOfDrawingVisual = value;
                // The WPF VisualOffset is kept in step with the point, so setting this property
                // moves the rendered visual.
                this.VisualOffset = value.ToVector();
            }
        }

        internal DrawingVisualState DrawingVisualState
        {
            get
            {
                return this.drawingVisualState;
            }
            set
            {
                // The handler moves from the old state object to the new one, so changes on the
                // old object no longer redraw this visual; the swap itself forces a redraw.
                if (this.drawingVisualState.Equals(value))
                    return;

                this.drawingVisualState.StateChanged -= DrawingVisualState_OnStateChanged;
                this.drawingVisualState = value;
                this.drawingVisualState.StateChanged += DrawingVisualState_OnStateChanged;
                InitiateDrawing();
            }
        }

        internal double ZoomValue
        {
            get { return TelrozoSingleShapeVisualHost.Zoom; }
        }

        internal double ZoomRescalingFactor
        {
            get { return TelrozoSingleShapeVisualHost.ZoomRescalingFactor; }
        }

        internal Brush StandardPenBrush { get; set; }

        internal Pen CurrentPen
        {
            get { return currentPen; }
            set { currentPen = value; }
        }

        internal int RotationAngle { get; }

        internal Brush StandardFillBrush
        {
            get { return standardFillBrush; }
            set
            {
                if (standardFillBrush == value)
                    return;

                standardFillBrush = value;
                // The current fill is reset to the standard fill. While currentFillBrush is null,
                // both fill restyle methods return at once, so a visual whose StandardFillBrush
                // was never set is drawn without fill in every state.
                currentFillBrush = value;
            }
        }

        internal virtual void CreateGeometries()
        {
        }

        internal virtual void InitScreenTip(ScreenTipWithErrorState screenTip)
        {
            screenTip.Header = "Undefined";
            screenTip.Description = string.Empty;
        }

        internal virtual void Draw(DrawingContext drawingContext, Brush fillBrush, Pen pen)
        {
            // Without geometry nothing is drawn, which leaves the visual empty after RenderOpen.
            if (Geometry == null)
                return;

            drawingContext.DrawGeometry(fillBrush, pen, Geometry);
        }

        /// <summary>
        ///     Creates a drawing of the current shape visuals geometry and caches it. Uses this cached drawing
        ///     for all subsequent rendering. Call this method every time a shape visuals' appearance changes.
        /// </summary>
        public virtual void InitiateDrawing()
        {
            // Pen and fill are restyled before RenderOpen because Draw receives them as arguments.
            RestyleVisualStateBasedPen(currentPen);
            RestyleVisualStateBasedFillBrush(ref currentFillBrush);

            using (var drawingContext = RenderOpen())
            {
                Draw(drawingContext, currentFillBrush, currentPen);
            }
        }

        internal virtual void ZoomChanged()
        {
            InitiateDrawing();
        }

        internal virtual void RestyleVisualStateBasedPen(Pen pen)
        {
            // Thickness is reset on every call: a DefaultThickness of 1 at zoom 4 gives 0.25
            // drawing units. The checks run in priority order: mouse-over, echo, target, related,
            // then the standard brush.
            pen.Thickness = this.DefaultThickness / ZoomValue;

            if (this.DrawingVisualState.IsMouseOver)
            {
                pen.Brush = ColorResource.StandardMouseOver;

                // Only unfilled visuals get the thicker mouse-over line.
                if (StandardFillBrush == null)
                    pen.Thickness = MouseOverSelectedThickness / ZoomValue;

                return;
            }

            if (this.DrawingVisualState.IsDrawingEcho)
            {
                pen.Brush = ColorResource.DrawingEchoFill;
                return;
            }

            if (this.DrawingVisualState.IsTarget)
            {
                pen.Brush = ColorResource.ActionValidTargetBorder;
                pen.Thickness = MouseOverSelectedThickness / ZoomValue;
                return;
            }

            if (this.DrawingVisualState.IsRelated)
            {
                pen.Brush = ColorResource.Related;
                return;
            }

            pen.Brush = StandardPenBrush;
        }

        internal virtual void RestyleVisualStateBasedFillBrush(ref Brush fillBrush)
        {
            // A null fill stays null, so unfilled visuals are never filled.
            if (fillBrush == null)
                return;

            if (this.DrawingVisualState.IsMouseOver)
            {
                fillBrush = ColorResource.StandardMouseOverFill;
                return;
            }

            if (this.DrawingVisualState.IsDrawingEcho)
            {
                fillBrush = ColorResource.DrawingEchoFill;
                return;
            }

            if (this.DrawingVisualState.IsTarget)
            {
                fillBrush = StandardFillBrush != null
                    ? ColorResource.ActionValidTargetFill
                    : ColorResource.Transparent;

                return;
            }

            if (this.DrawingVisualState.IsRelated)
            {
                fillBrush = StandardFillBrush != null
                    ? ColorResource.RelatedFill
                    : ColorResource.Transparent;

                return;
            }

            // If no flag matches, the fill keeps its value from the previous restyle.
            if (this.DrawingVisualState.IsStandard)
            {
                fillBrush = StandardFillBrush ?? ColorResource.Transparent;
            }
        }

        private void DrawingVisualState_OnStateChanged(object sender, EventArgs eventArgs)
        {
            this.InitiateDrawing();
        }

        private double CalculateZoomRescalingFactor()
        {
            // Below zoom 8 the factor is 1; above it the factor shrinks, so zoom 16 gives 8 / 16 =
            // 0.5.
            if (ZoomValue < 8.0)
                return 1;

            return 8.0 / ZoomValue;
        }
    }
}
