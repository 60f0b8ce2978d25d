/*
 * Carries out commands on the parts of a single shape by passing them to IShaping business
 * services or to drawing tools. Deletion sorts the parts by view model type, then hands each group
 * to its matching business service inside one TransactionUnit. The tool handlers ask the
 * DrawingToolsController for a tool, cast it to the expected type and start it for one action on
 * the given point or part. Removing symmetry or joins reads the selected free marks and shape line
 * points through ITelrozoGradingPoint and clears their mirrorings or position dependencies in one
 * transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.UI.TelrozoViews.Common.DrawingTools;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
using Lanvemex.Components.UI.TelrozoViews.Common.PopupWindows.DimensionEditor;
using Lanvemex.Components.UI.TelrozoViews.Common.PopupWindows.KnittingRangePlacementEditor;
using Lanvemex.Components.UI.ITelrozoViews.DrawingTools;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts
{
    internal static class ViewModelCommandHelper
    {
        /// <summary>
        /// Deletes only the parts that SingleShapeHelper reports as both selected and visible in
        /// the given shape.
        /// </summary>
        internal static void DeleteSelectedSingleShapePartsCommandHandler(DrawingToolsController drawingToolsController,
                                                                          TelrozoSingleShapeViewModel telrozoSingleShapeViewModel)
        {
            var selectedSingleShapePartViewModels =
                SingleShapeHelper.GetCurrentSelectedAndVisibleSingleShapePartViewModels(telrozoSingleShapeViewModel);

            DeleteSingleShapeParts(selectedSingleShapePartViewModels);
        }

        /// <summary>
        /// An extension method on any sequence of parts. Each part kind is removed through its own
        /// business call, and parts of types not matched below are ignored.
        /// </summary>
        internal static void DeleteSingleShapeParts(this IEnumerable<SingleShapePartViewModel> viewModelsToRemove)
        {
            var singleShapePartViewModels = viewModelsToRemove as SingleShapePartViewModel[] ?? viewModelsToRemove.ToArray();
            var selectedSingleShapePartViewModels = singleShapePartViewModels.ToArray();

            // Empty input returns here, before First() below, which would throw on an empty array,
            // and before any transaction is opened.
            if (selectedSingleShapePartViewModels.Length == 0)
                return;

            // The selection is cleared through the view that owns the first part, before anything
            // is removed.
            singleShapePartViewModels.First().TelrozoSingleShapeViewModel.TelrozoViewViewModelBase.ClearSingleShapePartSelection();

            // Every removal below shares this one transaction. They run in a fixed order:
            // dimensionings, groupings, grading points, control dimensionings, line-dependent
            // marks, optional elements, then knitting ranges.
            using (new TransactionUnit(TransactionId.TMG_SingleShape_DeleteSingleShapeParts, true))
            {
                // ConcreteDimensioning
                var gradingDimensionViewModels = selectedSingleShapePartViewModels.OfType<GradingDimensionViewModel>().ToList();

                if (gradingDimensionViewModels.Any())
                {
                    // The dimension editor is closed before its concrete dimensionings are
                    // removed.
                    DimensionEditorController.Close();
                    DependencyInjectionFactory.GetInstance<IShaping>().MeasurementBusiness.RemoveConcreteDimensionings(gradingDimensionViewModels.Select(itm => itm.ConcreteDimensioningViewModel));
                }

                // GradingPointGrouping
                var groupingViewModels = selectedSingleShapePartViewModels.OfType<GradingPointsGroupViewModel>().ToList();

                if (groupingViewModels.Any())
                {
                    // Ungrouping works on the table grouping entries behind the selected groups,
                    // not on the shape parts themselves.
                    var viewmodels = groupingViewModels.Select(c => c.TableItemGradingPointGroupingViewModel).ToList();

                    DependencyInjectionFactory.GetInstance<IShaping>().GradingPointGroupingBusiness.UnGroupGradingPoints(viewmodels);
                }

                // GradingPoint
                IEnumerable<ITableItemGradingPointViewModel> tableItemGradingPointViewModels =
                    selectedSingleShapePartViewModels.OfType<MainShapeLinePointViewModel>().Select(vm => vm.TableItemGradingPointViewModel);
                // Line points and free marks both carry a TableItemGradingPointViewModel, so they
                // are joined into one lazy sequence. Any() and Remove each enumerate it again.
                tableItemGradingPointViewModels =
                    tableItemGradingPointViewModels.Concat(selectedSingleShapePartViewModels.OfType<FreeShapeMarkViewModel>().Select(vm => vm.TableItemGradingPointViewModel));

                if (tableItemGradingPointViewModels != null && tableItemGradingPointViewModels.Any())
                {
                    // Both editors are closed before grading points are removed.
                    KnittingRangePlacementEditorController.Close();
                    DimensionEditorController.Close();
                    DependencyInjectionFactory.GetInstance<IShaping>().GradingPointBusiness.Remove(tableItemGradingPointViewModels);
                }
                var tableItemControlDimensioningViewModels =
                    selectedSingleShapePartViewModels.OfType<ControlDimensionViewModel>().Select(telrozoVm => telrozoVm.TableItemControlDimensioningViewModel).ToList();
                if (tableItemControlDimensioningViewModels.Any())
                {
                    var controlDimensioningBusiness = DependencyInjectionFactory.GetInstance<IShaping>().ControlDimensioningBusiness;
                    // Control dimensionings are removed one call at a time, while the other kinds
                    // are passed to their services as a batch.
                    tableItemControlDimensioningViewModels.ForEach(tableItemControlDimensioningViewModel => controlDimensioningBusiness.RemoveControlDimensioning(tableItemControlDimensioningViewModel));
                }

                var lineDependentShapeMarkViewModels = selectedSingleShapePartViewModels.OfType<LineDependentShapeMarkViewModel>().ToList();
                // All selected line-dependent shape marks are deleted in a single call, using
                // their table shape mark entries.
                if (lineDependentShapeMarkViewModels.Any())
                    DependencyInjectionFactory.GetInstance<IShaping>().ShapeMarkBusiness.DeleteLineDependentShapeMarks(
                        lineDependentShapeMarkViewModels.Select(c => c.TableItemShapeMarkViewModel));

                // remove OptionalShapeElements
                selectedSingleShapePartViewModels.OfType<OptionalShapeElementViewModel>().ToList().ForEach(item =>
                    item.Shaping.FabricPieceBusiness.RemoveShapeElement(item.ShapeElementViewModel));

                // knitting Range
                if (selectedSingleShapePartViewModels.OfType<KnittingRangePlacementViewModel>().ToList().Any())
                {
                    // The placement editor is closed before the placements are removed.
                    KnittingRangePlacementEditorController.Close();

                    var kntd = selectedSingleShapePartViewModels.OfType<KnittingRangePlacementViewModel>()
                        .Select(c => c.KnittingRangePlacementDataViewModel).ToList();

                    DependencyInjectionFactory.GetInstance<IShaping>().KnittingRangePlacementBusiness
                        .RemoveKnittingRangePlacements(kntd);
                }
            }
        }

        /// <summary>
        /// Selects the MakeSymmetrical tool and applies it at once to one grading point. If the
        /// returned tool is not a MakeSymmetricalDrawingTool, nothing further happens.
        /// </summary>
        internal static void MakeSymmetricalCommandHandler(DrawingToolsController drawingToolsController,
                                                    ITableItemGradingPointViewModel gradingPoint)
        {
            var makeSymmetricalDrawingTool = drawingToolsController.SetDrawingTool(TelrozoDrawingToolKind.MakeSymmetrical) as MakeSymmetricalDrawingTool;
            if (makeSymmetricalDrawingTool != null)
            {
                makeSymmetricalDrawingTool.IsMultiAction = false;
                makeSymmetricalDrawingTool.MakeSymmetricalAction(gradingPoint);
            }
        }

        internal static void MakeTwoPointSymmetricalCommandHandler(DrawingToolsController drawingToolsController,
                                                            ITelrozoGradingPoint telrozoGradingPoint)
        {
            // The active tool kind is set before SetDrawingTool is called, and it stays set even
            // if the cast below fails.
            drawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.MakeTwoPointSymmetricalTool;
            var makeSymmetricalDrawingTool = drawingToolsController.SetDrawingTool(TelrozoDrawingToolKind.MakeTwoPointSymmetricalTool) as MirrorPointsVerticalOnOriginAxisDrawingTool;
            if (makeSymmetricalDrawingTool != null)
            {
                makeSymmetricalDrawingTool.IsMultiAction = false;
                // The tool starts from the controller's mouse-button visual host with the given
                // point as input, so the user finishes the action from there.
                makeSymmetricalDrawingTool.StartAction(drawingToolsController.MouseButtonActionTelrozoSingleShapeVisualHost, telrozoGradingPoint);
            }
        }

        /// <summary>
        /// Switches to the copy-properties tool and starts it with the given part as the source,
        /// for a single action.
        /// </summary>
        internal static void SetCopyPropertiesCommandHandler(DrawingToolsController drawingToolsController,
                                                             SingleShapePartViewModel partViewModel)
        {
            drawingToolsController.CurrentActiveDrawingToolKind = TelrozoDrawingToolKind.CopyProperties;

            var copyPropertiesToPatternDrawingTool = drawingToolsController.SetDrawingTool(TelrozoDrawingToolKind.CopyProperties) as CopyPropertiesDrawingTool;
            // A null here means the tool for CopyProperties is not a CopyPropertiesDrawingTool.
            // The handler then returns with only the active kind changed.
            if (copyPropertiesToPatternDrawingTool == null)
            {
                return;
            }

            copyPropertiesToPatternDrawingTool.IsMultiAction = false;
            copyPropertiesToPatternDrawingTool.StartAction(partViewModel);
        }

        /// <summary>
        /// newDrawingToolKind selects which dimension tool is used. A kind whose tool does not
        /// derive from NewDimensionDrawingToolBase changes only the active kind.
        /// </summary>
        internal static void SetNewDimensionCommandHandler(DrawingToolsController drawingToolsController,
                                                           ITelrozoGradingPoint startPointViewModel,
                                                           TelrozoDrawingToolKind newDrawingToolKind)
        {
            drawingToolsController.CurrentActiveDrawingToolKind = newDrawingToolKind;
            var newDimensionDrawingToolBase = drawingToolsController.SetDrawingTool(newDrawingToolKind) as NewDimensionDrawingToolBase;
            if (newDimensionDrawingToolBase == null)
            {
                return;
            }

            newDimensionDrawingToolBase.IsMultiAction = false;
            // The dimension starts at startPointViewModel, and the user completes it through the
            // controller's visual host.
            newDimensionDrawingToolBase.StartAction(drawingToolsController.MouseButtonActionTelrozoSingleShapeVisualHost, startPointViewModel);
        }


        /// <summary>
        /// Applies symmetry removal to every selected free mark and shape line point of the shape.
        /// </summary>
        internal static void RemoveSymmetryOfSelectedGradingPointsInSingleShape(
            TelrozoSingleShapeViewModel telrozoSingleShapeViewModel)
        {
            var gradingPointsToAct = GetSelectedGradingPointsOfSingleShape(telrozoSingleShapeViewModel);
            RemoveSymmetryOfGradingPoints(gradingPointsToAct);
        }

        /// <summary>
        /// The returned sequence is deferred, so the selection is read when a caller enumerates it.
        /// In the remove handlers this happens inside their transaction.
        /// </summary>
        internal static IEnumerable<ITelrozoGradingPoint> GetSelectedGradingPointsOfSingleShape(
            TelrozoSingleShapeViewModel telrozoSingleShapeViewModel)
        {
            // Selected free marks come first, then shape line points. Both are read through
            // ITelrozoGradingPoint so that the symmetry and join handlers can treat them alike.
            return telrozoSingleShapeViewModel.SelectedFreeShapeMarkViewModels.Cast<ITelrozoGradingPoint>().Concat(
                telrozoSingleShapeViewModel.SelectedShapeLinePointViewModels.Cast<ITelrozoGradingPoint>());
        }

        /// <summary>
        /// One transaction covers all points. For each point, every mirroring of its table grading
        /// point entry is removed. An empty sequence still opens and closes the transaction.
        /// </summary>
        internal static void RemoveSymmetryOfGradingPoints(
            IEnumerable<ITelrozoGradingPoint> gradingPointsToAct)
        {
            var shaping = DependencyInjectionFactory.GetInstance<IShaping>();

            using (new TransactionUnit(TransactionId.RemoveNthSymmetryFromGradingPoints, true))
            {
                gradingPointsToAct.ForEach(c => shaping.GradingPointBusiness.RemoveAllGradingPointMirrorings(c.TableItemGradingPointViewModel));
            }
        }


        /// <summary>
        /// Applies join removal to every selected free mark and shape line point of the shape.
        /// </summary>
        internal static void RemoveJoinOfSelectedGradingPointsInSingleShape(
            TelrozoSingleShapeViewModel telrozoSingleShapeViewModel)
        {
            var gradingPointsToAct = GetSelectedGradingPointsOfSingleShape(telrozoSingleShapeViewModel);
            RemoveJoinOfGradingPoints(gradingPointsToAct);
        }

        /// <summary>
        /// Works like RemoveSymmetryOfGradingPoints, but clears each point's grading position
        /// dependencies, under its own transaction id.
        /// </summary>
        internal static void RemoveJoinOfGradingPoints(IEnumerable<ITelrozoGradingPoint> gradingPointsToAct)
        {
            var shaping = DependencyInjectionFactory.GetInstance<IShaping>();

            using (new TransactionUnit(TransactionId.RemoveGradingPositionDependencies, true))
            {
                // Dependencies are removed point by point, all within the single transaction
                // opened above.
                gradingPointsToAct.ForEach(c => shaping.GradingPointBusiness.RemoveAllGradingPositionDependencies(c.TableItemGradingPointViewModel));
            }
        }
    }
}
