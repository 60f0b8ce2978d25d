/*
 * Shared two-click flow for tools that draw a dimension between grading points.
 * OnMouseLeftButtonDown reacts only to grading points: a click on a panel that is not the current
 * actioned one calls StartAction, and a click on the actioned panel calls EndAction. OnMouseMove
 * hit-tests and highlights, and on the actioned panel calls RefreshDimensionEndPosition. Derived
 * tools keep their echo in DrawingVisualDimensionEcho and use
 * RefreshDimensionEndPositionOfDimension and RefreshDimensionEcho to move its end and recompute
 * its value. EndAction either resets for another measurement or deactivates the tool.
 */
using System.Windows;
using System.Windows.Input;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI.ITelrozoViews.DrawingTools;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools
{
    using System;

    internal class NewDimensionDrawingToolBase : DrawingToolBase
    {
        #region Constructors

        public NewDimensionDrawingToolBase(TelrozoViewViewModelBase telrozoViewViewModelBase, Cursor copyDimension)
            : base(telrozoViewViewModelBase, null)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Virtual so derived tools can react to orientation changes; RefreshDimensionEcho reads it
        /// to choose the X or Y distance.
        /// </summary>
        internal virtual bool IsHorizontal { get; set; }

        /// <summary>
        /// The echo visual being drawn, or null when no action is in progress; it is passed to hit
        /// testing on every mouse move.
        /// </summary>
        internal DimensionBase DrawingVisualDimensionEcho { get; set; }

        #endregion

        #region Event Handlers

        internal override void HandleKeyboardEventInCurrentActionedSingleShapePanel(
            TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost,
            object sender, KeyEventArgs keyEventArgs)
        {
            // Keys are handled only on the panel where an action is in progress.
            if (!this.IsCurrentActionedSingleShapePanel(telrozoSingleShapeVisualHost))
            {
                return;
            }

            switch (keyEventArgs.Key)
            {
                // Oem102 swaps the active tool for the opposite-orientation kind supplied by the
                // controller; the base handler still runs afterwards for every key.
                case Key.Oem102:
                    var drawingToolsController = this.TelrozoViewViewModelBase.DrawingToolsController;
                    drawingToolsController.CurrentActiveDrawingToolKind =
                        drawingToolsController.GetOppositeOrientatedDrawingToolKind(drawingToolsController.CurrentActiveDrawingToolKind);
                    break;
                default:
                    break;
            }

            base.HandleKeyboardEventInCurrentActionedSingleShapePanel(
                telrozoSingleShapeVisualHost,
                sender,
                keyEventArgs);
        }

        internal override void OnMouseLeftButtonDown(
            TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost,
            MouseButtonEventArgs mouseButtonEventArgs)
        {
            // Both the hit visual and its part view model must match, the latter as a grading
            // point; any other click does nothing.
            if (!(telrozoSingleShapeVisualHost.DrawingVisualUnderMouse is DrawingVisualViewModeled itemUnderMouse)
                || !(itemUnderMouse.SingleShapePartViewModel is ITelrozoGradingPoint clickedGradingPoint))
            {
                return;
            }

            // The panel decides the step: when this host is not the actioned one, the click starts
            // a new action there; otherwise it ends the current one.
            if (!IsCurrentActionedSingleShapePanel(telrozoSingleShapeVisualHost))
            {
                this.StartAction(telrozoSingleShapeVisualHost, clickedGradingPoint);
            }
            else
            {
                this.EndAction(telrozoSingleShapeVisualHost, clickedGradingPoint);
            }
        }

        internal override void OnMouseMove(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, MouseEventArgs e)
        {
            var mousePosition = e.GetPosition(telrozoSingleShapeVisualHost);

            DrawingVisualViewModeled drawingVisualTarget = this.HitTestAndHighlightingNew(
                telrozoSingleShapeVisualHost,
                mousePosition,
                this.DrawingVisualDimensionEcho);

            // The end follows the mouse only on the actioned panel; on other panels a move only
            // highlights.
            if (this.IsCurrentActionedSingleShapePanel(telrozoSingleShapeVisualHost))
            {
                this.RefreshDimensionEndPosition(
                    telrozoSingleShapeVisualHost,
                    mousePosition,
                    drawingVisualTarget);
            }

            // Every move is marked handled, whether or not an action is running.
            e.Handled = true;
        }

        #endregion

        #region Action Methods

        /// <summary>
        /// This is an empty hook by default; derived tools move their echo's end here.
        /// </summary>
        internal virtual void RefreshDimensionEndPosition(
            TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost,
            Point mousePosition,
            DrawingVisualViewModeled drawingVisualTarget)
        {
        }

        internal virtual void StartAction(
            TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost,
            ITelrozoGradingPoint clickedGradingPoint)
        {
        }

        protected virtual void EndAction(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, ITelrozoGradingPoint clickedEndPoint)
        {
            // In multi-action mode the tool stays and Reset clears the action state; in
            // single-action mode the tool kind is set to None.
            if (this.IsMultiAction)
            {
                this.Reset();
            }
            else
            {
                this.TelrozoViewViewModelBase.DrawingToolsController.CurrentActiveDrawingToolKind =
                    TelrozoDrawingToolKind.None;
            }
        }

        protected void RefreshDimensionEcho(DimensionBase dimension)
        {
            // Dimensions whose view model is not a DimensionViewModelBase are left unchanged.
            if (!(dimension.SingleShapePartViewModel is DimensionViewModelBase dimensionViewModel))
            {
                return;
            }

            var startGradingPoint = dimensionViewModel.StartGradingPoint;

            // The distance is the end position minus the start position.
            var distance = dimensionViewModel.EndGradingPoint.PositionInCm
                .Subtract(startGradingPoint.PositionInCm);

            // For a non-cm input unit the distance is divided by 2.54; for example, 5.08 cm
            // becomes 2.
            if (dimensionViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel.ShapeInputUnit !=
                ShapeInputUnit.cm)
            {
                distance = distance.Divide(2.54);
            }

            dimension.OffsetToStartPoint = -3;

            // The chosen axis is taken as an absolute value, so a distance of (-4, 3) gives 4 when
            // horizontal and 3 when vertical.
            dimension.DimensionValueInCm = Math.Abs(this.IsHorizontal ? distance.X : distance.Y);

            // The dimension geometry is rebuilt before drawing starts.
            dimension.CreateDimension();

            dimension.InitiateDrawing();
        }

        protected void RefreshDimensionEndPositionOfDimension(
            DimensionBase dimensionBase,
            TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost,
            Point mousePosition,
            DrawingVisualViewModeled drawingVisualTarget)
        {
            // The cast requires a DimensionViewModelBase and throws an InvalidCastException for
            // anything else.
            var endGradingPoint = ((DimensionViewModelBase)dimensionBase.SingleShapePartViewModel)
                .EndGradingPoint;

            // Hovering over a point snaps the end to that point's position.
            if (drawingVisualTarget?.SingleShapePartViewModel is PointViewModelBase hoverOverGradingPoint)
            {
                endGradingPoint.PositionInCm = hoverOverGradingPoint.PositionInCm;
            }
            else
            {
                // Otherwise the free mouse position is used: the host's drawing offset is
                // subtracted and Y is inverted.
                var visualHostOffset = telrozoSingleShapeVisualHost.VisualOffsetOfDrawingVisuals;

                endGradingPoint.PositionInCm =
                    mousePosition
                        .Subtract(visualHostOffset)
                        .InvertY();
            }

            this.RefreshDimensionEcho(dimensionBase);
        }
        #endregion
    }
}
