/*
 * Keeps shape marks and shape lines in step with their mirrored counterparts and with the matching
 * items in the other single-shape view models, measures distances between grading points, and
 * moves grading points together with their mirrors. The mirror lookups turn a grading point that
 * has a mirroring dependency into its counterpart over the vertical origin axis, then resolve that
 * point back to the mark or line positioned on it. The copy and move methods build on these
 * lookups. MoveGradingPoints and CopyShapeLineDataToMirrorredSideOrToAllSizes first store their
 * working shape in aud and pass it to every helper call that follows. Items in different shapes
 * are matched by the inner Key value of their keys.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Shapes;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
namespace A
{
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// The mirrored mark is resolved once, from the source shape, and reused for every other
        /// shape; copies match marks by the inner Key value, so a shape without that key is
        /// silently skipped.
        /// </summary>
        public void CopyShapeMarkDataToMirrorredSideOrToAllSizes(Lanvemex.Components.Business.CopyShapeMarkDataKind copyKind,
                                                                 Lanvemex.Components.ViewModelFactory.ITableItemShapeMarkViewModel
                                                                     sourceShapeMark)
        {
            // Null when the source mark's grading point has no mirroring dependency or its mirror
            // resolves to a line, which turns every mirror copy below into a no-op.
            var mirroredShapeMark =
                GetMirroredOverOriginShapeMarkVm(sourceShapeMark);
            var sourceShapeVm = sourceShapeMark.SingleShapeViewModel;
            // Both of these kinds copy the source into the mirrored mark of the same shape. The
            // AllSizesAndInAllSizesToMirrored kind is not listed, so with it the mirrored mark
            // keeps its own data and that data is what gets spread in the loop below.
            if (copyKind == Lanvemex.Components.Business.CopyShapeMarkDataKind.CopyShapeMarkPointAttributesToMirroredShapeMarkPoint
                || copyKind == Lanvemex.Components.Business.CopyShapeMarkDataKind.CopyShapeMarkPointAttributesToAllSizes)
            {
                if (mirroredShapeMark != null)
                {
                    sourceShapeMark.DataItem.CopyTo(mirroredShapeMark.DataItem, false);
                }
            }
            // Only these two kinds reach the other shapes of the same fabric piece.
            if (copyKind == Lanvemex.Components.Business.CopyShapeMarkDataKind.CopyShapeMarkPointAttributesToAllSizes
                || copyKind == Lanvemex.Components.Business.CopyShapeMarkDataKind.CopyShapeMarkPointAttributesToAllSizesAndInAllSizesToMirroredShapeMarkPoint)
            {
                foreach (var otherShapeElementVm in
                    sourceShapeVm.FabricPieceViewModel.GetSingleShapeViewModels())
                {
                    // Reference comparison, so the source shape is not copied onto itself.
                    if (otherShapeElementVm != sourceShapeVm)
                    {
                        // Same mark in the other shape, found by the inner key value;
                        // FirstOrDefault yields null when that shape has no such mark.
                        var otherSourceShapeMark =
                            otherShapeElementVm.TableShapeMarkViewModel
                                               .Items
                                               .FirstOrDefault(i => i.Key.Key == sourceShapeMark.Key.Key);
                        if (otherSourceShapeMark != null)
                        {
                            sourceShapeMark.DataItem.CopyTo(otherSourceShapeMark.DataItem, false);
                        }
                        // The mirrored mark of the source shape, not the source mark, is copied to
                        // the mirrored mark of each other shape.
                        if (copyKind == Lanvemex.Components.Business.CopyShapeMarkDataKind.CopyShapeMarkPointAttributesToAllSizesAndInAllSizesToMirroredShapeMarkPoint
                            && mirroredShapeMark != null)
                        {
                            var otherMirroredShapeMark =
                                otherShapeElementVm.TableShapeMarkViewModel
                                                   .Items
                                                   .FirstOrDefault(i => i.Key.Key == mirroredShapeMark.Key.Key);
                            if (otherMirroredShapeMark != null)
                            {
                                mirroredShapeMark.DataItem.CopyTo(otherMirroredShapeMark.DataItem, false);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Thin public entry point that passes its arguments unchanged to CalculateDistanceInCm.
        /// </summary>
        public double GetDistanceInCm(Lanvemex.Components.ViewModelFactory.ISingleShapeViewModel singleShapeVm,
                                      Lanvemex.Components.ViewModelFactory.ITableItemGradingPointViewModel startGradingPoint,
                                      Lanvemex.Components.ViewModelFactory.ITableItemGradingPointViewModel endGradingPoint,
                                      bool
                                          horizontal)
        {
            return this.CalculateDistanceInCm(singleShapeVm, startGradingPoint, endGradingPoint, horizontal);
        }
        /// <summary>
        /// Measures a shape line from the grading point of the line before it to the line's own
        /// grading point, along the axis chosen by horizontal.
        /// </summary>
        public double GetWidthOrHeightOfShapeLineInCm(Lanvemex.Components.ViewModelFactory.ITableItemShapeLineViewModel
                                                          shapeLineVm,
                                                      bool
                                                          horizontal)
        {
            var shapeVm = shapeLineVm.SingleShapeViewModel;
            // The line's own grading point is the end of the measured span.
            var endGp = shapeLineVm.TableItemGradingPointViewModel;
            var sLine =
                shapeLineVm.ShapeElementViewModel.ShapeElement;
            // The predecessor is looked up in the shape's line table for this element and key.
            var startRefShapeLine =
                aua.GetPreviousLine(shapeVm.TableShapeLineViewModel.DataTable,
                                       sLine,
                                       shapeLineVm.Key,
                                       false);
            // An empty key means there is no previous line, so the width or height is reported as
            // 0 rather than measured.
            if (startRefShapeLine.Key == Key16.Empty.Key)
            {
                return 0;
            }
            // The table entry for the previous line is turned into its view model to reach the
            // grading point where the span starts.
            var tillRefShapeLine =
                shapeVm.TableShapeLineViewModel.DataTable[startRefShapeLine];
            var startGp =
                shapeVm.GetShapeLineItemViewModel(tillRefShapeLine)
                       .TableItemGradingPointViewModel;

            return this.CalculateDistanceInCm(shapeVm, startGp, endGp, horizontal);
        }
        /// <summary>
        /// True exactly when GetMirroredOverOriginShapeLine finds a counterpart, with the same
        /// restrictions: base elements only, sub-lines judged by their main line.
        /// </summary>
        public bool IsShapeLineMirroredOverOrigin(
            Lanvemex.Components.ViewModelFactory.ITableItemShapeLineViewModel masterShapeLine)
        {
            return GetMirroredOverOriginShapeLine(masterShapeLine) != null;
        }
        /// <summary>
        /// Resolves a mark to the mark standing on the mirror image of its grading point, or null
        /// at any step that fails.
        /// </summary>
        public Lanvemex.Components.ViewModelFactory.ITableItemShapeMarkViewModel GetMirroredOverOriginShapeMarkVm(
            Lanvemex.Components.ViewModelFactory.ITableItemShapeMarkViewModel shapeMark)
        {
            if (shapeMark == null)
                return null;
            var startGradingPointVm = shapeMark.TableItemGradingPointViewModel;
            // Only grading points that carry a mirroring dependency can have a mirror partner.
            if (!startGradingPointVm.HasMirroringDependency)
                return null;
            var endGradingPointVm =
                aub.GradingPointBusiness.GetMirroredOnVerticalOriginAxisGradingPoint(startGradingPointVm);
            // The mirrored point is resolved against the mark's own size item, so the result lies
            // in the same shape as the input.
            var shapeMirroredOverOriginVm =
                aub.GradingPointBusiness
                   .GetRefPositionInfoBaseVm(endGradingPointVm,
                                         shapeMark.SingleShapeViewModel.ShapeSizeItemViewModel);
            // A point can carry either a mark or a line; if the mirrored point carries a line,
            // there is no mirrored mark.
            if (shapeMirroredOverOriginVm == null ||
                shapeMirroredOverOriginVm.IsShapeLine)
            {
                return null;
            }
            return (Lanvemex.Components.ViewModelFactory.ITableItemShapeMarkViewModel)shapeMirroredOverOriginVm;
        }
        /// <summary>
        /// True exactly when GetMirroredOverOriginShapeMarkVm finds a counterpart.
        /// </summary>
        public bool IsShapeMarkMirroredOverOrigin(Lanvemex.Components.ViewModelFactory.ITableItemShapeMarkViewModel shapeMark)
        {
            return GetMirroredOverOriginShapeMarkVm(shapeMark) != null;
        }
        /// <summary>
        /// Finds the line whose end point mirrors this line's end point and, when both lines have a
        /// predecessor, also requires the predecessor points to mirror each other. In other words,
        /// the whole segment must be mirrored, not just its end.
        /// </summary>
        public Lanvemex.Components.ViewModelFactory.ITableItemShapeLineViewModel GetMirroredOverOriginShapeLine(
            Lanvemex.Components.ViewModelFactory.ITableItemShapeLineViewModel masterShapeLine)
        {
            // Only lines of base shape elements take part in mirroring.
            if (masterShapeLine == null ||
                masterShapeLine.ShapeElementViewModel
                               .ShapeElementType != Lanvemex.Components.Data.PatternData.Shape.ShapeElementType.Base)
            {
                return null;
            }
            // A sub-line is judged by its main line; the conditional access on the next line
            // guards against GetMainLine returning null.
            if (masterShapeLine.IsSubLine)
            {
                masterShapeLine = masterShapeLine.GetMainLine();
            }
            var gradingPointVm = masterShapeLine?.TableItemGradingPointViewModel;
            if (gradingPointVm == null || !gradingPointVm.HasMirroringDependency)
            {
                return null;
            }
            // Counterpart of the end point over the vertical origin axis.
            var endGpVm =
                aub.GradingPointBusiness.GetMirroredOnVerticalOriginAxisGradingPoint(gradingPointVm);
            if (endGpVm == null)
            {
                return null;
            }
            var masterSLine =
                masterShapeLine.ShapeElementViewModel
                               .ShapeElement;
            var tableRefShapeLine =
                masterShapeLine.SingleShapeViewModel
                               .TableShapeLineViewModel
                               .DataTable;
            // Predecessor of the master line, found with the master key.
            var masterSLineTillRefShapeLine =
                aua.GetPreviousLine(tableRefShapeLine,
                                       masterSLine,
                                       masterShapeLine.Key,
                                       false);
            // The mirrored point must carry a line; a mark there, or nothing at all, means no
            // mirrored line.
            var shapeRefPositionInfoVm =
                aub.GradingPointBusiness
                   .GetRefPositionInfoBaseVm(endGpVm,
                                         masterShapeLine.SingleShapeViewModel.ShapeSizeItemViewModel);
            if (shapeRefPositionInfoVm == null || shapeRefPositionInfoVm.IsShapeMark)
            {
                return null;
            }
            var refShapeLineVm = (Lanvemex.Components.ViewModelFactory.ITableItemShapeLineViewModel)shapeRefPositionInfoVm;
            // Predecessor of the candidate, found with the same element but the candidate's key.
            var mirroredSLine =
                aua.GetPreviousLine(tableRefShapeLine,
                                       masterSLine,
                                       refShapeLineVm.Key,
                                       false);
            // When either line has no predecessor there is no start point to compare, so the
            // candidate is accepted on its end point alone.
            if (mirroredSLine.Key == Key16.Empty.Key
                || masterSLineTillRefShapeLine.Key == Key16.Empty.Key)
            {
                return refShapeLineVm;
            }
            // Start point of the candidate's segment.
            var masterSLineTillGpOfMirroredSLineRefShapeLine =
                tableRefShapeLine[mirroredSLine];
            var underSideRefShapeLineVm =
                masterShapeLine.SingleShapeViewModel
                               .GetShapeLineItemViewModel(masterSLineTillGpOfMirroredSLineRefShapeLine);
            // Start point of the master's segment.
            var masterSLineTillRefShapeLineGpVm =
                masterShapeLine.SingleShapeViewModel
                               .GetShapeLineItemViewModel(tableRefShapeLine[masterSLineTillRefShapeLine])
                               .TableItemGradingPointViewModel;
            var masterSLineTillGpOfMirroredSLineRefShapeLineGpVm =
                underSideRefShapeLineVm.TableItemGradingPointViewModel;
            // The start-point check is made only when both start points exist; otherwise the
            // candidate is accepted.
            if (masterSLineTillRefShapeLineGpVm != null &&
                masterSLineTillGpOfMirroredSLineRefShapeLineGpVm != null)
            {
                var mirroredGpVm =
                    aub.GradingPointBusiness.GetMirroredOnVerticalOriginAxisGradingPoint(masterSLineTillGpOfMirroredSLineRefShapeLineGpVm);
                // Example: master segment A→B with B mirrored to B', candidate segment Q→B'. It is
                // accepted only if Q has a mirroring dependency and Q mirrors to A.
                if (!masterSLineTillGpOfMirroredSLineRefShapeLineGpVm.HasMirroringDependency
                    || masterSLineTillRefShapeLineGpVm != mirroredGpVm)
                {
                    return null;
                }
            }
            return refShapeLineVm;
        }
        /// <summary>
        /// Moves grading points by separate X and Y deltas in cm, then mirrors the move onto their
        /// counterparts: X flips sign, Y keeps it. Unless ignoreUpdate is set, the shape lines are
        /// refreshed afterwards. With moveInsideGroup set, grouped points are moved on their own
        /// and their groups are ungrouped at the end.
        /// </summary>
        public void MoveGradingPoints(Lanvemex.Components.ViewModelFactory.ISingleShapeViewModel singleShapeVm,
                                      System.Collections.Generic.IList
                                          <Lanvemex.Components.ViewModelFactory.ITableItemGradingPointViewModel> gradingPoints,
                                      double deltaInCmX, double deltaInCmY,
                                      Lanvemex.Components.ViewModelFactory.ITableItemGradingPointViewModel
                                          gpDepenendGpToIgnore = null,
                                      bool ignoreUpdate = false,
                                      bool moveInsideGroup = false)
        {
            // An empty list returns before aud is set and before any update runs.
            if (!gradingPoints.Any())
                return;
            // Every helper call below is passed aud, so this assignment must come first.
            aud = singleShapeVm;
            var movedGpsToMoveX = new List<Lanvemex.Components.ViewModelFactory.ITableItemGradingPointViewModel>();
            var movedGpsToMoveY = new List<Lanvemex.Components.ViewModelFactory.ITableItemGradingPointViewModel>();
            // A point joins an axis list only when that axis delta is not almost zero, so a pure
            // horizontal move leaves the Y list empty.
            foreach (var movedGp in gradingPoints)
            {
                if (!Lanvemex.GeometricalOperationsHelper.AreAlmostEqual(deltaInCmX, 0.0))
                    movedGpsToMoveX.Add(movedGp);
                if (!Lanvemex.GeometricalOperationsHelper.AreAlmostEqual(deltaInCmY, 0.0))
                    movedGpsToMoveY.Add(movedGp);
            }
            if (moveInsideGroup)
            {
                var groupMovedGpsToMoveX = new List<Lanvemex.Components.ViewModelFactory.ITableItemGradingPointViewModel>();
                var groupMovedGpsToMoveY = new List<Lanvemex.Components.ViewModelFactory.ITableItemGradingPointViewModel>();
                // Grouped points are taken out of the normal lists and moved directly, per axis,
                // by the two calls after this loop. They skip the dependent-point expansion and
                // the mirroring that follow.
                foreach (var movedGp in gradingPoints)
                {
                    if (movedGp.IsGrouped)
                    {
                        if (!Lanvemex.GeometricalOperationsHelper.AreAlmostEqual(deltaInCmX, 0.0))
                        {
                            groupMovedGpsToMoveX.Add(movedGp);
                            movedGpsToMoveX.Remove(movedGp);
                        }
                        if (!Lanvemex.GeometricalOperationsHelper.AreAlmostEqual(deltaInCmY, 0.0))
                        {
                            groupMovedGpsToMoveY.Add(movedGp);
                            movedGpsToMoveY.Remove(movedGp);
                        }
                    }
                }
                ((Lanvemex.Components.Business.ISingleShapeBusiness)(object)this).MoveGradingPointsBy(aud, groupMovedGpsToMoveX, deltaInCmX, 0.0, false);
                ((Lanvemex.Components.Business.ISingleShapeBusiness)(object)this).MoveGradingPointsBy(aud, groupMovedGpsToMoveY, 0.0, deltaInCmY, false);
            }
            if (movedGpsToMoveX.Any()
                || movedGpsToMoveY.Any())
            {
                // The ignore list always holds one entry, the optional gpDepenendGpToIgnore, which
                // is null when the caller omits it.
                var gpsDependentGpsToIgnore = new List<Lanvemex.Components.ViewModelFactory.ITableItemGradingPointViewModel>();
                gpsDependentGpsToIgnore.Add(gpDepenendGpToIgnore);
                // The same lists are handed to AddDependentGradingPoints before the move, so
                // whatever it puts in them moves by the same delta.
                this.AddDependentGradingPoints(aud, movedGpsToMoveX, true, gpsDependentGpsToIgnore,
                       false, null);
                this.AddDependentGradingPoints(aud, movedGpsToMoveY, true, gpsDependentGpsToIgnore,
                       false, null);
                ((Lanvemex.Components.Business.ISingleShapeBusiness)(object)this).MoveGradingPointsBy(aud, movedGpsToMoveX, deltaInCmX, 0.0, false);
                ((Lanvemex.Components.Business.ISingleShapeBusiness)(object)this).MoveGradingPointsBy(aud, movedGpsToMoveY, 0.0, deltaInCmY, false);
                // Union of both axis lists without duplicates, used for the final zero-delta call.
                var gpsToCheck =
                    movedGpsToMoveX.ToList();
                foreach (var gpCheck in movedGpsToMoveY)
                {
                    if (!gpsToCheck.Contains(gpCheck))
                        gpsToCheck.Add(gpCheck);
                }
                // Mirror partners of the points moved in X. The name notwithstanding, this list
                // receives the mirrored X move.
                var startGpsToIgnoreMirroring =
                    new List<Lanvemex.Components.ViewModelFactory.ITableItemGradingPointViewModel>();
                foreach (var gpCheck in movedGpsToMoveX)
                {
                    var mirroredGp = aub.GradingPointBusiness.GetMirroredOnVerticalOriginAxisGradingPoint(gpCheck);
                    if (mirroredGp != null && !startGpsToIgnoreMirroring.Contains(mirroredGp))
                        startGpsToIgnoreMirroring.Add(mirroredGp);
                }
                // Mirror partners of the points moved in Y; this list receives the Y move.
                var endGpsToIgnoreMirroring =
                    new List<Lanvemex.Components.ViewModelFactory.ITableItemGradingPointViewModel>();
                foreach (var gpCheck in movedGpsToMoveY)
                {
                    var mirroredGp = aub.GradingPointBusiness.GetMirroredOnVerticalOriginAxisGradingPoint(gpCheck);
                    if (mirroredGp != null && !endGpsToIgnoreMirroring.Contains(mirroredGp))
                        endGpsToIgnoreMirroring.Add(mirroredGp);
                }
                // Dependents are added to the mirror list before filtering, so the filter below
                // also drops dependents that already moved in X.
                this.AddDependentGradingPoints(aud, startGpsToIgnoreMirroring, true, gpsDependentGpsToIgnore,
                       false, null);
                // A point that was itself moved in X is not moved again as someone's mirror;
                // otherwise a pair selected together would cancel out.
                foreach (var gpCheck in movedGpsToMoveX)
                {
                    if (startGpsToIgnoreMirroring.Contains(gpCheck))
                        startGpsToIgnoreMirroring.Remove(gpCheck);
                }
                this.AddDependentGradingPoints(aud, endGpsToIgnoreMirroring, true,
                       gpsDependentGpsToIgnore, false, null);
                // After this filter the mirror lists are moved: X partners by -deltaInCmX, Y
                // partners by +deltaInCmY. For deltas (2, 1) a moved point shifts by (2, 1) and
                // its partner by (-2, 1). Last comes a zero-delta MoveGradingPointsBy call over
                // all points moved in either axis.
                foreach (var gpCheck in movedGpsToMoveY)
                {
                    if (endGpsToIgnoreMirroring.Contains(gpCheck))
                        endGpsToIgnoreMirroring.Remove(gpCheck);
                }
                ((Lanvemex.Components.Business.ISingleShapeBusiness)(object)this).MoveGradingPointsBy(aud, startGpsToIgnoreMirroring,
                       -deltaInCmX, 0.0, false);
                ((Lanvemex.Components.Business.ISingleShapeBusiness)(object)this).MoveGradingPointsBy(aud, endGpsToIgnoreMirroring, 0.0,
                       deltaInCmY,
                       false);
                ((Lanvemex.Components.Business.ISingleShapeBusiness)(object)this).MoveGradingPointsBy(aud, gpsToCheck, 0.0, 0.0, false);
            }
            // Callers that batch several moves can pass ignoreUpdate and refresh the shape lines
            // once themselves.
            if (ignoreUpdate == false)
            {
                // Every single-shape view model of the fabric piece is refreshed, not only aud.
                foreach (var shapeVm in
                    aud.FabricPieceViewModel.GetSingleShapeViewModels())
                {
                    ((Lanvemex.Components.Business.ISingleShapeBusiness)(object)this).UpdateShapeLine(shapeVm, true, true,
                           true,
                           null);
                }
            }
            // Ungrouping runs after the moves and the update, so the grouped points have already
            // moved when their groups are dissolved.
            if (moveInsideGroup)
            {
                if (gradingPoints.Any(i => i.IsGrouped))
                {
                    var groupsProcessed =
                        new List<Lanvemex.Components.ViewModelFactory.ITableItemGradingPointGroupingViewModel>();
                    foreach (var movedGp in gradingPoints)
                    {
                        if (movedGp.IsGrouped)
                        {
                            // A group shared by several of the moved points is ungrouped only
                            // once.
                            if (!groupsProcessed.Contains(movedGp.GradingPointGroupingViewModel))
                            {
                                // The grouping business is cast to its concrete type to reach
                                // UnGroupTargetpointLines; a different implementation would throw
                                // InvalidCastException.
                                groupsProcessed.Add(movedGp.GradingPointGroupingViewModel);
                                ((global::ViewModelFactory.Business.GradingPointGroupingBusiness)aub.GradingPointGroupingBusiness).UnGroupTargetpointLines(movedGp.GradingPointGroupingViewModel, true);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Copies attributes, marker points or point geometry of a shape line to its mirrored line
        /// and/or to the line with the same key in each shape of the fabric piece, as chosen by
        /// copyKind.
        /// </summary>
        public void CopyShapeLineDataToMirrorredSideOrToAllSizes(
            Lanvemex.Components.Business.CopyShapeLineDataKind copyKind,
            Lanvemex.Components.ViewModelFactory.ITableItemShapeLineViewModel
                sourceShapeLine)
        {
            // aud is taken from the line as passed, before a sub-line is replaced by its main
            // line.
            aud =
                sourceShapeLine.SingleShapeViewModel;
            if (sourceShapeLine.IsSubLine)
            {
                sourceShapeLine = sourceShapeLine.GetMainLine();
            }
            // A sub-line whose main line is null ends the operation with
            // InvalidOperationException.
            if (sourceShapeLine == null)
            {
                throw new System.InvalidOperationException(HUJ.J(75797));
            }
            // The mirror partner here comes from the line's stored mirrored key, not from
            // grading-point mirroring as in GetMirroredOverOriginShapeLine.
            var mirroredKey =
                sourceShapeLine.ShapeLineMirroredKey;
            Lanvemex.Components.ViewModelFactory.ITableItemShapeLineViewModel mirroredShapeLine = null;
            // An empty mirrored key leaves mirroredShapeLine null, and every mirror step below
            // then skips.
            if (mirroredKey.Key != Key16.Empty.Key)
            {
                mirroredShapeLine =
                    aud.TableShapeLineViewModel
                       .Items
                       .FirstOrDefault(i =>
                                       i.Key.Key == mirroredKey.Key);
            }
            // Attribute copy to the mirrored line within the current shape.
            if (copyKind == Lanvemex.Components.Business.CopyShapeLineDataKind.CopyShapeLineAttributesToMirroredLine
                || copyKind == Lanvemex.Components.Business.CopyShapeLineDataKind.CopyShapeLineAttributesToAllSizes)
            {
                if (mirroredShapeLine != null)
                {
                    this.CopyRefShapeLineData(sourceShapeLine,
                           mirroredShapeLine);
                }
            }
            // Marker copy to the mirrored line within the current shape, also done for the
            // AllSizesAndInAllSizesToMirroredLine kind.
            if (copyKind == Lanvemex.Components.Business.CopyShapeLineDataKind.CopyShapeMarkLinePointsToMirroredShapeLine
                || copyKind == Lanvemex.Components.Business.CopyShapeLineDataKind.CopyShapeLineAttributesToAllSizesAndInAllSizesToMirroredLine)
            {
                if (mirroredShapeLine != null)
                {
                    // ToList enumerates the whole result before Any checks it; the marks of aud
                    // are refreshed only if at least one item came back.
                    if (this.CopyMarkers(sourceShapeLine,
                               mirroredShapeLine)
                            .ToList()
                            .Any())
                    {
                        ((Lanvemex.Components.Business.ISingleShapeBusiness)(object)this).UpdateGradingPointMarks(aud);
                    }
                }
            }
            // Every kind listed here walks all shape data items. Only
            // CopyShapeMarkLinePointsToMirroredShapeLine applies no per-item copy, because none of
            // the per-kind branches below lists it; its items are only refreshed.
            if (copyKind == Lanvemex.Components.Business.CopyShapeLineDataKind.CopyShapeLineAttributesToMirroredLine
                || copyKind == Lanvemex.Components.Business.CopyShapeLineDataKind.CopyShapeMarkLinePointsToMirroredShapeLine
                || copyKind == Lanvemex.Components.Business.CopyShapeLineDataKind.CopyShapeMarkLinePointsToAllSizes
                || copyKind == Lanvemex.Components.Business.CopyShapeLineDataKind.CopyShapeLineAttributesToAllSizes
                || copyKind == Lanvemex.Components.Business.CopyShapeLineDataKind.CopyShapeLineAttributesToAllSizesAndInAllSizesToMirroredLine
                || copyKind == Lanvemex.Components.Business.CopyShapeLineDataKind.CopyShapeLineGeometryToAllSizes)
            {
                foreach (var shapeVm in
                    aud.ShapeDataViewModel
                       .Items)
                {
                    // Picks the single shape of this item that belongs to aud's fabric piece;
                    // First throws InvalidOperationException if there is none.
                    var sizeShapeVm =
                        shapeVm.SingleShapeCollection
                               .First(i => i.FabricPieceKey.Equals(aud.FabricPieceKey));
                    {
                        foreach (var element in
                            sizeShapeVm.ShapeElementViewModelCollection)
                        {
                            // Works per element that references the source key, so a line shared
                            // by two elements is copied twice.
                            if (element.ShapeLineKeys.Contains(sourceShapeLine.Key))
                            {
                                // Counterpart lines in this shape, matched by the inner key value.
                                var sourceShapeLineVm =
                                    sizeShapeVm.TableShapeLineViewModel.Items
                                               .FirstOrDefault(i => i.Key.Key == sourceShapeLine.Key.Key);
                                var mirroredShapeLineVm =
                                    mirroredShapeLine == null
                                        ? null
                                        : sizeShapeVm.TableShapeLineViewModel.Items
                                                     .FirstOrDefault(
                                                                     i =>
                                                                         i.Key.Key == mirroredShapeLine.Key.Key);
                                // With this kind the attribute copy also reaches the same-key
                                // lines of every shape, pairing source to source and mirror to
                                // mirror.
                                if (copyKind == Lanvemex.Components.Business.CopyShapeLineDataKind.CopyShapeLineAttributesToMirroredLine)
                                {
                                    this.CopyRefShapeLineData(sourceShapeLine,
                                           sourceShapeLineVm);
                                    if (mirroredShapeLineVm != null)
                                    {
                                        this.CopyRefShapeLineData(mirroredShapeLine,
                                               mirroredShapeLineVm);
                                    }
                                }
                                // Source attributes go to every shape. Only the
                                // AllSizesAndInAllSizesToMirroredLine kind also copies the
                                // mirrored line's own attributes to its counterparts.
                                if (copyKind == Lanvemex.Components.Business.CopyShapeLineDataKind.CopyShapeLineAttributesToAllSizes
                                    || copyKind == Lanvemex.Components.Business.CopyShapeLineDataKind.CopyShapeLineAttributesToAllSizesAndInAllSizesToMirroredLine)
                                {
                                    this.CopyRefShapeLineData(sourceShapeLine,
                                           sourceShapeLineVm);
                                    if (copyKind == Lanvemex.Components.Business.CopyShapeLineDataKind.CopyShapeLineAttributesToAllSizesAndInAllSizesToMirroredLine
                                        && mirroredShapeLineVm != null)
                                    {
                                        this.CopyRefShapeLineData(mirroredShapeLine,
                                               mirroredShapeLineVm);
                                    }
                                }
                                // Markers of the source line go to each shape's matching line.
                                // Only the AllSizes kind also copies the mirrored line's markers.
                                if (copyKind == Lanvemex.Components.Business.CopyShapeLineDataKind.CopyShapeMarkLinePointsToMirroredShapeLine
                                    || copyKind ==
                                    Lanvemex.Components.Business.CopyShapeLineDataKind.CopyShapeMarkLinePointsToAllSizes)
                                {
                                    var sourceShapeLineEffectedStartMarks =
                                        this.CopyMarkers(sourceShapeLine,
                                               sourceShapeLineVm);
                                    if (copyKind ==
                                        Lanvemex.Components.Business.CopyShapeLineDataKind.CopyShapeMarkLinePointsToAllSizes
                                        && mirroredShapeLineVm != null)
                                    {
                                        var mirroredShapeLineEffectedStartMarks =
                                            this.CopyMarkers(mirroredShapeLine,
                                                   mirroredShapeLineVm);
                                    }
                                }
                                // Geometry copy moves the grading-point properties; the target
                                // shape is passed for the receiving grading point. The mirrored
                                // line is included whenever it exists.
                                if (copyKind ==
                                    Lanvemex.Components.Business.CopyShapeLineDataKind.CopyShapeLineGeometryToAllSizes)
                                {
                                    this.CopyPointPropertiesTo(sourceShapeLine.TableItemGradingPointViewModel,
                                            sourceShapeLineVm.TableItemGradingPointViewModel, sourceShapeLineVm.SingleShapeViewModel);
                                    if (mirroredShapeLineVm != null)
                                    {
                                        this.CopyPointPropertiesTo(mirroredShapeLine.TableItemGradingPointViewModel,
                                                mirroredShapeLineVm.TableItemGradingPointViewModel, mirroredShapeLineVm.SingleShapeViewModel);
                                    }
                                }
                            }
                        }
                        // Every kind except CopyShapeMarkLinePointsToAllSizes refreshes this
                        // shape's lines after its elements are handled.
                        if (copyKind == Lanvemex.Components.Business.CopyShapeLineDataKind.CopyShapeLineAttributesToMirroredLine
                            || copyKind == Lanvemex.Components.Business.CopyShapeLineDataKind.CopyShapeMarkLinePointsToMirroredShapeLine
                            || copyKind == Lanvemex.Components.Business.CopyShapeLineDataKind.CopyShapeLineAttributesToAllSizes
                            || copyKind == Lanvemex.Components.Business.CopyShapeLineDataKind.CopyShapeLineAttributesToAllSizesAndInAllSizesToMirroredLine
                            || copyKind ==
                            Lanvemex.Components.Business.CopyShapeLineDataKind.CopyShapeLineGeometryToAllSizes)
                        {
                            // The start grading point passed on is the source line's own, from the
                            // original shape, not the one in sizeShapeVm.
                            var startGradingPointOfShapeLine =
                                sourceShapeLine.TableItemGradingPointViewModel;
                            ((Lanvemex.Components.Business.ISingleShapeBusiness)(object)this).UpdateShapeLine(sizeShapeVm, false, true,
                                   true,
                                   startGradingPointOfShapeLine);
                        }
                    }
                }
            }
        }
    }
}
