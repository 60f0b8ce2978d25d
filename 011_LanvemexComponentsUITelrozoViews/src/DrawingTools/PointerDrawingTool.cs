using System;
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

        private Func<MoveActionBase> createMoveAction;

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
        /// A press starts from a clean tool (a move left armed by a release outside the view is
        /// dropped uncommitted), selects the part under the mouse alone (none clears the parts'
        /// selection), and on a movable part arms its move in this panel; the move action, which
        /// changes the host's visuals as it is made, is made at the first move.
        /// </summary>
        internal override void OnMouseLeftButtonDown(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, MouseButtonEventArgs mouseButtonEventArgs)
        {
            this.Reset();
            this.SelectPart((telrozoSingleShapeVisualHost.DrawingVisualUnderMouse as DrawingVisualViewModeled)?.SingleShapePartViewModel);
            this.createMoveAction = CreateMoveAction(telrozoSingleShapeVisualHost, telrozoSingleShapeVisualHost.DrawingVisualUnderMouse);
            if (this.createMoveAction == null)
            {
                return;
            }

            this.IsActive = true;
            this.CurrentActionedTelrozoSingleShapeVisualHost = telrozoSingleShapeVisualHost;
            this.lastMousePosition = mouseButtonEventArgs.GetPosition(telrozoSingleShapeVisualHost);
        }

        /// <summary>
        /// While a move is armed, the part follows the mouse by the step since the last move, its
        /// move action made at the first step; otherwise the part under the mouse is highlighted.
        /// </summary>
        internal override void OnMouseMove(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, MouseEventArgs e)
        {
            if (!this.IsCurrentActionedSingleShapePanel(telrozoSingleShapeVisualHost))
            {
                base.OnMouseMove(telrozoSingleShapeVisualHost, e);
                return;
            }

            var currentMousePosition = e.GetPosition(telrozoSingleShapeVisualHost);
            e.Handled = true;
            if (currentMousePosition == this.lastMousePosition)
            {
                return;
            }

            this.moveAction ??= this.createMoveAction();
            this.moveAction.MoveTo(currentMousePosition.Subtract(this.lastMousePosition));
            this.lastMousePosition = currentMousePosition;
        }

        /// <summary>
        /// Releasing the button in the panel of the armed move completes a move action made by a
        /// drag, which commits the move, and ends the action; a click that made none only selected.
        /// </summary>
        internal override void OnMouseLeftButtonUp(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, MouseButtonEventArgs e)
        {
            if (!this.IsCurrentActionedSingleShapePanel(telrozoSingleShapeVisualHost))
            {
                return;
            }

            this.moveAction?.MoveCompleted();
            this.Reset();
        }

        /// <summary>
        /// A right press on a part not in the selection selects it alone, as a click does, so the
        /// entries of its menu, which act on the selection, act on it.
        /// </summary>
        internal override void OnMouseRightButtonDown(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, MouseButtonEventArgs e)
        {
            if (telrozoSingleShapeVisualHost.DrawingVisualUnderMouse is DrawingVisualViewModeled drawingVisualViewModeled && !drawingVisualViewModeled.DrawingVisualState.IsSelected)
            {
                this.SelectPart(drawingVisualViewModeled.SingleShapePartViewModel);
            }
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
        /// Clears the parts' selection, then puts the part's view model into the selection service's
        /// list for its kind, which the single shapes mirror into their visual hosts.
        /// </summary>
        private void SelectPart(SingleShapePartViewModel singleShapePartViewModel)
        {
            this.TelrozoViewViewModelBase.ClearSingleShapePartSelection();
            switch (singleShapePartViewModel)
            {
                case MainShapeLineViewModel mainShapeLine:
                    this.TelrozoSelectionService.SelectedShapeLineViewModels.SelectedItems = new[] { mainShapeLine.TableItemShapeLineViewModel };
                    break;
                case MainShapeLinePointViewModel mainShapeLinePoint:
                    this.TelrozoSelectionService.SelectedShapeLinePointViewModels.SelectedItems = new[] { mainShapeLinePoint.TableItemShapeLineViewModel };
                    break;
                case FreeShapeMarkViewModel freeShapeMark:
                    this.TelrozoSelectionService.SelectedFreeShapeMarkViewModels.SelectedItems = new[] { freeShapeMark.TableItemShapeMarkViewModel };
                    break;
                case LineDependentShapeMarkViewModel lineDependentShapeMark:
                    this.TelrozoSelectionService.SelectedLineDependentShapeMarkViewModels.SelectedItems = new[] { lineDependentShapeMark.TableItemShapeMarkViewModel };
                    break;
                case GradingDimensionViewModel gradingDimension:
                    this.TelrozoSelectionService.SelectedConcreteDimensioningViewModels.SelectedItems = new[] { gradingDimension.ConcreteDimensioningViewModel };
                    break;
                case ControlDimensionViewModel controlDimension:
                    this.TelrozoSelectionService.SelectedControlDimensioningViewModels.SelectedItems = new[] { controlDimension.TableItemControlDimensioningViewModel };
                    break;
                case GradingPointsGroupViewModel gradingPointsGroup:
                    this.TelrozoSelectionService.SelectedGradingPointsGroupsViewModels.SelectedItems = new[] { gradingPointsGroup.TableItemGradingPointGroupingViewModel };
                    break;
                case KnittingRangePlacementViewModel knittingRangePlacement:
                    this.TelrozoSelectionService.SelectedKnittingRangePlacementDataViewModels.SelectedItems = new[] { knittingRangePlacement.KnittingRangePlacementDataViewModel };
                    break;
                case OptionalShapeElementViewModel optionalShapeElement:
                    this.TelrozoSelectionService.SelectedShapeElementViewModels.SelectedItems = new[] { optionalShapeElement.ShapeElementViewModel };
                    break;
            }
        }

        /// <summary>
        /// The maker of the move action of each movable part; parts without one (lines, contours, the
        /// origin mark) give null.
        /// </summary>
        private static Func<MoveActionBase> CreateMoveAction(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, DrawingVisualBase drawingVisualBase)
        {
            switch (drawingVisualBase)
            {
                case MainShapeLinePoint mainShapeLinePoint:
                    return () => new MoveShapeLinePointAction(telrozoSingleShapeVisualHost, mainShapeLinePoint);
                case FreeShapeMark freeShapeMark:
                    return () => new MoveFreeShapeMarkAction(telrozoSingleShapeVisualHost, freeShapeMark);
                case DimensionBase dimensionBase:
                    return () => new MoveDimensionAction(telrozoSingleShapeVisualHost, dimensionBase);
                case AdditionalActiveShapeElement additionalActiveShapeElement:
                    return () => new MoveShapeElementAction(telrozoSingleShapeVisualHost, additionalActiveShapeElement);
                case GradingPointsGroup gradingPointsGroup:
                    return () => new MoveGradingPointsGroupsAction(telrozoSingleShapeVisualHost, gradingPointsGroup);
                case GradingPointsGroupGrasper gradingPointsGroupGrasper:
                    return () => new MoveGradingPointsGroupGrasperAction(telrozoSingleShapeVisualHost, gradingPointsGroupGrasper);
                default:
                    return null;
            }
        }

        #endregion
    }
}
