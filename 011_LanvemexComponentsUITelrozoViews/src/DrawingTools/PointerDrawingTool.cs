using System.Windows;
using System.Windows.Input;
using Lanvemex.Components.UI.TelrozoViews.Common.Actions;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisualHosts;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.PopupWindows.DimensionEditor;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;
using Lanvemex.Extensions;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools
{
    /// <summary>
    /// The grading view's default tool (TelrozoDrawingToolKind.None): the arrow that highlights every
    /// part under the mouse, drags the movable part pressed on with its move action, builds the
    /// right-click menu of the part and opens the editor of a grading dimension.
    /// </summary>
    internal class PointerDrawingTool : DrawingToolBase
    {
        #region Fields

        private MoveActionBase moveAction;

        private Point lastMousePosition;

        #endregion

        #region Constructors

        public PointerDrawingTool(TelrozoViewViewModelBase telrozoViewViewModelBase)
            : base(telrozoViewViewModelBase)
        {
        }

        #endregion

        #region Action Methods

        /// <summary>
        /// Opens the dimension editor for the given grading dimension beside the mouse.
        /// </summary>
        internal void OpenMeasurementEditor(GradingDimensionViewModel gradingDimensionViewModel)
        {
            DimensionEditorController.Show(gradingDimensionViewModel);
        }

        /// <summary>
        /// A press on a movable part starts its move action in this panel; a press anywhere else
        /// starts nothing.
        /// </summary>
        internal override void OnMouseLeftButtonDown(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, MouseButtonEventArgs mouseButtonEventArgs)
        {
            this.moveAction = CreateMoveAction(telrozoSingleShapeVisualHost, telrozoSingleShapeVisualHost.DrawingVisualUnderMouse);
            if (this.moveAction == null)
            {
                return;
            }

            this.IsActive = true;
            this.CurrentActionedTelrozoSingleShapeVisualHost = telrozoSingleShapeVisualHost;
            this.lastMousePosition = mouseButtonEventArgs.GetPosition(telrozoSingleShapeVisualHost);
        }

        /// <summary>
        /// While a move runs, the part follows the mouse by the step since the last move; otherwise
        /// the part under the mouse is highlighted.
        /// </summary>
        internal override void OnMouseMove(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, MouseEventArgs e)
        {
            if (!this.IsCurrentActionedSingleShapePanel(telrozoSingleShapeVisualHost))
            {
                base.OnMouseMove(telrozoSingleShapeVisualHost, e);
                return;
            }

            var currentMousePosition = e.GetPosition(telrozoSingleShapeVisualHost);
            this.moveAction.MoveTo(currentMousePosition.Subtract(this.lastMousePosition));
            this.lastMousePosition = currentMousePosition;
            e.Handled = true;
        }

        /// <summary>
        /// Releasing the button in the panel of the running move completes it, which commits the
        /// move, and ends the action.
        /// </summary>
        internal override void OnMouseLeftButtonUp(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, MouseButtonEventArgs e)
        {
            if (!this.IsCurrentActionedSingleShapePanel(telrozoSingleShapeVisualHost))
            {
                return;
            }

            this.moveAction.MoveCompleted();
            this.Reset();
        }

        internal override void Reset()
        {
            base.Reset();
            this.moveAction = null;
        }

        /// <summary>
        /// The menu of the part right-clicked: marks, grading dimensions, knitting ranges, optional
        /// elements and point groups have their own; any other part lists its commands in order.
        /// </summary>
        internal override void CreateContextMenu(ActiproSoftware.Windows.Controls.Ribbon.Controls.ContextMenu contextMenu, DrawingVisualBase drawingVisualBase)
        {
            switch (drawingVisualBase)
            {
                case ShapeMarkBase shapeMark:
                    ContextMenuHelper.CreateShapeMarkPointedContextMenu(contextMenu, shapeMark);
                    break;
                case GradingDimension gradingDimension:
                    ContextMenuHelper.CreateDimensionedContextMenu(contextMenu, gradingDimension);
                    break;
                case KnittingRangePlacement knittingRangePlacement:
                    ContextMenuHelper.CreateKnittingRangeContextMenu(contextMenu, knittingRangePlacement);
                    break;
                case AdditionalShapeElementBase additionalShapeElementBase:
                    ContextMenuHelper.CreateOptionalShapeElementedContextMenu(contextMenu, additionalShapeElementBase);
                    break;
                case GradingPointsGroup gradingPointsGroup:
                    ContextMenuHelper.CreateGradingPointsGroupContextMenu(contextMenu, gradingPointsGroup);
                    break;
                case DrawingVisualViewModeled drawingVisualViewModeled:
                    ContextMenuHelper.CreateContextMenuOfActionRibbonCommands(contextMenu, drawingVisualViewModeled.SingleShapePartViewModel.ActionRibbonCommands);
                    break;
            }
        }

        /// <summary>
        /// The move action of each movable part; parts without one (lines, contours, the origin
        /// mark) give null.
        /// </summary>
        private static MoveActionBase CreateMoveAction(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, DrawingVisualBase drawingVisualBase)
        {
            switch (drawingVisualBase)
            {
                case MainShapeLinePoint mainShapeLinePoint:
                    return new MoveShapeLinePointAction(telrozoSingleShapeVisualHost, mainShapeLinePoint);
                case FreeShapeMark freeShapeMark:
                    return new MoveFreeShapeMarkAction(telrozoSingleShapeVisualHost, freeShapeMark);
                case DimensionBase dimensionBase:
                    return new MoveDimensionAction(telrozoSingleShapeVisualHost, dimensionBase);
                case AdditionalActiveShapeElement additionalActiveShapeElement:
                    return new MoveShapeElementAction(telrozoSingleShapeVisualHost, additionalActiveShapeElement);
                case GradingPointsGroup gradingPointsGroup:
                    return new MoveGradingPointsGroupsAction(telrozoSingleShapeVisualHost, gradingPointsGroup);
                case GradingPointsGroupGrasper gradingPointsGroupGrasper:
                    return new MoveGradingPointsGroupGrasperAction(telrozoSingleShapeVisualHost, gradingPointsGroupGrasper);
                default:
                    return null;
            }
        }

        #endregion
    }
}
