/*
 * Manages groups of grading points on one fabric piece: it checks whether points may form or join
 * a group, then creates, extends, shrinks or dissolves a group by rewriting its GradingPointKeys
 * array, and it moves or scales whole groups. After a membership change, UnGroupTargetpointLines
 * stores for each member its GroupPositionInPercentage inside the members' bounding rectangle, and
 * ScaleGradingPoints later reads those percentages to spread a grasper drag across the members.
 * GetGradingPointGroupGrasperPositions decides which handles a group offers, from fixed positions,
 * marker references and dimensionings, and it also feeds the grouping checks. After data changes,
 * marks are refreshed through SingleShapeBusiness.UpdateGradingPointMarks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace ViewModelFactory.Business
{
    /// <summary>
    /// 操作分档点群组
    /// </summary>
    internal sealed class GradingPointGroupingBusiness : IGradingPointGroupingBusiness
    {
        /// <summary>
        /// Reached for two helpers only: SingleShapeBusiness moves grading points, adds dependent
        /// points and refreshes marks, and GradingPointBusiness answers queries about marker
        /// references, dependencies, referencing items and dimensionings.
        /// </summary>
        private readonly PatternBusiness _businesses;

        public GradingPointGroupingBusiness(PatternBusiness businesses)
        {
            _businesses = businesses;
        }

        /// <summary>
        /// Validates a brand-new group: no group is passed, so any point that already belongs to
        /// some group makes the answer false.
        /// </summary>
        public bool CanGradingPointsBeGrouped(IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToGroup)
        {
            return InternalCanGradingPointsBeGrouped(gradingPointViewModelsToGroup, null);
        }

        public bool CanGradingPointsBeGrouped(IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToGroup, 
            IEnumerable<IShapeElementViewModel> shapeElementViewModelsToGroup)
        {
            // The check runs on the explicit points plus the grading point of every shape line of
            // each given shape element, where the line has one. Contains keeps one entry per view
            // model, so a point passed directly and also found on a line counts once toward the
            // two-point minimum.
            var gpVms = gradingPointViewModelsToGroup.ToList();
            foreach (var shapeElementVm in shapeElementViewModelsToGroup)
            {
                var targetpointLineVms = shapeElementVm.TableItemShapeLineCollection;
                var gpVms2 = targetpointLineVms.Where(l => l.TableItemGradingPointViewModel != null)
                    .Select(l => l.TableItemGradingPointViewModel);

                foreach (var gpVm in gpVms2)
                {
                    if (!gpVms.Contains(gpVm))
                        gpVms.Add(gpVm);
                }
            }

            // The merged set is still validated as a new group, so points already grouped fail
            // here too.
            return InternalCanGradingPointsBeGrouped(gpVms, null);
        }

        public ITableItemGradingPointGroupingViewModel GroupGradingPoints(IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToGroup)
        {
            // The input is materialised once, and an empty input returns null before any data item
            // is created.
            var gradingPointViewModels = gradingPointViewModelsToGroup.ToList();
            if (!gradingPointViewModels.Any())
                return null;

            var firstGpVm = gradingPointViewModels.First();
            // The grouping table of the first point's grading data is used both to create and to
            // store the group. This method does not check that the points share a fabric piece;
            // that rule lives in InternalCanGradingPointsBeGrouped.
            var firstGpUserData = firstGpVm.ShapeDataViewModel.GradingDataViewModel.TableGradingPointGroupingViewModel;
            var groupUserData = firstGpUserData.CreateItem();
            // The new group element starts with no points before the references are set.
            groupUserData.GradingPointKeys = new Key16[0];

            var gpUdIds = new List<Key16>();
            // An origin point returns null inside this loop, and the loop runs before AddItem, so
            // a rejected set leaves the table without the new item.
            foreach (var gpVm in gradingPointViewModels)
            {
                if (gpVm.IsOrigin)
                    return null;

                gpUdIds.Add(gpVm.Key);
            }

            // Keys are stored in input order: points with keys 5, 9 and 2 give the array [5, 9,
            // 2].
            groupUserData.GradingPointKeys = gpUdIds.ToArray();

            var retVal = firstGpUserData.AddItem(groupUserData);

            // Once the item is stored, the group is read back through the first point. Its
            // members' percentage positions are then computed for every single shape, including
            // the step that aligns points by concrete dimensionings, because updateSizes is true.
            UnGroupTargetpointLines(firstGpVm.GradingPointGroupingViewModel, true);

            // Marks are refreshed for every single shape of the first point's fabric piece, not
            // only for the shape the user works in.
            var associatedShapeVms = firstGpVm.FabricPieceViewModel.GetSingleShapeViewModels();
            foreach (var shapeVm in associatedShapeVms)
                _businesses.SingleShapeBusiness.UpdateGradingPointMarks(shapeVm);

            // The returned group is the one reached through the first point, the same object whose
            // percentages were just computed.
            return firstGpVm.GradingPointGroupingViewModel;
        }

        public ITableItemGradingPointGroupingViewModel GroupGradingPoints(IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToGroup,
            IEnumerable<IShapeElementViewModel> shapeElementViewModelsToGroup)
        {
            // The merge works as in the matching CanGradingPointsBeGrouped overload. Origin points
            // found on shape lines are kept, so such a point makes the delegated call return null.
            var gpVms = gradingPointViewModelsToGroup.ToList();
            foreach(var shapeElementVm in shapeElementViewModelsToGroup)
            {
                var targetpointLineVms = shapeElementVm.TableItemShapeLineCollection;
                var gpVms2 = targetpointLineVms.Where(l => l.TableItemGradingPointViewModel != null).Select(l => l.TableItemGradingPointViewModel);
                
                foreach(var gpVm in gpVms2)
                {
                    if (!gpVms.Contains(gpVm))
                        gpVms.Add(gpVm);
                }
            }

            return GroupGradingPoints(gpVms);
        }

        public void UnGroupGradingPoints(IEnumerable<ITableItemGradingPointGroupingViewModel> gradingPointGroupingViewModelsToUnGroup)
        {
            // A null or empty input returns at once, without touching any table or mark.
            if (gradingPointGroupingViewModelsToUnGroup == null)
                return;

            var gpGroupVms = gradingPointGroupingViewModelsToUnGroup.ToList();
            if (!gpGroupVms.Any())
                return;

            // Shapes are gathered before the removal loop because they are reached through each
            // group's first member. A group with no members adds no shape but is still removed
            // below, and Contains keeps each shape once even when groups share a fabric piece.
            var shapesToUpdateMarkers = new List<ISingleShapeViewModel>();
            foreach (var gpGroupVm in gpGroupVms)
            {
                if (!gpGroupVm.GradingPointCollection.Any())
                    continue;

                foreach (var shapeVm in gpGroupVm.GradingPointCollection.First().FabricPieceViewModel.GetSingleShapeViewModels())
                {
                    if (!shapesToUpdateMarkers.Contains(shapeVm))
                        shapesToUpdateMarkers.Add(shapeVm);
                }
            }

            // Every group in the list is removed through the grouping table of the first group.
            var firstGpGroupUd = gpGroupVms.First().TableGradingPointGroupingViewModel;

            foreach(var gpGroupVm in gpGroupVms)
            {
                // Each group's key array is emptied before RemoveItem is called for it.
                gpGroupVm.DataItem.GradingPointKeys = new Key16[0];
                var result = firstGpGroupUd.RemoveItem(gpGroupVm);
            }

            // Marks are refreshed once for each distinct shape gathered above, after all groups
            // are gone.
            foreach (var shapeVm in shapesToUpdateMarkers)
                _businesses.SingleShapeBusiness.UpdateGradingPointMarks(shapeVm);
        }

        public bool MoveGradingPointGroupings(IEnumerable<ITableItemGradingPointGroupingViewModel> gradingPointGroupingViewModelsToMove, 
            ISingleShapeViewModel singleShapeVm, double deltaInCmX, double deltaInCmY)
        {
            // An empty list returns false. Groups without members add nothing, and if no point at
            // all was collected the method also returns false without calling MoveGradingPoints.
            if (!gradingPointGroupingViewModelsToMove.Any())
                return false;

            var gpVms = new List<ITableItemGradingPointViewModel>();
            foreach (var group in gradingPointGroupingViewModelsToMove.ToList())
            {
                gpVms.AddRange(GetGpVmsOfGroupWithPositionsSetForMove(deltaInCmX, deltaInCmY, group));
            }

            if (!gpVms.Any())
                return false;

            // One call moves the members of all listed groups together, so points from several
            // groups shift by the same deltaInCmX and deltaInCmY at once.
            _businesses.SingleShapeBusiness.MoveGradingPoints(singleShapeVm, gpVms,
                deltaInCmX, deltaInCmY, null, true, true);
            return true;
        }

        public bool MoveGradingPointGrouping(ITableItemGradingPointGroupingViewModel gradingPointGroupingViewModelToMove, 
            ISingleShapeViewModel singleShapeVm, Point offset)
        {
            if (gradingPointGroupingViewModelToMove == null)
                return false;

            // The X and Y of the offset serve as the two deltas in the same MoveGradingPoints call
            // used for several groups.
            var gpVms = GetGpVmsOfGroupWithPositionsSetForMove(offset.X, offset.Y, gradingPointGroupingViewModelToMove);
            if (gpVms == null || !gpVms.Any())
                return false;

            _businesses.SingleShapeBusiness.MoveGradingPoints(singleShapeVm, gpVms,
                offset.X, offset.Y, null, true, true);

            return true;
        }

        /// <summary>
        /// Returns a new list holding the group's current members, so callers get a list that is
        /// separate from the group's own collection.
        /// </summary>
        private static IList<ITableItemGradingPointViewModel> GetGpVmsOfGroupWithPositionsSetForMove(double xOffset,
            double yOffset, ITableItemGradingPointGroupingViewModel group)
        {
            var gpVms = new List<ITableItemGradingPointViewModel>();

            foreach(var gpVm in group.GradingPointCollection.ToList())
            {
                gpVms.Add(gpVm);
            }

            return gpVms;
        }

        /// <summary>
        /// Starts from All and clears flags. Left and right handles stand for the X axis, top and
        /// bottom handles for the Y axis, and corner handles for both, so blocking one axis also
        /// clears the four corners.
        /// </summary>
        public GradingPointGroupingGrasperPositions GetGradingPointGroupGrasperPositions(
            ISingleShapeViewModel singeShapeVm, ITableItemGradingPointGroupingViewModel group)
        {
            // A group without members offers no handle at all.
            if (!group.GradingPointCollection.Any())
                return GradingPointGroupingGrasperPositions.None;

            var retVal = GradingPointGroupingGrasperPositions.All;
            // The dimensioning table of the first member is used when checking every member.
            var tableDimensioning = group.GradingPointCollection.First().ShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel;

            var xBlockedByMarkers = false;
            var yBlockedByMarkers = false;
            var xBlockedByDimensionings = false;
            var yBlockedByDimensionings = false;

            ITableItemGradingPointViewModel gpVmWithFixedX = null;
            ITableItemGradingPointViewModel gpVmWithFixedY = null;

            foreach (var gpVm in group.GradingPointCollection.ToList())
            {
                // Fixed positions are read for the grading data's selected size, while the edge
                // test further down uses the size of singeShapeVm.
                var refPosition = gpVm.GetRefPositionInfoBaseVm(gpVm.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel);

                // The first member fixed in X across all sizes is remembered. A later fixed-X
                // member blocks X unless both it and the remembered member have a marker reference
                // whose info is significant. For example, two fixed-X members where one has no
                // marker reference set xBlockedByMarkers.
                if (refPosition.IsAbsolutePositionXFixedAllSizes)
                {
                    if (gpVmWithFixedX != null)
                    {
                        if (!(_businesses.GradingPointBusiness.HasMarkerReference(gpVm) &&
                              _businesses.GradingPointBusiness.HasMarkerReference(gpVmWithFixedX) &&
                              _businesses.GradingPointBusiness.CheckIfMarkerReferenceInfoIsSignificant(gpVm) &&
                              _businesses.GradingPointBusiness.CheckIfMarkerReferenceInfoIsSignificant(gpVmWithFixedX)))
                        {
                            xBlockedByMarkers = true;
                        }
                    }
                    else
                    {
                        gpVmWithFixedX = gpVm;
                    }
                }

                // The same rule applies on the Y axis, with a separately remembered member.
                if (refPosition.IsAbsolutePositionYFixedAllSizes)
                {
                    if (gpVmWithFixedY != null)
                    {
                        if (!(_businesses.GradingPointBusiness.HasMarkerReference(gpVm) &&
                              _businesses.GradingPointBusiness.HasMarkerReference(gpVmWithFixedY) &&
                              _businesses.GradingPointBusiness.CheckIfMarkerReferenceInfoIsSignificant(gpVm) &&
                              _businesses.GradingPointBusiness.CheckIfMarkerReferenceInfoIsSignificant(gpVmWithFixedY)))
                        {
                            yBlockedByMarkers = true;
                        }
                    }
                    else
                    {
                        gpVmWithFixedY = gpVm;
                    }
                }

                // A dimensioning item is kept when any of its concrete dimensionings starts or
                // ends at this member's key.
                var dimVmsWithRef = new List<ITableItemDimensioningViewModel>();
                foreach (var dimVm in tableDimensioning.Items)
                {
                    if (dimVm.ConcreteDimensioningCollection.Any(d => d.StartGradingPointKey.Key == gpVm.Key.Key ||
                                                            d.EndGradingPointKey.Key == gpVm.Key.Key))
                        dimVmsWithRef.Add(dimVm);
                }

                foreach (var m in dimVmsWithRef)
                {
                    var isHorizontal = m.IsHorizontal;

                    foreach (var cd in m.ConcreteDimensioningCollection)
                    {
                        if (cd.StartGradingPointKey.Key != gpVm.Key.Key &&
                            cd.EndGradingPointKey.Key != gpVm.Key.Key)
                            continue;

                        // Only a concrete dimensioning that touches this member counts, and its
                        // other end is taken. If that end sits in the same group, a horizontal
                        // dimensioning blocks X and any other dimensioning blocks Y.
                        var otherGpVm = cd.StartGradingPointKey.Key == gpVm.Key.Key
                            ? cd.EndGradingPointViewModel
                            : cd.StartGradingPointViewModel;

                        if (otherGpVm.GradingPointGroupingViewModel != gpVm.GradingPointGroupingViewModel)
                            continue;

                        if (isHorizontal)
                            xBlockedByDimensionings = true;
                        else
                            yBlockedByDimensionings = true;
                    }
                }
            }

            // Blocking X clears the side and corner handles named here and leaves TopMiddle and
            // BottomMiddle. Blocking Y below leaves MiddleLeft and MiddleRight, and blocking both
            // clears all ten named flags.
            if (xBlockedByMarkers | xBlockedByDimensionings)
            {
                retVal &= ~GradingPointGroupingGrasperPositions.MiddleLeft;
                retVal &= ~GradingPointGroupingGrasperPositions.MiddleRight;
                retVal &= ~GradingPointGroupingGrasperPositions.BottomLeft;
                retVal &= ~GradingPointGroupingGrasperPositions.TopLeft;
                retVal &= ~GradingPointGroupingGrasperPositions.BottomRight;
                retVal &= ~GradingPointGroupingGrasperPositions.TopRight;
            }

            if (yBlockedByMarkers | yBlockedByDimensionings)
            {
                retVal &= ~GradingPointGroupingGrasperPositions.BottomMiddle;
                retVal &= ~GradingPointGroupingGrasperPositions.TopMiddle;
                retVal &= ~GradingPointGroupingGrasperPositions.BottomLeft;
                retVal &= ~GradingPointGroupingGrasperPositions.TopLeft;
                retVal &= ~GradingPointGroupingGrasperPositions.BottomRight;
                retVal &= ~GradingPointGroupingGrasperPositions.TopRight;
            }

            // A fixed member lying on an edge of the rectangle for singeShapeVm's size pins that
            // edge, so only the handles on that side are cleared. This is skipped for an axis
            // already blocked by markers, since its handles are gone.
            if (gpVmWithFixedX != null || gpVmWithFixedY != null)
            {
                var surroundingRectangle = GetSurroundingRectangleForSize(singeShapeVm, group);

                if (gpVmWithFixedX != null && !xBlockedByMarkers)
                {
                    var refPosition = gpVmWithFixedX.GetRefPositionInfoBaseVm(singeShapeVm.ShapeSizeItemViewModel);
                    // If the fixed X lies near the left edge (min X), the left-side handles are
                    // cleared; otherwise, if it lies near the right edge, the right-side ones are
                    // cleared. If it lies between the edges, nothing changes.
                    if (surroundingRectangle.Item1.X.IsNearlySame(refPosition.AbsolutePositionInCm.X))
                    {
                        retVal &= ~GradingPointGroupingGrasperPositions.MiddleLeft;
                        retVal &= ~GradingPointGroupingGrasperPositions.BottomLeft;
                        retVal &= ~GradingPointGroupingGrasperPositions.TopLeft;
                    }
                    else if (surroundingRectangle.Item2.X.IsNearlySame(refPosition.AbsolutePositionInCm.X))
                    {
                        retVal &= ~GradingPointGroupingGrasperPositions.MiddleRight;
                        retVal &= ~GradingPointGroupingGrasperPositions.BottomRight;
                        retVal &= ~GradingPointGroupingGrasperPositions.TopRight;
                    }
                }

                if (gpVmWithFixedY != null && !yBlockedByMarkers)
                {
                    var refPosition = gpVmWithFixedY.GetRefPositionInfoBaseVm(singeShapeVm.ShapeSizeItemViewModel);
                    // Min Y is treated as the bottom. For example, with a rectangle Y from 2 to 8
                    // and a fixed member at Y 2, BottomMiddle, BottomLeft and BottomRight are
                    // cleared.
                    if (surroundingRectangle.Item1.Y.IsNearlySame(refPosition.AbsolutePositionInCm.Y))
                    {
                        retVal &= ~GradingPointGroupingGrasperPositions.BottomMiddle;
                        retVal &= ~GradingPointGroupingGrasperPositions.BottomLeft;
                        retVal &= ~GradingPointGroupingGrasperPositions.BottomRight;
                    }
                    else if (surroundingRectangle.Item2.Y.IsNearlySame(refPosition.AbsolutePositionInCm.Y))
                    {
                        retVal &= ~GradingPointGroupingGrasperPositions.TopMiddle;
                        retVal &= ~GradingPointGroupingGrasperPositions.TopLeft;
                        retVal &= ~GradingPointGroupingGrasperPositions.TopRight;
                    }
                }
            }

            return retVal;
        }

        public bool ScaleGradingPointGroup(ITableItemGradingPointGroupingViewModel group, 
            ISingleShapeViewModel singeShapeVm, GradingPointGroupingGrasperPositions grasperPositions, Point offset)
        {
            // A missing group, an empty group or None returns false before any point moves.
            if (group == null || !group.GradingPointCollection.Any() || grasperPositions == GradingPointGroupingGrasperPositions.None)
                return false;

            var xOffset = offset.X;
            var yOffset = offset.Y;

            // When every one of these eight flags is set, the method returns false without scaling
            // or refreshing marks.
            if (grasperPositions.HasFlag(GradingPointGroupingGrasperPositions.MiddleLeft) && grasperPositions.HasFlag(GradingPointGroupingGrasperPositions.MiddleRight)
                    && grasperPositions.HasFlag(GradingPointGroupingGrasperPositions.BottomLeft) && grasperPositions.HasFlag(GradingPointGroupingGrasperPositions.TopLeft)
                    && grasperPositions.HasFlag(GradingPointGroupingGrasperPositions.BottomRight) && grasperPositions.HasFlag(GradingPointGroupingGrasperPositions.TopRight)
                    && grasperPositions.HasFlag(GradingPointGroupingGrasperPositions.MiddleLeftAndBottomLeftAndTopLeft) && grasperPositions.HasFlag(GradingPointGroupingGrasperPositions.MiddleRightAndBottomRightAndTopRight))
            {
                return false;
            }

            // Both switches test the exact value. A side handle matches one case, and a corner
            // matches a case in each switch: BottomLeft scales X as MiddleLeft and then Y as
            // BottomMiddle. A value that matches no case scales nothing, yet still refreshes marks
            // and returns true.
            switch (grasperPositions)
            {
                case GradingPointGroupingGrasperPositions.MiddleLeft:
                case GradingPointGroupingGrasperPositions.BottomLeft:
                case GradingPointGroupingGrasperPositions.TopLeft:
                    ScaleGradingPoints(singeShapeVm, group, true, xOffset, GradingPointGroupingGrasperPositions.MiddleLeft);
                    break;
                case GradingPointGroupingGrasperPositions.MiddleRight:
                case GradingPointGroupingGrasperPositions.BottomRight:
                case GradingPointGroupingGrasperPositions.TopRight:
                    ScaleGradingPoints(singeShapeVm, group, true, xOffset, GradingPointGroupingGrasperPositions.MiddleRight);
                    break;
            }

            switch (grasperPositions)
            {
                case GradingPointGroupingGrasperPositions.BottomMiddle:
                case GradingPointGroupingGrasperPositions.BottomLeft:
                case GradingPointGroupingGrasperPositions.BottomRight:
                    ScaleGradingPoints(singeShapeVm, group, false, yOffset, GradingPointGroupingGrasperPositions.BottomMiddle);
                    break;
                case GradingPointGroupingGrasperPositions.TopMiddle:
                case GradingPointGroupingGrasperPositions.TopLeft:
                case GradingPointGroupingGrasperPositions.TopRight:
                    ScaleGradingPoints(singeShapeVm, group, false, yOffset, GradingPointGroupingGrasperPositions.TopMiddle);
                    break;
            }

            // Only the given shape's marks are refreshed here, while the grouping methods refresh
            // every shape of the fabric piece.
            _businesses.SingleShapeBusiness.UpdateGradingPointMarks(singeShapeVm);

            return true;
        }

        public bool CanAddGradingPointsToGroup(ITableItemGradingPointGroupingViewModel group,
            IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToAddToGroup)
        {
            // A missing group or input returns false.
            if (group == null || gradingPointViewModelsToAddToGroup == null)
                return false;

            // The working list starts with the group's members, so the validation sees the group
            // as it would be after adding. addedCount counts only input points that are not
            // already in it.
            var gpVmsToAdd = group.GradingPointCollection.ToList();
            var addedCount = 0;
            foreach (var gpVm in gradingPointViewModelsToAddToGroup)
            {
                if (!gpVmsToAdd.Contains(gpVm))
                {
                    addedCount++;
                    gpVmsToAdd.Add(gpVm);
                }
            }

            // For example, a group {A, B} with input {B} gives addedCount 0, so the method returns
            // false even though the combined set would be valid.
            if (!gpVmsToAdd.Any() || addedCount == 0)
                return false;

            // Passing the group lets points that are already in this group pass the membership
            // check, while points that belong to any other group fail it.
            return InternalCanGradingPointsBeGrouped(gpVmsToAdd, group);
        }

        public bool CanAddGradingPointsToGroup(ITableItemGradingPointGroupingViewModel group,
            IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToAddToGroup,
            IEnumerable<IShapeElementViewModel> shapeElementViewModelsToGroup)
        {
            // Points from the shape lines of the given shape elements are merged in without
            // duplicates before delegating, and origin points are not filtered out here.
            var gpVms = gradingPointViewModelsToAddToGroup.ToList();
            foreach (var shapeElementVm in shapeElementViewModelsToGroup)
            {
                var targetpointLineVms = shapeElementVm.TableItemShapeLineCollection;
                var gpVms2 = targetpointLineVms.Where(l => l.TableItemGradingPointViewModel != null).Select(l => l.TableItemGradingPointViewModel);
                
                foreach (var gpVm in gpVms2)
                {
                    if (!gpVms.Contains(gpVm))
                        gpVms.Add(gpVm);
                }
            }

            return CanAddGradingPointsToGroup(group, gpVms);
        }

        /// <summary>
        /// 向群组中添加Viewmodel
        /// </summary>
        /// <param name="group"></param>
        /// <param name="gradingPointViewModelsToAddToGroup"></param>
        public bool AddGradingPointsToGroup(ITableItemGradingPointGroupingViewModel group,
            IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToAddToGroup)
        {
            // A missing group, a missing input or an empty input returns false, with no data
            // written.
            if (group == null || gradingPointViewModelsToAddToGroup == null)
                return false;

            var gpVms = gradingPointViewModelsToAddToGroup.ToList();
            if (!gpVms.Any())
                return false;

            // Keys are appended in input order to a copy of the current array. There is no
            // duplicate check, so an input point that is already a member adds its key a second
            // time.
            var newGpKeys = group.DataItem.GradingPointKeys.ToList();
            foreach (var gpVm in gpVms)
            {
                // An origin point returns false before the key array is written back, so the group
                // and its marks stay unchanged.
                if (gpVm.IsOrigin)
                    return false;

                newGpKeys.Add(gpVm.Key);
            }

            group.DataItem.GradingPointKeys = newGpKeys.ToArray();
            // Once the keys are written, every member's percentage position is recomputed for
            // every single shape, with the dimensioning alignment step.
            UnGroupTargetpointLines(group);

            // Shapes are reached through the group's first member after the key update; their
            // marks are refreshed.
            var associatedShapeVms = group.GradingPointCollection.First().FabricPieceViewModel.GetSingleShapeViewModels();
            foreach (var shapeVm in associatedShapeVms)
                _businesses.SingleShapeBusiness.UpdateGradingPointMarks(shapeVm);

            return true;
        }

        public bool AddGradingPointsToGroup(ITableItemGradingPointGroupingViewModel group,
            IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToAddToGroup,
            IEnumerable<IShapeElementViewModel> shapeElementViewModelsToAddToGroup)
        {
            // Origin points found on shape lines are skipped here, but an origin point passed in
            // the explicit list still makes AddGradingPointsToGroup return false.
            var gpVms = gradingPointViewModelsToAddToGroup.ToList();
            foreach (var shapeElementVm in shapeElementViewModelsToAddToGroup)
            {
                var targetpointLineVms = shapeElementVm.TableItemShapeLineCollection;
                var gpVms2 = targetpointLineVms.Where(l => l.TableItemGradingPointViewModel != null)
                    .Select(l => l.TableItemGradingPointViewModel);

                foreach (var gpVm in gpVms2)
                {
                    if(gpVm.IsOrigin)
                    {
                        continue;
                    }
                    else if (!gpVms.Contains(gpVm))
                        gpVms.Add(gpVm);
                }
            }

            return AddGradingPointsToGroup(group, gpVms);
        }

        public bool CanRemoveGradingPointsFromGroup(ITableItemGradingPointGroupingViewModel group,
            IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToRemoveFromGroup)
        {
            if (group == null || gradingPointViewModelsToRemoveFromGroup == null)
                return false;

            // A missing or empty input returns false.
            var gpVms = gradingPointViewModelsToRemoveFromGroup.ToList();
            if (!gpVms.Any())
                return false;

            var gpGroupCurrentGpKeys = group.DataItem.GradingPointKeys.ToList();
            // At least two keys must remain. A group of 4 keys with 3 to remove leaves 1, so the
            // answer is false. The count uses the input length, so a point listed twice counts
            // twice.
            if (gpGroupCurrentGpKeys.Count - gpVms.Count < 2)
                return false;

            // Every point must be a current member, matched by key; a single outsider returns
            // false.
            foreach (var gpVm in gpVms)
            {
                if (!gpGroupCurrentGpKeys.Contains(gpVm.Key))
                    return false;
            }

            return true;
        }

        public bool RemoveGradingPointsFromGroup(IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToRemoveFromGroup)
        {
            var gpVms = gradingPointViewModelsToRemoveFromGroup.ToList();

            var patternPiecesToUpdateMarkers = new HashSet<ITableItemFabricPieceViewModel>();

            // These are the distinct current groups of the input points, which may include null
            // for ungrouped points. Null is skipped below, so an input of only ungrouped points
            // reaches dataChanged false and returns false.
            var groupsRemovedFrom = new List<ITableItemGradingPointGroupingViewModel>();
            foreach (var gpVm in gpVms)
            {
                if (!groupsRemovedFrom.Contains(gpVm.GradingPointGroupingViewModel))
                {
                    groupsRemovedFrom.Add(gpVm.GradingPointGroupingViewModel);
                }
            }

            if (!groupsRemovedFrom.Any())
                return false;

            var dataChanged = false;
            foreach (var group in groupsRemovedFrom)
            {
                if (group == null)
                    continue;

                // The input points that belong to this group, matched by view model reference.
                var gpsToRemove = gpVms.Where(g => g.GradingPointGroupingViewModel == group).ToList();
                if (gpsToRemove.Any())
                {
                    // The fabric piece of the first such point is recorded for the mark refresh;
                    // the HashSet keeps each piece once.
                    var patternPiece = gpsToRemove.First().FabricPieceViewModel;
                    patternPiecesToUpdateMarkers.Add(patternPiece);

                    // Keys are removed from a copy and written back once for each group.
                    var currentGpKeys = group.DataItem.GradingPointKeys.ToList();
                    foreach (var gpVm in gpsToRemove)
                    {
                        if (!gpVm.IsOrigin)
                            return false;

                        // A key that is not in the group returns false at once. Groups handled in
                        // earlier iterations keep their new key arrays, and no marks are refreshed
                        // on that path.
                        if (!currentGpKeys.Contains(gpVm.Key))
                            return false;

                        currentGpKeys.Remove(gpVm.Key);
                        dataChanged = true;
                    }

                    group.DataItem.GradingPointKeys = currentGpKeys.ToArray();

                    // With fewer than two keys left, the group is emptied and removed from its
                    // fabric piece's grouping table; for example, a group of 3 with 2 removed.
                    // Otherwise the remaining members' percentages are recomputed.
                    if (group.DataItem.GradingPointKeys.Length < 2)
                    {
                        var tableGrouping = patternPiece.ShapeDataViewModel.GradingDataViewModel.TableGradingPointGroupingViewModel;
                        group.DataItem.GradingPointKeys = new Key16[0];
                        var removed = tableGrouping.RemoveItem(group);
                    }
                    else
                    {
                        UnGroupTargetpointLines(group);
                    }
                }
            }

            // If no key was removed, nothing is refreshed and the result is false.
            if (!dataChanged)
                return false;

            //更新标注
            foreach (var patternPieceToUpdateMarkers in patternPiecesToUpdateMarkers)
            {
                // Marks are refreshed for every single shape of every affected fabric piece, after
                // all groups have been updated.
                foreach (var shapeVm in patternPieceToUpdateMarkers.GetSingleShapeViewModels())
                    _businesses.SingleShapeBusiness.UpdateGradingPointMarks(shapeVm);
            }

            return true;
        }

        public bool RemoveGradingPointsFromGroup(IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToRemoveFromGroup,
            IEnumerable<IShapeElementViewModel> shapeElementViewModelsToRemoveFromGroup)
        {
            // Points from the shape lines are merged in without duplicates, including origin
            // points, before delegating.
            var gpVms = gradingPointViewModelsToRemoveFromGroup.ToList();
            foreach (var shapeElementVm in shapeElementViewModelsToRemoveFromGroup)
            {
                var targetpointLineVms = shapeElementVm.TableItemShapeLineCollection;
                var gpVms2 = targetpointLineVms.Where(l => l.TableItemGradingPointViewModel != null)
                    .Select(l => l.TableItemGradingPointViewModel);

                foreach (var gpVm in gpVms2)
                {
                    if (!gpVms.Contains(gpVm))
                        gpVms.Add(gpVm);
                }
            }

            return RemoveGradingPointsFromGroup(gpVms);
        }

        /// <summary>
        /// Recomputes each member's GroupPositionInPercentage for every single shape of the first
        /// member's fabric piece; ScaleGradingPoints reads these values. With updateSizes false the
        /// dimensioning alignment is skipped, which is how UnGroupTargetpointLinesIfNeeded calls it
        /// during scaling.
        /// </summary>
        internal void UnGroupTargetpointLines(ITableItemGradingPointGroupingViewModel group, bool updateSizes = true)
        {
            var gpVms = group.GradingPointCollection.ToList();
            if (!gpVms.Any())
                return;

            var singleShapeVms = gpVms.First().FabricPieceViewModel.GetSingleShapeViewModels().ToList();

            foreach (var singleShapeVm in singleShapeVms)
            {
                // A member with no reference position for this shape's size is left out and keeps
                // its previous percentage.
                var refPositionsTouched =
                    new Dictionary<ITableItemGradingPointViewModel, ITableItemRefPositionInfoBaseViewModel>();
                foreach (var gpVm in gpVms)
                {
                    var gp = gpVm.GetRefPositionInfoBaseVm(singleShapeVm.ShapeSizeItemViewModel);
                    if (gp != null)
                        refPositionsTouched.Add(gpVm, gp);
                }

                // Alignment runs before the rectangle is computed, so both the rectangle and the
                // percentages use the aligned positions.
                if (updateSizes)
                    ReCalculatePositionsOfMarkerGpsToFitInBasedOnConcreteDimensionings(refPositionsTouched, group,
                        singleShapeVm);

                var surroundingRectRefPosition = GetSurroundingRectangleForSize(singleShapeVm, group);
                // A null rectangle ends the whole method, not only the work for this shape.
                if (surroundingRectRefPosition == null) return;

                foreach (var keyValuePair in refPositionsTouched)
                {
                    var refPosition = keyValuePair.Value;

                    // An exact match with the left or right edge gives exactly 0 or 1. Otherwise
                    // the value is a ratio: a rectangle X from 10 to 30 and a point X of 15 give
                    // (15 − 10) / (30 − 10) = 0.25.
                    if (refPosition.AbsolutePositionInCm.X.Equals(surroundingRectRefPosition.Item1.X))
                        refPosition.GroupPositionInPercentage = new Position<double>(0d, refPosition.GroupPositionInPercentage.Y);
                    else if (refPosition.AbsolutePositionInCm.X.Equals(surroundingRectRefPosition.Item2.X))
                        refPosition.GroupPositionInPercentage = new Position<double>(1d, refPosition.GroupPositionInPercentage.Y);
                    else
                    {
                        var newPosValueX =
                            (refPosition.AbsolutePositionInCm.X - surroundingRectRefPosition.Item1.X) /
                            (surroundingRectRefPosition.Item2.X - surroundingRectRefPosition.Item1.X);

                        // The ratio is clamped to 0..1, so a position outside the rectangle takes
                        // the value of the nearer edge.
                        if (newPosValueX > 1d)
                            newPosValueX = 1d;
                        else if (newPosValueX < 0d)
                            newPosValueX = 0d;

                        refPosition.GroupPositionInPercentage = new Position<double>(newPosValueX, refPosition.GroupPositionInPercentage.Y);
                    }

                    // Y uses the same rule: a rectangle Y from 0 to 8 and a point Y of 6 give
                    // 0.75. The X value just written is kept.
                    if (refPosition.AbsolutePositionInCm.Y.Equals(surroundingRectRefPosition.Item1.Y))
                        refPosition.GroupPositionInPercentage = new Position<double>(refPosition.GroupPositionInPercentage.X, 0d);
                    else if (refPosition.AbsolutePositionInCm.Y.Equals(surroundingRectRefPosition.Item2.Y))
                        refPosition.GroupPositionInPercentage = new Position<double>(refPosition.GroupPositionInPercentage.X, 1d);
                    else
                    {
                        var newPosValueY =
                            (refPosition.AbsolutePositionInCm.Y - surroundingRectRefPosition.Item1.Y) /
                            (surroundingRectRefPosition.Item2.Y - surroundingRectRefPosition.Item1.Y);

                        if (newPosValueY > 1d)
                            newPosValueY = 1d;
                        else if (newPosValueY < 0d)
                            newPosValueY = 0d;

                        refPosition.GroupPositionInPercentage = new Position<double>(refPosition.GroupPositionInPercentage.X, newPosValueY);
                    }
                }
            }
        }

        /// <summary>
        /// 计算群组中分档点的包围盒体
        /// </summary>
        public Tuple<Position<double>, Position<double>> GetSurroundingRectangleForSize(ISingleShapeViewModel singeShapeVm,
            ITableItemGradingPointGroupingViewModel group, bool calculateFromTargetpoint = false)
        {
            // Members whose reference position for the shape's size is null are skipped. Each
            // remaining position is passed through ShapeTransformationHelper with the fabric
            // piece's rotation angle before the extremes are taken.
            var groupGps = group.GradingPointCollection.ToList();

            if (!groupGps.Any())
                return null;

            var refGpVms = new List<ITableItemRefPositionInfoBaseViewModel>();
            foreach (var groupGp in groupGps)
            {
                var refGp = groupGp.GetRefPositionInfoBaseVm(singeShapeVm.ShapeSizeItemViewModel);
                if (refGp != null)
                    refGpVms.Add(refGp);
            }

            double minX;
            double maxX;
            double minY;
            double maxY;

            var rotationAngle = singeShapeVm.FabricPieceViewModel.RotationAngle;

            if (calculateFromTargetpoint)
            {
                // The MaxValue and MinValue sentinels keep Min and Max from throwing on an empty
                // sequence. If no member had a reference position, the result holds min values of
                // double.MaxValue and max values of double.MinValue instead of null.
                // calculateFromTargetpoint switches from AbsolutePositionInCm to
                // TargetPositionInCm.
                minX = refGpVms.Select(r => ShapeTransformationHelper.GetXForPatternPieceRotation(
                    r.TargetPositionInCm, rotationAngle)).Concat(new double[] {double.MaxValue}).Min();
                maxX = refGpVms.Select(r => ShapeTransformationHelper.GetXForPatternPieceRotation(
                    r.TargetPositionInCm, rotationAngle)).Concat(new double[] {double.MinValue}).Max();
                minY = refGpVms.Select(r => ShapeTransformationHelper.GetYForPatternPieceRotation(
                    r.TargetPositionInCm, rotationAngle)).Concat(new double[] {double.MaxValue}).Min();
                maxY = refGpVms.Select(r => ShapeTransformationHelper.GetYForPatternPieceRotation(
                    r.TargetPositionInCm, rotationAngle)).Concat(new double[] {double.MinValue}).Max();
            }
            else
            {
                minX = refGpVms.Select(r => ShapeTransformationHelper.GetXForPatternPieceRotation(
                    r.AbsolutePositionInCm, rotationAngle)).Concat(new double[] {double.MaxValue}).Min();
                maxX = refGpVms.Select(r => ShapeTransformationHelper.GetXForPatternPieceRotation(
                    r.AbsolutePositionInCm, rotationAngle)).Concat(new double[] {double.MinValue}).Max();
                minY = refGpVms.Select(r => ShapeTransformationHelper.GetYForPatternPieceRotation(
                    r.AbsolutePositionInCm, rotationAngle)).Concat(new double[] {double.MaxValue}).Min();
                maxY = refGpVms.Select(r => ShapeTransformationHelper.GetYForPatternPieceRotation(
                    r.AbsolutePositionInCm, rotationAngle)).Concat(new double[] {double.MinValue}).Max();
            }

            // Item1 holds the minimum corner and Item2 the maximum. Callers treat Item1.X as the
            // left edge and Item1.Y as the bottom edge.
            return new Tuple<Position<double>, Position<double>>(new Position<double>(minX, minY), new Position<double>(maxX, maxY));
        }

        /// <summary>
        /// Moves each member along one axis by a share of distance taken from its percentage. With
        /// distance 4 and a member at 0.25, MiddleLeft moves it by 4 × 0.25 = 1 and MiddleRight by
        /// 4 × 0.75 = 3. On Y, BottomMiddle uses the percentage and TopMiddle uses 1 minus it.
        /// </summary>
        internal void ScaleGradingPoints(ISingleShapeViewModel singeShapeVm, ITableItemGradingPointGroupingViewModel group,
            bool resizeX, double distance, GradingPointGroupingGrasperPositions grasperPosition)
        {
            var groupPoints = group.GradingPointCollection.ToList();

            // This runs before the loop because it may rewrite the percentages that the loop
            // reads.
            UnGroupTargetpointLinesIfNeeded(singeShapeVm, group, groupPoints, resizeX);

            if (resizeX)
            {
                foreach (var gp in groupPoints)
                {
                    double newPositionValue;

                    var gpPosition = gp.GetRefPositionInfoBaseVm(singeShapeVm.ShapeSizeItemViewModel);

                    if (grasperPosition == GradingPointGroupingGrasperPositions.MiddleLeft)
                        newPositionValue = (distance * gpPosition.GroupPositionInPercentage.X);
                    else
                        newPositionValue = (distance * (1d - gpPosition.GroupPositionInPercentage.X));

                    // The list starts with this member alone. AddDependentGradingPoints may add
                    // points that depend on it along this axis (true here for X), and the group is
                    // passed along.
                    IList<ITableItemGradingPointViewModel> newChangePositionList = new List<ITableItemGradingPointViewModel>();
                    newChangePositionList.Add(gp);
                    _businesses.SingleShapeBusiness.AddDependentGradingPoints(singeShapeVm, newChangePositionList,
                        true, null, false, group);

                    // The loop iterates over a copy so that removal is safe. Other members of the
                    // same group are dropped, so each member moves only in its own iteration, by
                    // its own share, while gp itself stays in the list.
                    foreach (var newChangePositionVm in newChangePositionList.ToList())
                    {
                        if (newChangePositionVm == gp) continue;

                        if (newChangePositionVm.GradingPointGroupingViewModel == gp.GradingPointGroupingViewModel)
                        {
                            newChangePositionList.Remove(newChangePositionVm);
                        }
                    }

                    // Only X changes, by newPositionValue; the Y delta is 0.
                    _businesses.SingleShapeBusiness.MoveGradingPointsBy(singeShapeVm, newChangePositionList,
                        newPositionValue, 0d, false);
                }
            }
            else
            {
                foreach (var gp in groupPoints)
                {
                    double newPositionValue;

                    var gpPosition = gp.GetRefPositionInfoBaseVm(singeShapeVm.ShapeSizeItemViewModel);

                    if (grasperPosition == GradingPointGroupingGrasperPositions.BottomMiddle)
                        newPositionValue = (distance * gpPosition.GroupPositionInPercentage.Y);
                    else
                        newPositionValue = (distance * (1d - gpPosition.GroupPositionInPercentage.Y));

                    // The Y branch mirrors the X branch: the false flag asks for dependents along
                    // Y, and the move passes 0 for X.
                    IList<ITableItemGradingPointViewModel> newChangePositionList = new List<ITableItemGradingPointViewModel>();
                    newChangePositionList.Add(gp);
                    _businesses.SingleShapeBusiness.AddDependentGradingPoints(singeShapeVm, newChangePositionList,
                        false, null, false, group);

                    foreach (var newChangePositionVm in newChangePositionList.ToList())
                    {
                        if (newChangePositionVm == gp) continue;

                        if (newChangePositionVm.GradingPointGroupingViewModel == gp.GradingPointGroupingViewModel)
                        {
                            newChangePositionList.Remove(newChangePositionVm);
                        }
                    }

                    _businesses.SingleShapeBusiness.MoveGradingPointsBy(singeShapeVm, newChangePositionList,
                        0d, newPositionValue, false);
                }
            }
        }

        private void UnGroupTargetpointLinesIfNeeded(ISingleShapeViewModel singeShapeVm, ITableItemGradingPointGroupingViewModel group,
            List<ITableItemGradingPointViewModel> groupPoints, bool resizeX)
        {
            // The rectangle is built from target positions. When its extent on the scaled axis is
            // not near zero, the first member whose rotated target coordinate lies on the min edge
            // is found. needsUnGroup becomes true only if that member's percentage on the axis is
            // near 0; if no member matches, it stays false.
            var surroundingRectangle = GetSurroundingRectangleForSize(singeShapeVm, group, true);
            var needsUnGroup = false;

            if (resizeX)
            {
                if (!(surroundingRectangle.Item2.X - surroundingRectangle.Item1.X).IsNearlySame(0d))
                {
                    foreach (var gp in groupPoints)
                    {
                        var refPosition = gp.GetRefPositionInfoBaseVm(singeShapeVm.ShapeSizeItemViewModel);
                        var x = ShapeTransformationHelper.GetXForPatternPieceRotation(refPosition.TargetPositionInCm,
                            singeShapeVm.FabricPieceViewModel.RotationAngle);
                        if (x.IsNearlySame(surroundingRectangle.Item1.X))
                        {
                            needsUnGroup = refPosition.GroupPositionInPercentage.X.IsNearlySame(0d);
                            break;
                        }
                    }
                }
            }
            else
            {
                if (!(surroundingRectangle.Item2.Y - surroundingRectangle.Item1.Y).IsNearlySame(0d))
                {
                    foreach (var gp in groupPoints)
                    {
                        var refPosition = gp.GetRefPositionInfoBaseVm(singeShapeVm.ShapeSizeItemViewModel);
                        var y = ShapeTransformationHelper.GetYForPatternPieceRotation(refPosition.TargetPositionInCm,
                            singeShapeVm.FabricPieceViewModel.RotationAngle);
                        if (y.IsNearlySame(surroundingRectangle.Item1.Y))
                        {
                            needsUnGroup = refPosition.GroupPositionInPercentage.Y.IsNearlySame(0d);
                            break;
                        }
                    }
                }
            }

            // Percentages are recomputed without alignment, so the member positions are not
            // changed here.
            if (needsUnGroup)
                UnGroupTargetpointLines(group, false);
        }

        /// <summary>
        /// Each rule below returns false as soon as it fails, and true means every rule passed.
        /// group is the group being extended, or null for a new group.
        /// </summary>
        private bool InternalCanGradingPointsBeGrouped(IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToGroup,
            ITableItemGradingPointGroupingViewModel group = null)
        {
            var gradingPointViewModels = gradingPointViewModelsToGroup.ToList();

            // A single point, or no point at all, cannot form a group.
            if (gradingPointViewModels.Count < 2) return false;

            // Assert all grading points belong to same shape element
            var keyOfShapeElement = gradingPointViewModels[0].FabricPieceKey.Key;
            // Every point must carry the same FabricPieceKey.Key as the first one.
            for (var index = 1; index < gradingPointViewModels.Count; index++)
            {
                if (gradingPointViewModels[index].FabricPieceKey.Key != keyOfShapeElement)
                    return false;
            }

            var selectedSize = gradingPointViewModels.First().ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;

            // With no group given, any point that is already grouped fails. With a group given,
            // ungrouped points and members of that group pass, and members of another group fail.
            foreach (var gradingPointViewModel in gradingPointViewModels)
            {
                if (group == null)
                {
                    if (gradingPointViewModel.GradingPointGroupingViewModel != null)
                        return false;
                }
                else
                {
                    if (gradingPointViewModel.GradingPointGroupingViewModel != null)
                    {
                        if (gradingPointViewModel.GradingPointGroupingViewModel != group)
                            return false;
                    }
                }
            }

            // Origin points never count as fixed; the rest are tested for the selected size.
            var gpVmsWithFixedX = gradingPointViewModels
                .Where(g => !g.IsOrigin && g.GetRefPositionInfoBaseVm(selectedSize).IsAbsolutePositionXFixedAllSizes).ToList();
            var gpVmsWithFixedY = gradingPointViewModels
                .Where(g => !g.IsOrigin && g.GetRefPositionInfoBaseVm(selectedSize).IsAbsolutePositionYFixedAllSizes).ToList();

            // When a fixed point's reference is a shape line and the point has a marker reference,
            // the line's other grading point is dropped from the fixed list, so the pair counts
            // once. For example, a fixed-X set {A, B}, where B is the other point of A's line,
            // becomes {A}.
            foreach (var gp in gpVmsWithFixedX.ToList())
            {
                var refPosition = gp.GetRefPositionInfoBaseVm(selectedSize);
                if (refPosition.IsShapeLine && _businesses.GradingPointBusiness.HasMarkerReference(gp))
                {
                    var shapeLine = (ITableItemShapeLineViewModel)refPosition;
                    var otherGp = _businesses.SingleShapeBusiness.GetOtherGradingPointOfLine(shapeLine, gp);
                    if (otherGp != null && gpVmsWithFixedX.Contains(otherGp))
                        gpVmsWithFixedX.Remove(otherGp);
                }
            }

            foreach (var gp in gpVmsWithFixedY.ToList())
            {
                var refPosition = gp.GetRefPositionInfoBaseVm(selectedSize);
                if (refPosition.IsShapeLine && _businesses.GradingPointBusiness.HasMarkerReference(gp))
                {
                    var shapeLine = (ITableItemShapeLineViewModel)refPosition;
                    var otherGp = _businesses.SingleShapeBusiness.GetOtherGradingPointOfLine(shapeLine, gp);
                    if (otherGp != null && gpVmsWithFixedY.Contains(otherGp))
                        gpVmsWithFixedY.Remove(otherGp);
                }
            }

            // More than one remaining fixed point on either axis rules out the group.
            if (gpVmsWithFixedX.Count > 1 || gpVmsWithFixedY.Count > 1)
                return false;

            var horizontalDependencies = new HashSet<int>();
            var verticalDependencies = new HashSet<int>();

            foreach (var gp in gradingPointViewModels)
            {
                // A point that is its fabric piece's vertical reference point, or that has a
                // mirroring dependency, rules out the whole set.
                if (gp.FabricPieceViewModel.VerticalReferenceGradingPointViewModel == gp || gp.HasMirroringDependency)
                    return false;
            }

            // For each point not fixed in X, every dependent (true is used for X) that is also in
            // the set forms a pair. The pair is packed into one int with the smaller key shifted
            // up 16 bits, so A→B and B→A give the same entry: keys 3 and 7 give 3 << 16 | 7 =
            // 196615. A second distinct pair on the same axis returns false.
            foreach (var gp in gradingPointViewModels)
            {
                if (!gp.GetRefPositionInfoBaseVm(selectedSize).IsAbsolutePositionXFixedAllSizes)
                {
                    foreach (var dependent in _businesses.GradingPointBusiness.GetAllDependentItems(gp, true))
                    {
                        if (!gradingPointViewModels.Contains(dependent))
                            continue;

                        var low = Math.Min(gp.Key.Key, dependent.Key.Key);
                        var high = Math.Max(gp.Key.Key, dependent.Key.Key);
                        horizontalDependencies.Add(low << 16 | high);
                        if (horizontalDependencies.Count > 1)
                            return false;
                    }
                }

                // The Y axis uses the false flag and its own set, again allowing at most one
                // internal pair.
                if (!gp.GetRefPositionInfoBaseVm(selectedSize).IsAbsolutePositionYFixedAllSizes)
                {
                    foreach (var dependent in _businesses.GradingPointBusiness.GetAllDependentItems(gp, false))
                    {
                        if (!gradingPointViewModels.Contains(dependent))
                            continue;

                        var low = Math.Min(gp.Key.Key, dependent.Key.Key);
                        var high = Math.Max(gp.Key.Key, dependent.Key.Key);
                        verticalDependencies.Add(low << 16 | high);
                        if (verticalDependencies.Count > 1)
                            return false;
                    }
                }
            }

            // An internal dependency on an axis combined with any remaining fixed point on that
            // same axis returns false; && binds before ||.
            if (verticalDependencies.Count > 0 && gpVmsWithFixedY.Count >= 1 ||
                horizontalDependencies.Count > 0 && gpVmsWithFixedX.Count >= 1)
                return false;

            // Assert no other dependencies are used
            foreach (var gp in gradingPointViewModels)
            {
                // Any dependency whose KindPositionGradingPointViewModel is a point in the set,
                // the point itself included, returns false.
                foreach (var dependencyViewModel in gp.GradingPointDependenciesCollection)
                {
                    if (gradingPointViewModels.Contains(dependencyViewModel.KindPositionGradingPointViewModel))
                        return false;
                }
            }

            // This map records, for each group holding an item that references a point of the set
            // (true flag), the key of the first point it referenced. The same group referencing a
            // different non-origin point returns false. A grouped point whose group was already
            // handled is skipped, while ungrouped points are always checked.
            var groupsMarkedBy = new Dictionary<ushort/*groupid*/, ushort /*gpid*/>();
            var handledGroupIds = new List<ushort>();
            foreach (var gp in gradingPointViewModels)
            {
                if (gp.GradingPointGroupingViewModel != null)
                {
                    if (handledGroupIds.Contains(gp.GradingPointGroupingViewModel.Key.Key))
                        continue;

                    handledGroupIds.Add(gp.GradingPointGroupingViewModel.Key.Key);
                }

                foreach (var referencingGp in _businesses.GradingPointBusiness.GetAllReferencingItems(gp, true))
                {
                    var gpGroup = referencingGp.GradingPointGroupingViewModel;
                    if (gpGroup == null)
                        continue;

                    if (groupsMarkedBy.ContainsKey(gpGroup.Key.Key))
                    {
                        if (groupsMarkedBy[gpGroup.Key.Key] == gp.Key.Key || gp.IsOrigin)
                            continue;

                        return false;
                    }

                    groupsMarkedBy.Add(gpGroup.Key.Key, gp.Key.Key);
                }
            }

            // The same check runs for referencing items under the false flag, with a fresh map and
            // a fresh list of handled groups.
            var groupsReferencedBy = new Dictionary<ushort/*groupid*/, ushort /*gpid*/>();
            handledGroupIds = new List<ushort>();
            foreach (var gp in gradingPointViewModels)
            {
                if (gp.GradingPointGroupingViewModel != null)
                {
                    if (handledGroupIds.Contains(gp.GradingPointGroupingViewModel.Key.Key))
                        continue;

                    handledGroupIds.Add(gp.GradingPointGroupingViewModel.Key.Key);
                }

                foreach (var referencingGp in _businesses.GradingPointBusiness.GetAllReferencingItems(gp, false))
                {
                    var gpGroup = referencingGp.GradingPointGroupingViewModel;
                    if (gpGroup == null)
                        continue;

                    if (groupsReferencedBy.ContainsKey(gpGroup.Key.Key))
                    {
                        if (groupsReferencedBy[gpGroup.Key.Key] == gp.Key.Key || gp.IsOrigin)
                            continue;

                        return false;
                    }

                    groupsReferencedBy.Add(gpGroup.Key.Key, gp.Key.Key);
                }
            }

            // The first point that is already in a group supplies the group checked below. The
            // single shape is taken from the first point's fabric piece for the selected size, and
            // origin points are left out of the list passed on.
            var gpVmMaker = gradingPointViewModels.FirstOrDefault(g => g.GradingPointGroupingViewModel != null);
            var gpGroupOfMaster = gpVmMaker?.GradingPointGroupingViewModel;
            var makerSingleShapeVm = gradingPointViewModels[0].FabricPieceViewModel.GetSingleShapeViewModel(selectedSize);
            var gpVmsIgnoringMaker = gradingPointViewModels.Where(g => !g.IsOrigin).ToList();

            if (gpGroupOfMaster != null)
                return CheckIfMarkerRestrictionsAreOkWhereMakerIsInvolved(gpVmsIgnoringMaker, makerSingleShapeVm, gpGroupOfMaster);

            return true;
        }

        /// <summary>
        /// If the non-origin points depend on each other along X while the group still offers
        /// MiddleLeft or MiddleRight, the result is false; Y is checked the same way against
        /// BottomMiddle and TopMiddle. With zero or one point the method returns true at once.
        /// </summary>
        private bool CheckIfMarkerRestrictionsAreOkWhereMakerIsInvolved(List<ITableItemGradingPointViewModel> gpVmIgnoringMaker,
            ISingleShapeViewModel makerSingleShapeVm, ITableItemGradingPointGroupingViewModel gpGroupOfMaster)
        {
            // If the group of the master cannot change X or Y positions they cannot be added
            if (gpVmIgnoringMaker.Count <= 1) return true;

            var restrictionComesOutOfTheCombination = false;
            foreach (var gpVm in gpVmIgnoringMaker)
            {
                var allDependentsFromOtherGroup = _businesses.GradingPointBusiness.GetAllDependentItems(gpVm, true);

                foreach (var dependent in allDependentsFromOtherGroup)
                {
                    if (gpVmIgnoringMaker.Contains(dependent))
                    {
                        restrictionComesOutOfTheCombination = true;
                        break;
                    }
                }

                if (restrictionComesOutOfTheCombination)
                    break;
            }

            // The grasper positions are computed once, after the X scan, and reused for the Y
            // test.
            var grasperPositionsFromMaker =
                GetGradingPointGroupGrasperPositions(makerSingleShapeVm, gpGroupOfMaster);

            if ((grasperPositionsFromMaker.HasFlag(GradingPointGroupingGrasperPositions.MiddleLeft) ||
                 grasperPositionsFromMaker.HasFlag(GradingPointGroupingGrasperPositions.MiddleRight)) &&
                restrictionComesOutOfTheCombination)
            {
                return false;
            }

            // The flag is reset so that the Y scan, which uses the false flag, is judged on its
            // own.
            restrictionComesOutOfTheCombination = false;
            foreach (var gp in gpVmIgnoringMaker)
            {
                var allDependentsFromOtherGroup = _businesses.GradingPointBusiness.GetAllDependentItems(gp, false);

                foreach (var dependent in allDependentsFromOtherGroup)
                {
                    if (gpVmIgnoringMaker.Contains(dependent))
                    {
                        restrictionComesOutOfTheCombination = true;
                        break;
                    }
                }

                if (restrictionComesOutOfTheCombination)
                    break;
            }

            if ((grasperPositionsFromMaker.HasFlag(GradingPointGroupingGrasperPositions.BottomMiddle) ||
                 grasperPositionsFromMaker.HasFlag(GradingPointGroupingGrasperPositions.TopMiddle)) &&
                restrictionComesOutOfTheCombination)
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Touched reference positions are clustered by X, and every cluster of three or more is
        /// moved to one common X; the same is then done for Y. The surrounding rectangle is
        /// computed once, before any position changes.
        /// </summary>
        private void ReCalculatePositionsOfMarkerGpsToFitInBasedOnConcreteDimensionings(
            Dictionary<ITableItemGradingPointViewModel, ITableItemRefPositionInfoBaseViewModel> refPositionsTouched,
            ITableItemGradingPointGroupingViewModel group, ISingleShapeViewModel singeShapeVm)
        {
            var surroundingRectangle = GetSurroundingRectangleForSize(singeShapeVm, group);
            var i = 0;

            var foundHorizontalDimsForGpVmIndices = new Dictionary<int, int>();
            var gpVmsUsedForGroups = new Dictionary<KeyValuePair<ITableItemGradingPointViewModel, ITableItemRefPositionInfoBaseViewModel>, int>();

            // Each entry joins the cluster of the first earlier entry whose X is nearly the same,
            // and that cluster's count goes up; otherwise it starts a new index with count 1. X
            // values 10, 20, 10, 10 give cluster 0 with count 3 and cluster 1 with count 1, so
            // only cluster 0 is moved.
            foreach (var keyValuePair in refPositionsTouched)
            {
                var foundGroup = false;
                foreach (var refPositionTouched in gpVmsUsedForGroups.ToList())
                {
                    if (keyValuePair.Value.AbsolutePositionXInCm.IsNearlySame(refPositionTouched.Key.Value.AbsolutePositionXInCm))
                    {
                        gpVmsUsedForGroups.Add(keyValuePair, refPositionTouched.Value);
                        foundHorizontalDimsForGpVmIndices[refPositionTouched.Value] = foundHorizontalDimsForGpVmIndices[refPositionTouched.Value] + 1;
                        foundGroup = true;
                        break;
                    }
                }

                if (!foundGroup)
                {
                    gpVmsUsedForGroups.Add(keyValuePair, i);
                    foundHorizontalDimsForGpVmIndices.Add(i, 1);
                    ++i;
                }
            }

            foreach (var groupid in foundHorizontalDimsForGpVmIndices.Keys)
            {
                // Clusters with fewer than three members keep their positions.
                if (foundHorizontalDimsForGpVmIndices[groupid] < 3)
                    continue;

                var gpVmsInGroup = gpVmsUsedForGroups.Where(g => g.Value == groupid).Select(m => m.Key).ToList();

                double xForGroup;
                // By default a cluster on the rectangle's left edge takes the cluster's minimum X,
                // and any other cluster takes its maximum. The first member that has a horizontal
                // dimensioning or a relative dependency on the horizontal axis replaces this with
                // its own X.
                if (gpVmsInGroup.First().Value.AbsolutePositionXInCm.IsNearlySame(surroundingRectangle.Item1.X))
                    xForGroup = gpVmsInGroup.Select(g => g.Value.AbsolutePositionInCm.X).Concat(new double[] {double.MaxValue}).Min();
                else
                    xForGroup = gpVmsInGroup.Select(g => g.Value.AbsolutePositionInCm.X).Concat(new double[] {double.MinValue}).Max();

                foreach (var gpVmInGroup in gpVmsInGroup)
                {
                    var dimVms = _businesses.GradingPointBusiness.GetDimensionings(gpVmInGroup.Key);
                    if (dimVms.Any() && dimVms.FirstOrDefault(dim => dim.IsHorizontal) != null)
                    {
                        xForGroup = gpVmInGroup.Value.AbsolutePositionInCm.X;
                        break;
                    }

                    if (gpVmInGroup.Key.GradingPointDependenciesCollection.Any(dependency =>
                            dependency.Kind == GradingPointDependendyKind.Relative &&
                            dependency.Orientation == GradingPointDependencyOrientation.OnHorizontalAxis))
                    {
                        xForGroup = gpVmInGroup.Value.AbsolutePositionInCm.X;
                        break;
                    }
                }

                // Every member of the cluster gets the chosen X, and its Y is kept. The reference
                // position is written directly.
                foreach (var gpVmInGroup in gpVmsInGroup)
                {
                    gpVmInGroup.Value.AbsolutePositionInCm = new Point(xForGroup, gpVmInGroup.Value.AbsolutePositionInCm.Y);
                }
            }

            // The vertical pass reads the positions left by the horizontal pass and uses its own
            // cluster indices, starting again from 0.
            var gpVmsUsedForGroupsVertical = new Dictionary<KeyValuePair<ITableItemGradingPointViewModel, ITableItemRefPositionInfoBaseViewModel>, int>();
            var foundVerticalDimsForGpVmIndices = new Dictionary<int, int>();
            var index = 0;

            foreach (var keyValuePair in refPositionsTouched)
            {
                var foundGroup = false;
                foreach (var refPositionTouched in gpVmsUsedForGroupsVertical.ToList())
                {
                    if (keyValuePair.Value.AbsolutePositionYInCm.IsNearlySame(refPositionTouched.Key.Value.AbsolutePositionYInCm))
                    {
                        gpVmsUsedForGroupsVertical.Add(keyValuePair, refPositionTouched.Value);
                        foundVerticalDimsForGpVmIndices[refPositionTouched.Value] = foundVerticalDimsForGpVmIndices[refPositionTouched.Value] + 1;

                        foundGroup = true;
                        break;
                    }
                }

                if (!foundGroup)
                {
                    gpVmsUsedForGroupsVertical.Add(keyValuePair, index);
                    foundVerticalDimsForGpVmIndices.Add(index, 1);
                    ++index;
                }
            }

            foreach (var groupid in foundVerticalDimsForGpVmIndices.Keys)
            {
                if (foundVerticalDimsForGpVmIndices[groupid] < 3)
                    continue;

                var gpVmsInGroup = gpVmsUsedForGroupsVertical.Where(g => g.Value == groupid).Select(m => m.Key).ToList();

                double yForGroup;
                // Min Y counts as the bottom edge, and a member with a non-horizontal dimensioning
                // or a relative vertical-axis dependency supplies its own Y instead.
                if (gpVmsInGroup.First().Value.AbsolutePositionYInCm.IsNearlySame(surroundingRectangle.Item1.Y))
                    yForGroup = gpVmsInGroup.Select(g => g.Value.AbsolutePositionInCm.Y).Concat(new double[] {double.MaxValue}).Min();
                else
                    yForGroup = gpVmsInGroup.Select(g => g.Value.AbsolutePositionInCm.Y).Concat(new double[] {double.MinValue}).Max();

                foreach (var gpVmInGroup in gpVmsInGroup)
                {
                    var dimVms = _businesses.GradingPointBusiness.GetDimensionings(gpVmInGroup.Key);
                    if (dimVms.Any() && dimVms.FirstOrDefault(dim => !dim.IsHorizontal) != null)
                    {
                        yForGroup = gpVmInGroup.Value.AbsolutePositionInCm.Y;
                        break;
                    }

                    if (gpVmInGroup.Key.GradingPointDependenciesCollection.Any(dependency =>
                            dependency.Kind == GradingPointDependendyKind.Relative &&
                            dependency.Orientation == GradingPointDependencyOrientation.OnVerticalAxis))
                    {
                        yForGroup = gpVmInGroup.Value.AbsolutePositionInCm.Y;
                        break;
                    }
                }

                // Every member of the cluster gets the chosen Y, and its X is kept.
                foreach (var gpVmInGroup in gpVmsInGroup)
                {
                    gpVmInGroup.Value.AbsolutePositionInCm = new Point(gpVmInGroup.Value.AbsolutePositionInCm.X, yForGroup);
                }
            }
        }
    }
}
