using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.ViewModelFactory.Book;
using Lanvemex.Components.ViewModelFactory.Grading;
using Lanvemex.Components.ViewModelFactory.Shapes;
using Lanvemex.Components.ViewModelFactory.Shapes.SubElement;
using Lanvemex.Components.ViewModelFactory.Table;
using Lanvemex.Components.ViewModelFactory.Universal;

namespace ViewModelFactory.Business
{
    /// <summary>
    /// 操作分档点群组
    /// </summary>
    internal sealed class GradingPointGroupingBusiness : IGradingPointGroupingBusiness
    {
        private readonly BusinessContainer _businesses;

        public GradingPointGroupingBusiness(BusinessContainer businesses)
        {
            _businesses = businesses;
        }

        public bool CanGradingPointsBeGrouped(IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToGroup)
        {
            return InternalCanGradingPointsBeGrouped(gradingPointViewModelsToGroup, null);
        }

        public bool CanGradingPointsBeGrouped(IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToGroup, 
            IEnumerable<IShapeElementViewModel> shapeElementViewModelsToGroup)
        {
            var gpVms = gradingPointViewModelsToGroup.ToList();
            foreach (var shapeElementVm in shapeElementViewModelsToGroup)
            {
                // Grading points reached through shape elements are the target points of their
                // lines. Duplicates are merged before validation.
                var targetpointLineVms = shapeElementVm.ShapeLines;
                var gpVms2 = targetpointLineVms.Where(l => l.TargetpointOfLine != null)
                    .Select(l => l.TargetpointOfLine);

                foreach (var gpVm in gpVms2)
                {
                    if (!gpVms.Contains(gpVm))
                        gpVms.Add(gpVm);
                }
            }

            return InternalCanGradingPointsBeGrouped(gpVms, null);
        }

        public ITableItemGradingPointGroupingViewModel GroupGradingPoints(IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToGroup)
        {
            var gradingPointViewModels = gradingPointViewModelsToGroup.ToList();
            if (!gradingPointViewModels.Any())
                return null;

            var firstGpVm = gradingPointViewModels.First();
            var firstGpUserData = firstGpVm.TableItem.RefPatternPiece.SymbolInformation.TableRefGradingPointGrouping;
            var groupUserData = firstGpUserData.CreateElement_TableItemRefGradingPointGrouping();
            // The new group element takes its GradingPoints from the table before any references
            // are set.
            groupUserData.GradingPoints = firstGpUserData.GradingPoints;

            var gpUdIds = new List<Key16>();
            foreach (var gpVm in gradingPointViewModels)
            {
                // A center grading point aborts before the insert, so no group data is written for
                // that call. The element created above is then never inserted.
                if (gpVm.IsCenterGradingPoint)
                    return null;

                gpUdIds.Add(gpVm.Key);
            }

            groupUserData.ReferenceGradingPoints = gpUdIds.ToArray();

            var retVal = firstGpUserData.InsertElement_TableItemRefGradingPointGrouping(groupUserData);

            // The group is re-normalised with snapping after the insert. This relies on
            // ParentGradingPointGrouping of the first point now returning the inserted group.
            UnGroupTargetpointLines(firstGpVm.ParentGradingPointGrouping, true);

            var associatedShapeVms = firstGpVm.PatternPiece.SingleShapes;
            foreach (var shapeVm in associatedShapeVms)
                _businesses.MarkersBusiness.UpdateMarkersForPatternPiece(shapeVm, true, true, true);

            // The grouping is returned through the first point's parent, not through retVal.
            return firstGpVm.ParentGradingPointGrouping;
        }

        public ITableItemGradingPointGroupingViewModel GroupGradingPoints(IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToGroup,
            IEnumerable<IShapeElementViewModel> shapeElementViewModelsToGroup)
        {
            var gpVms = gradingPointViewModelsToGroup.ToList();
            foreach(var shapeElementVm in shapeElementViewModelsToGroup)
            {
                var targetpointLineVms = shapeElementVm.ShapeLines;
                var gpVms2 = targetpointLineVms.Where(l => l.TargetpointOfLine != null).Select(l => l.TargetpointOfLine);
                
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
            if (gradingPointGroupingViewModelsToUnGroup == null)
                return;

            var gpGroupVms = gradingPointGroupingViewModelsToUnGroup.ToList();
            if (!gpGroupVms.Any())
                return;

            var shapesToUpdateMarkers = new List<ISingleShapeViewModel>();
            foreach (var gpGroupVm in gpGroupVms)
            {
                // A group with no points adds no shapes to refresh, but it is still removed below.
                if (!gpGroupVm.GradingPoints.Any())
                    continue;

                foreach (var shapeVm in gpGroupVm.GradingPoints.First().PatternPiece.SingleShapes)
                {
                    if (!shapesToUpdateMarkers.Contains(shapeVm))
                        shapesToUpdateMarkers.Add(shapeVm);
                }
            }

            // The table is taken from the first group, so all groups passed in are expected to
            // share one pattern piece's table.
            var firstGpGroupUd = gpGroupVms.First().SymbolInformation.TableRefGradingPointGrouping;

            foreach(var gpGroupVm in gpGroupVms)
            {
                // References are cleared before the element is removed.
                firstGpGroupUd.GetElement_TableItemRefGradingPointGrouping(gpGroupVm.Key).ReferenceGradingPoints = new Key16[0];
                var result = firstGpGroupUd.RemoveElement_TableItemRefGradingPointGrouping(gpGroupVm.Key);
            }

            foreach (var shapeVm in shapesToUpdateMarkers)
                _businesses.MarkersBusiness.UpdateMarkersForPatternPiece(shapeVm, true, true, true);
        }

        public bool MoveGradingPointGroupings(IEnumerable<ITableItemGradingPointGroupingViewModel> gradingPointGroupingViewModelsToMove, 
            ISingleShapeViewModel singleShapeVm, double deltaInCmX, double deltaInCmY)
        {
            // Returns false without moving anything when no groups are given.
            if (!gradingPointGroupingViewModelsToMove.Any())
                return false;

            var gpVms = new List<ITableItemGradingPointViewModel>();
            foreach (var group in gradingPointGroupingViewModelsToMove.ToList())
            {
                // The returned points are the group's current members. The actual shift happens in
                // the PatternPieceBusiness call below.
                gpVms.AddRange(GetGpVmsOfGroupWithPositionsSetForMove(deltaInCmX, deltaInCmY, group));
            }

            if (!gpVms.Any())
                return false;

            // The move is delegated so that dimensionings follow the points.
            _businesses.PatternPieceBusiness.UpdateGradingPointAndDimensioningPositionWhenPatternPieceShapeChanged(singleShapeVm, gpVms,
                deltaInCmX, deltaInCmY, null, true, true);
            return true;
        }

        public bool MoveGradingPointGrouping(ITableItemGradingPointGroupingViewModel gradingPointGroupingViewModelToMove, 
            ISingleShapeViewModel singleShapeVm, Point offset)
        {
            if (gradingPointGroupingViewModelToMove == null)
                return false;

            var gpVms = GetGpVmsOfGroupWithPositionsSetForMove(offset.X, offset.Y, gradingPointGroupingViewModelToMove);
            if (gpVms == null || !gpVms.Any())
                return false;

            _businesses.PatternPieceBusiness.UpdateGradingPointAndDimensioningPositionWhenPatternPieceShapeChanged(singleShapeVm, gpVms,
                offset.X, offset.Y, null, true, true);

            return true;
        }

        private static IList<ITableItemGradingPointViewModel> GetGpVmsOfGroupWithPositionsSetForMove(double xOffset,
            double yOffset, ITableItemGradingPointGroupingViewModel group)
        {
            var gpVms = new List<ITableItemGradingPointViewModel>();

            foreach(var gpVm in group.GradingPoints.ToList())
            {
                gpVms.Add(gpVm);
            }

            return gpVms;
        }

        public GradingPointGroupingGrasperPositions GetGradingPointGroupGrasperPositions(
            ISingleShapeViewModel singeShapeVm, ITableItemGradingPointGroupingViewModel group)
        {
            // An empty group offers no graspers.
            if (!group.GradingPoints.Any())
                return GradingPointGroupingGrasperPositions.None;

            var retVal = GradingPointGroupingGrasperPositions.All;
            var tableDimensioning = group.GradingPoints.First().TableItem.RefPatternPiece.TableDimensioning;

            var xBlockedByMarkers = false;
            var yBlockedByMarkers = false;
            var xBlockedByDimensionings = false;
            var yBlockedByDimensionings = false;

            ITableItemGradingPointViewModel gpVmWithFixedX = null;
            ITableItemGradingPointViewModel gpVmWithFixedY = null;

            foreach (var gpVm in group.GradingPoints.ToList())
            {
                var refPosition = gpVm.GetTableItemRefPositionInfo(gpVm.TableItem.RefPatternPiece.SelectedSize);

                if (refPosition.HasFixedX)
                {
                    if (gpVmWithFixedX != null)
                    {
                        // A second point with a fixed X blocks X resizing unless both fixed points
                        // have marker references that are significant.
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

                if (refPosition.HasFixedY)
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

                var dimVmsWithRef = new List<ITableItemDimensioningViewModel>();
                foreach (var dimVm in tableDimensioning.Dimensionings)
                {
                    if (dimVm.ConcretDimensionings.Any(d => d.Key16ConcreteFirstGradingPoint.Key == gpVm.Key.Key ||
                                                            d.Key16ConcreteSecondGradingPoint.Key == gpVm.Key.Key))
                        dimVmsWithRef.Add(dimVm);
                }

                foreach (var m in dimVmsWithRef)
                {
                    var isHorizontal = m.IsHorizontal;

                    foreach (var cd in m.ConcretDimensionings)
                    {
                        if (cd.Key16ConcreteFirstGradingPoint.Key != gpVm.Key.Key &&
                            cd.Key16ConcreteSecondGradingPoint.Key != gpVm.Key.Key)
                            continue;

                        var otherGpVm = cd.Key16ConcreteFirstGradingPoint.Key == gpVm.Key.Key
                            ? cd.DimensioningSecondGradingPoint
                            : cd.DimensioningFirstGradingPoint;

                        // Only a dimensioning between two points of the same group restricts
                        // resizing. A dimensioning to an outside point does not.
                        if (otherGpVm.ParentGradingPointGrouping != gpVm.ParentGradingPointGrouping)
                            continue;

                        if (isHorizontal)
                            xBlockedByDimensionings = true;
                        else
                            yBlockedByDimensionings = true;
                    }
                }
            }

            // A horizontal restriction removes every grasper that changes X, including all four
            // corners.
            if (xBlockedByMarkers | xBlockedByDimensionings)
            {
                retVal &= ~GradingPointGroupingGrasperPositions.XMin;
                retVal &= ~GradingPointGroupingGrasperPositions.XMax;
                retVal &= ~GradingPointGroupingGrasperPositions.XMinAndYMin;
                retVal &= ~GradingPointGroupingGrasperPositions.XMinAndYMax;
                retVal &= ~GradingPointGroupingGrasperPositions.XMaxAndYMin;
                retVal &= ~GradingPointGroupingGrasperPositions.XMaxAndYMax;
            }

            if (yBlockedByMarkers | yBlockedByDimensionings)
            {
                retVal &= ~GradingPointGroupingGrasperPositions.YMin;
                retVal &= ~GradingPointGroupingGrasperPositions.YMax;
                retVal &= ~GradingPointGroupingGrasperPositions.XMinAndYMin;
                retVal &= ~GradingPointGroupingGrasperPositions.XMinAndYMax;
                retVal &= ~GradingPointGroupingGrasperPositions.XMaxAndYMin;
                retVal &= ~GradingPointGroupingGrasperPositions.XMaxAndYMax;
            }

            if (gpVmWithFixedX != null || gpVmWithFixedY != null)
            {
                var surroundingRectangle = GetSurroundingRectangleForSize(singeShapeVm, group);

                // This step is skipped when markers already block X, because all X graspers are
                // gone by then.
                if (gpVmWithFixedX != null && !xBlockedByMarkers)
                {
                    var refPosition = gpVmWithFixedX.GetTableItemRefPositionInfo(singeShapeVm.SelectedSize);
                    // The grasper on the edge where the fixed-X point sits is removed, so that
                    // edge cannot be dragged away from the fixed point. Only one side is removed,
                    // the min side first.
                    if (surroundingRectangle.Item1.X.AlmostEquals(refPosition.GetMigratedPosition().X))
                    {
                        retVal &= ~GradingPointGroupingGrasperPositions.XMin;
                        retVal &= ~GradingPointGroupingGrasperPositions.XMinAndYMin;
                        retVal &= ~GradingPointGroupingGrasperPositions.XMinAndYMax;
                    }
                    else if (surroundingRectangle.Item2.X.AlmostEquals(refPosition.GetMigratedPosition().X))
                    {
                        retVal &= ~GradingPointGroupingGrasperPositions.XMax;
                        retVal &= ~GradingPointGroupingGrasperPositions.XMaxAndYMin;
                        retVal &= ~GradingPointGroupingGrasperPositions.XMaxAndYMax;
                    }
                }

                if (gpVmWithFixedY != null && !yBlockedByMarkers)
                {
                    var refPosition = gpVmWithFixedY.GetTableItemRefPositionInfo(singeShapeVm.SelectedSize);
                    if (surroundingRectangle.Item1.Y.AlmostEquals(refPosition.GetMigratedPosition().Y))
                    {
                        retVal &= ~GradingPointGroupingGrasperPositions.YMin;
                        retVal &= ~GradingPointGroupingGrasperPositions.XMinAndYMin;
                        retVal &= ~GradingPointGroupingGrasperPositions.XMaxAndYMin;
                    }
                    else if (surroundingRectangle.Item2.Y.AlmostEquals(refPosition.GetMigratedPosition().Y))
                    {
                        retVal &= ~GradingPointGroupingGrasperPositions.YMax;
                        retVal &= ~GradingPointGroupingGrasperPositions.XMinAndYMax;
                        retVal &= ~GradingPointGroupingGrasperPositions.XMaxAndYMax;
                    }
                }
            }

            return retVal;
        }

        public bool ScaleGradingPointGroup(ITableItemGradingPointGroupingViewModel group, 
            ISingleShapeViewModel singeShapeVm, GradingPointGroupingGrasperPositions grasperPositions, Point offset)
        {
            if (group == null || !group.GradingPoints.Any() || grasperPositions == GradingPointGroupingGrasperPositions.None)
                return false;

            var xOffset = offset.X;
            var yOffset = offset.Y;

            // When every X-related flag is set together, the call returns false without scaling.
            // The switches below only match a value equal to one single member, not a combination
            // of flags.
            if (grasperPositions.HasFlag(GradingPointGroupingGrasperPositions.XMin) && grasperPositions.HasFlag(GradingPointGroupingGrasperPositions.XMax)
                    && grasperPositions.HasFlag(GradingPointGroupingGrasperPositions.XMinAndYMin) && grasperPositions.HasFlag(GradingPointGroupingGrasperPositions.XMinAndYMax)
                    && grasperPositions.HasFlag(GradingPointGroupingGrasperPositions.XMaxAndYMin) && grasperPositions.HasFlag(GradingPointGroupingGrasperPositions.XMaxAndYMax)
                    && grasperPositions.HasFlag(GradingPointGroupingGrasperPositions.XMinAndYMinAndYMax) && grasperPositions.HasFlag(GradingPointGroupingGrasperPositions.XMaxAndYMinAndYMax))
            {
                return false;
            }

            // A corner grasper such as XMinAndYMin matches here and again in the Y switch below,
            // so one drag scales both axes.
            switch (grasperPositions)
            {
                case GradingPointGroupingGrasperPositions.XMin:
                case GradingPointGroupingGrasperPositions.XMinAndYMin:
                case GradingPointGroupingGrasperPositions.XMinAndYMax:
                    ScaleGradingPoints(singeShapeVm, group, true, xOffset, GradingPointGroupingGrasperPositions.XMin);
                    break;
                case GradingPointGroupingGrasperPositions.XMax:
                case GradingPointGroupingGrasperPositions.XMaxAndYMin:
                case GradingPointGroupingGrasperPositions.XMaxAndYMax:
                    ScaleGradingPoints(singeShapeVm, group, true, xOffset, GradingPointGroupingGrasperPositions.XMax);
                    break;
            }

            switch (grasperPositions)
            {
                case GradingPointGroupingGrasperPositions.YMin:
                case GradingPointGroupingGrasperPositions.XMinAndYMin:
                case GradingPointGroupingGrasperPositions.XMaxAndYMin:
                    ScaleGradingPoints(singeShapeVm, group, false, yOffset, GradingPointGroupingGrasperPositions.YMin);
                    break;
                case GradingPointGroupingGrasperPositions.YMax:
                case GradingPointGroupingGrasperPositions.XMinAndYMax:
                case GradingPointGroupingGrasperPositions.XMaxAndYMax:
                    ScaleGradingPoints(singeShapeVm, group, false, yOffset, GradingPointGroupingGrasperPositions.YMax);
                    break;
            }

            // Markers are refreshed only for the dragged shape here, not for every shape of the
            // pattern piece.
            _businesses.MarkersBusiness.UpdateMarkersForPatternPiece(singeShapeVm);

            return true;
        }

        public bool CanAddGradingPointsToGroup(ITableItemGradingPointGroupingViewModel group,
            IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToAddToGroup)
        {
            if (group == null || gradingPointViewModelsToAddToGroup == null)
                return false;

            // The candidate set is the group's current points plus the new ones, so the full
            // resulting group is validated.
            var gpVmsToAdd = group.GradingPoints.ToList();
            var addedCount = 0;
            foreach (var gpVm in gradingPointViewModelsToAddToGroup)
            {
                if (!gpVmsToAdd.Contains(gpVm))
                {
                    addedCount++;
                    gpVmsToAdd.Add(gpVm);
                }
            }

            // Adding is refused when none of the given points is new to the group.
            if (!gpVmsToAdd.Any() || addedCount == 0)
                return false;

            return InternalCanGradingPointsBeGrouped(gpVmsToAdd, group);
        }

        public bool CanAddGradingPointsToGroup(ITableItemGradingPointGroupingViewModel group,
            IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToAddToGroup,
            IEnumerable<IShapeElementViewModel> shapeElementViewModelsToGroup)
        {
            var gpVms = gradingPointViewModelsToAddToGroup.ToList();
            foreach (var shapeElementVm in shapeElementViewModelsToGroup)
            {
                var targetpointLineVms = shapeElementVm.ShapeLines;
                var gpVms2 = targetpointLineVms.Where(l => l.TargetpointOfLine != null).Select(l => l.TargetpointOfLine);
                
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
            if (group == null || gradingPointViewModelsToAddToGroup == null)
                return false;

            var gpVms = gradingPointViewModelsToAddToGroup.ToList();
            if (!gpVms.Any())
                return false;

            // The new keys are appended to the existing references without a duplicate check.
            var newGpKeys = group.TableItem.ReferenceGradingPoints.ToList();
            foreach (var gpVm in gpVms)
            {
                if (gpVm.IsCenterGradingPoint)
                    return false;

                newGpKeys.Add(gpVm.Key);
            }

            group.TableItem.ReferenceGradingPoints = newGpKeys.ToArray();
            UnGroupTargetpointLines(group);

            // Markers are refreshed on every shape of the piece after re-normalising.
            var associatedShapeVms = group.GradingPoints.First().PatternPiece.SingleShapes;
            foreach (var shapeVm in associatedShapeVms)
                _businesses.MarkersBusiness.UpdateMarkersForPatternPiece(shapeVm, true, true, true);

            return true;
        }

        public bool AddGradingPointsToGroup(ITableItemGradingPointGroupingViewModel group,
            IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToAddToGroup,
            IEnumerable<IShapeElementViewModel> shapeElementViewModelsToAddToGroup)
        {
            var gpVms = gradingPointViewModelsToAddToGroup.ToList();
            foreach (var shapeElementVm in shapeElementViewModelsToAddToGroup)
            {
                var targetpointLineVms = shapeElementVm.ShapeLines;
                var gpVms2 = targetpointLineVms.Where(l => l.TargetpointOfLine != null)
                    .Select(l => l.TargetpointOfLine);

                foreach (var gpVm in gpVms2)
                {
                    // Center points taken from shape lines are skipped here. Center points passed
                    // in directly make AddGradingPointsToGroup return false.
                    if(gpVm.IsCenterGradingPoint)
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

            var gpVms = gradingPointViewModelsToRemoveFromGroup.ToList();
            if (!gpVms.Any())
                return false;

            var gpGroupCurrentGpKeys = group.TableItem.ReferenceGradingPoints.ToList();
            // At least two points must stay in the group after removal. For example, removing 2
            // points from a group of 3 is refused.
            if (gpGroupCurrentGpKeys.Count - gpVms.Count < 2)
                return false;

            foreach (var gpVm in gpVms)
            {
                // Every point to remove must currently be referenced by the group.
                if (!gpGroupCurrentGpKeys.Contains(gpVm.Key))
                    return false;
            }

            return true;
        }

        public bool RemoveGradingPointsFromGroup(IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToRemoveFromGroup)
        {
            var gpVms = gradingPointViewModelsToRemoveFromGroup.ToList();

            var patternPiecesToUpdateMarkers = new HashSet<ITableItemFabricPieceViewModel>();

            var groupsRemovedFrom = new List<ITableItemGradingPointGroupingViewModel>();
            foreach (var gpVm in gpVms)
            {
                if (!groupsRemovedFrom.Contains(gpVm.ParentGradingPointGrouping))
                {
                    groupsRemovedFrom.Add(gpVm.ParentGradingPointGrouping);
                }
            }

            if (!groupsRemovedFrom.Any())
                return false;

            var dataChanged = false;
            foreach (var group in groupsRemovedFrom)
            {
                // Points without a group yield a null entry, which is skipped here.
                if (group == null)
                    continue;

                var gpsToRemove = gpVms.Where(g => g.ParentGradingPointGrouping == group).ToList();
                if (gpsToRemove.Any())
                {
                    var patternPiece = gpsToRemove.First().PatternPiece;
                    patternPiecesToUpdateMarkers.Add(patternPiece);

                    var currentGpKeys = group.TableItem.ReferenceGradingPoints.ToList();
                    foreach (var gpVm in gpsToRemove)
                    {
                        if (!gpVm.IsCenterGradingPoint)
                            return false;

                        if (!currentGpKeys.Contains(gpVm.Key))
                            return false;

                        currentGpKeys.Remove(gpVm.Key);
                        dataChanged = true;
                    }

                    group.TableItem.ReferenceGradingPoints = currentGpKeys.ToArray();

                    // A group left with fewer than two references is deleted outright. Otherwise
                    // it is re-normalised.
                    if (group.TableItem.ReferenceGradingPoints.Length < 2)
                    {
                        var tableGrouping = patternPiece.TableItem.RefPatternPiece.SymbolInformation.TableRefGradingPointGrouping;
                        tableGrouping.GetElement_TableItemRefGradingPointGrouping(group.Key).ReferenceGradingPoints = new Key16[0];
                        var removed = tableGrouping.RemoveElement_TableItemRefGradingPointGrouping(group.Key);
                    }
                    else
                    {
                        UnGroupTargetpointLines(group);
                    }
                }
            }

            // Markers are refreshed only when at least one key was actually removed.
            if (!dataChanged)
                return false;

            //更新标注
            foreach (var patternPieceToUpdateMarkers in patternPiecesToUpdateMarkers)
            {
                foreach (var shapeVm in patternPieceToUpdateMarkers.SingleShapes)
                    _businesses.MarkersBusiness.UpdateMarkersForPatternPiece(shapeVm, true, true, true);
            }

            return true;
        }

        public bool RemoveGradingPointsFromGroup(IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToRemoveFromGroup,
            IEnumerable<IShapeElementViewModel> shapeElementViewModelsToRemoveFromGroup)
        {
            var gpVms = gradingPointViewModelsToRemoveFromGroup.ToList();
            foreach (var shapeElementVm in shapeElementViewModelsToRemoveFromGroup)
            {
                var targetpointLineVms = shapeElementVm.ShapeLines;
                var gpVms2 = targetpointLineVms.Where(l => l.TargetpointOfLine != null)
                    .Select(l => l.TargetpointOfLine);

                foreach (var gpVm in gpVms2)
                {
                    if (!gpVms.Contains(gpVm))
                        gpVms.Add(gpVm);
                }
            }

            return RemoveGradingPointsFromGroup(gpVms);
        }

        internal void UnGroupTargetpointLines(ITableItemGradingPointGroupingViewModel group, bool updateSizes = true)
        {
            var gpVms = group.GradingPoints.ToList();
            if (!gpVms.Any())
                return;

            var singleShapeVms = gpVms.First().PatternPiece.SingleShapes.ToList();

            foreach (var singleShapeVm in singleShapeVms)
            {
                var refPositionsTouched =
                    new Dictionary<ITableItemGradingPointViewModel, ITableItemRefPositionInfoBaseViewModel>();
                foreach (var gpVm in gpVms)
                {
                    var gp = gpVm.GetTableItemRefPositionInfo(singleShapeVm.SelectedSize);
                    // Points without a ref position for this size are left out of both snapping
                    // and normalising.
                    if (gp != null)
                        refPositionsTouched.Add(gpVm, gp);
                }

                if (updateSizes)
                    ReCalculatePositionsOfMarkerGpsToFitInBasedOnConcreteDimensionings(refPositionsTouched, group,
                        singleShapeVm);

                var surroundingRectRefPosition = GetSurroundingRectangleForSize(singleShapeVm, group);
                // The box is null only when the group has no points, and then no shape is
                // processed.
                if (surroundingRectRefPosition == null) return;

                foreach (var keyValuePair in refPositionsTouched)
                {
                    var refPosition = keyValuePair.Value;

                    if (refPosition.GetMigratedPosition().X.Equals(surroundingRectRefPosition.Item1.X))
                        refPosition.SetPos(new Position<double>(0d, refPosition.Position.Y));
                    else if (refPosition.GetMigratedPosition().X.Equals(surroundingRectRefPosition.Item2.X))
                        refPosition.SetPos(new Position<double>(1d, refPosition.Position.Y));
                    else
                    {
                        // This maps the rotated X into the group's bounding box as a fraction from
                        // 0 to 1. For example, with min X 10, max X 30 and a point at 15, the
                        // result is (15 - 10) / (30 - 10) = 0.25. Points exactly on an edge take
                        // the branches above, so a box of zero width never reaches this division.
                        var newPosValueX =
                            (refPosition.GetMigratedPosition().X - surroundingRectRefPosition.Item1.X) /
                            (surroundingRectRefPosition.Item2.X - surroundingRectRefPosition.Item1.X);

                        // The value is clamped to 0..1 because the positions may have been snapped
                        // by ReCalculatePositionsOfMarkerGpsToFitInBasedOnConcreteDimensionings
                        // and can fall slightly outside the box.
                        if (newPosValueX > 1d)
                            newPosValueX = 1d;
                        else if (newPosValueX < 0d)
                            newPosValueX = 0d;

                        refPosition.SetPos(new Position<double>(newPosValueX, refPosition.Position.Y));
                    }

                    if (refPosition.GetMigratedPosition().Y.Equals(surroundingRectRefPosition.Item1.Y))
                        refPosition.SetPos(new Position<double>(refPosition.Position.X, 0d));
                    else if (refPosition.GetMigratedPosition().Y.Equals(surroundingRectRefPosition.Item2.Y))
                        refPosition.SetPos(new Position<double>(refPosition.Position.X, 1d));
                    else
                    {
                        // This is the same normalisation for Y. For example, min Y 0, max Y 40 and
                        // a point at 30 give 0.75.
                        var newPosValueY =
                            (refPosition.GetMigratedPosition().Y - surroundingRectRefPosition.Item1.Y) /
                            (surroundingRectRefPosition.Item2.Y - surroundingRectRefPosition.Item1.Y);

                        if (newPosValueY > 1d)
                            newPosValueY = 1d;
                        else if (newPosValueY < 0d)
                            newPosValueY = 0d;

                        refPosition.SetPos(new Position<double>(refPosition.Position.X, newPosValueY));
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
            var groupGps = group.GradingPoints.ToList();

            if (!groupGps.Any())
                return null;

            var refGpVms = new List<ITableItemRefPositionInfoBaseViewModel>();
            foreach (var groupGp in groupGps)
            {
                var refGp = groupGp.GetTableItemRefPositionInfo(singeShapeVm.SelectedSize);
                if (refGp != null)
                    refGpVms.Add(refGp);
            }

            double minX;
            double maxX;
            double minY;
            double maxY;

            // Coordinates are taken after applying the piece's display rotation, so the box is
            // axis-aligned in the rotated view, not in raw pattern coordinates.
            var rotationAngle = singeShapeVm.GetSelectedGraphicsDisplaySetting().RotationAngle;

            // The target point positions are used when unlinking before a scale; the stored
            // positions are used otherwise.
            if (calculateFromTargetpoint)
            {
                // The Concat sentinels stop Min and Max from throwing on an empty sequence. If no
                // point has a ref position for the size, the box runs from double.MaxValue to
                // double.MinValue.
                minX = refGpVms.Select(r => ShapeTransformationHelper.GetXForPatternPieceRotation(
                    r.PositionInfo.TargetpointPosition, rotationAngle)).Concat(new double[] {double.MaxValue}).Min();
                maxX = refGpVms.Select(r => ShapeTransformationHelper.GetXForPatternPieceRotation(
                    r.PositionInfo.TargetpointPosition, rotationAngle)).Concat(new double[] {double.MinValue}).Max();
                minY = refGpVms.Select(r => ShapeTransformationHelper.GetYForPatternPieceRotation(
                    r.PositionInfo.TargetpointPosition, rotationAngle)).Concat(new double[] {double.MaxValue}).Min();
                maxY = refGpVms.Select(r => ShapeTransformationHelper.GetYForPatternPieceRotation(
                    r.PositionInfo.TargetpointPosition, rotationAngle)).Concat(new double[] {double.MinValue}).Max();
            }
            else
            {
                minX = refGpVms.Select(r => ShapeTransformationHelper.GetXForPatternPieceRotation(
                    r.PositionInfo.Position, rotationAngle)).Concat(new double[] {double.MaxValue}).Min();
                maxX = refGpVms.Select(r => ShapeTransformationHelper.GetXForPatternPieceRotation(
                    r.PositionInfo.Position, rotationAngle)).Concat(new double[] {double.MinValue}).Max();
                minY = refGpVms.Select(r => ShapeTransformationHelper.GetYForPatternPieceRotation(
                    r.PositionInfo.Position, rotationAngle)).Concat(new double[] {double.MaxValue}).Min();
                maxY = refGpVms.Select(r => ShapeTransformationHelper.GetYForPatternPieceRotation(
                    r.PositionInfo.Position, rotationAngle)).Concat(new double[] {double.MinValue}).Max();
            }

            return new Tuple<Position<double>, Position<double>>(new Position<double>(minX, minY), new Position<double>(maxX, maxY));
        }

        internal void ScaleGradingPoints(ISingleShapeViewModel singeShapeVm, ITableItemGradingPointGroupingViewModel group,
            bool resizeX, double distance, GradingPointGroupingGrasperPositions grasperPosition)
        {
            var groupPoints = group.GradingPoints.ToList();

            UnGroupTargetpointLinesIfNeeded(singeShapeVm, group, groupPoints, resizeX);

            if (resizeX)
            {
                foreach (var gp in groupPoints)
                {
                    double newPositionValue;

                    var gpPosition = gp.GetTableItemRefPositionInfo(singeShapeVm.SelectedSize);

                    // The move is the drag distance weighted by the point's relative position. For
                    // example, with distance 8 and relative X 0.25, an XMin drag moves the point 8
                    // * 0.25 = 2, and an XMax drag moves it 8 * (1 - 0.25) = 6.
                    if (grasperPosition == GradingPointGroupingGrasperPositions.XMin)
                        newPositionValue = (distance * gpPosition.Position.X);
                    else
                        newPositionValue = (distance * (1d - gpPosition.Position.X));

                    IList<ITableItemGradingPointViewModel> newChangePositionList = new List<ITableItemGradingPointViewModel>();
                    newChangePositionList.Add(gp);
                    _businesses.MarkersBusiness.AddDependentGradingPoints(singeShapeVm, newChangePositionList,
                        true, null, false, group);

                    // Dependents from the same group are dropped here because each is moved by its
                    // own pass of the outer loop. Leaving them in would move them twice.
                    foreach (var newChangePositionVm in newChangePositionList.ToList())
                    {
                        if (newChangePositionVm == gp) continue;

                        if (newChangePositionVm.ParentGradingPointGrouping == gp.ParentGradingPointGrouping)
                        {
                            newChangePositionList.Remove(newChangePositionVm);
                        }
                    }

                    _businesses.MarkersBusiness.MoveGradingPointsOfPatternPiece(singeShapeVm, newChangePositionList,
                        newPositionValue, 0d, false);
                }
            }
            else
            {
                foreach (var gp in groupPoints)
                {
                    double newPositionValue;

                    var gpPosition = gp.GetTableItemRefPositionInfo(singeShapeVm.SelectedSize);

                    // This is the same weighting for Y. For example, with distance 8 and relative
                    // Y 0.5, either edge moves the point 4.
                    if (grasperPosition == GradingPointGroupingGrasperPositions.YMin)
                        newPositionValue = (distance * gpPosition.Position.Y);
                    else
                        newPositionValue = (distance * (1d - gpPosition.Position.Y));

                    IList<ITableItemGradingPointViewModel> newChangePositionList = new List<ITableItemGradingPointViewModel>();
                    newChangePositionList.Add(gp);
                    _businesses.MarkersBusiness.AddDependentGradingPoints(singeShapeVm, newChangePositionList,
                        false, null, false, group);

                    // Same-group dependents are removed so each group point is moved once, by its
                    // own iteration.
                    foreach (var newChangePositionVm in newChangePositionList.ToList())
                    {
                        if (newChangePositionVm == gp) continue;

                        if (newChangePositionVm.ParentGradingPointGrouping == gp.ParentGradingPointGrouping)
                        {
                            newChangePositionList.Remove(newChangePositionVm);
                        }
                    }

                    _businesses.MarkersBusiness.MoveGradingPointsOfPatternPiece(singeShapeVm, newChangePositionList,
                        0d, newPositionValue, false);
                }
            }
        }

        private void UnGroupTargetpointLinesIfNeeded(ISingleShapeViewModel singeShapeVm, ITableItemGradingPointGroupingViewModel group,
            List<ITableItemGradingPointViewModel> groupPoints, bool resizeX)
        {
            var surroundingRectangle = GetSurroundingRectangleForSize(singeShapeVm, group, true);
            var needsUnGroup = false;

            if (resizeX)
            {
                // A group with zero width in X cannot be re-normalised, so it is never unlinked
                // for an X resize.
                if (!(surroundingRectangle.Item2.X - surroundingRectangle.Item1.X).AlmostEquals(0d))
                {
                    foreach (var gp in groupPoints)
                    {
                        var refPosition = gp.GetTableItemRefPositionInfo(singeShapeVm.SelectedSize);
                        var x = ShapeTransformationHelper.GetXForPatternPieceRotation(refPosition.PositionInfo.TargetpointPosition,
                            singeShapeVm.GetSelectedGraphicsDisplaySetting().RotationAngle);
                        if (x.AlmostEquals(surroundingRectangle.Item1.X))
                        {
                            // Only the first point found on the target-point min edge is checked.
                            // Unlinking happens only when that point's relative position is still
                            // 0.
                            needsUnGroup = refPosition.Position.X.AlmostEquals(0d);
                            break;
                        }
                    }
                }
            }
            else
            {
                if (!(surroundingRectangle.Item2.Y - surroundingRectangle.Item1.Y).AlmostEquals(0d))
                {
                    foreach (var gp in groupPoints)
                    {
                        var refPosition = gp.GetTableItemRefPositionInfo(singeShapeVm.SelectedSize);
                        var y = ShapeTransformationHelper.GetYForPatternPieceRotation(refPosition.PositionInfo.TargetpointPosition,
                            singeShapeVm.GetSelectedGraphicsDisplaySetting().RotationAngle);
                        if (y.AlmostEquals(surroundingRectangle.Item1.Y))
                        {
                            needsUnGroup = refPosition.Position.Y.AlmostEquals(0d);
                            break;
                        }
                    }
                }
            }

            // updateSizes is false here so the scale does not snap positions while the user drags.
            if (needsUnGroup)
                UnGroupTargetpointLines(group, false);
        }

        private bool InternalCanGradingPointsBeGrouped(IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToGroup,
            ITableItemGradingPointGroupingViewModel group = null)
        {
            var gradingPointViewModels = gradingPointViewModelsToGroup.ToList();

            // A grouping needs at least two points.
            if (gradingPointViewModels.Count < 2) return false;

            // Assert all grading points belong to same shape element
            var keyOfShapeElement = gradingPointViewModels[0].ShapeElementKey.Key;
            for (var index = 1; index < gradingPointViewModels.Count; index++)
            {
                if (gradingPointViewModels[index].ShapeElementKey.Key != keyOfShapeElement)
                    return false;
            }

            var selectedSize = gradingPointViewModels.First().TableItem.RefPatternPiece.SelectedSize;

            foreach (var gradingPointViewModel in gradingPointViewModels)
            {
                if (group == null)
                {
                    // For a new group no point may already be grouped. When adding to a group,
                    // points may only already belong to that same group.
                    if (gradingPointViewModel.ParentGradingPointGrouping != null)
                        return false;
                }
                else
                {
                    if (gradingPointViewModel.ParentGradingPointGrouping != null)
                    {
                        if (gradingPointViewModel.ParentGradingPointGrouping != group)
                            return false;
                    }
                }
            }

            var gpVmsWithFixedX = gradingPointViewModels
                .Where(g => !g.IsCenterGradingPoint && g.GetTableItemRefPositionInfo(selectedSize).HasFixedX).ToList();
            var gpVmsWithFixedY = gradingPointViewModels
                .Where(g => !g.IsCenterGradingPoint && g.GetTableItemRefPositionInfo(selectedSize).HasFixedY).ToList();

            // Two fixed-X points that are the ends of one shape line and have a marker reference
            // count as one, because the other end is dropped from the list.
            foreach (var gp in gpVmsWithFixedX.ToList())
            {
                var refPosition = gp.GetTableItemRefPositionInfo(selectedSize);
                if (refPosition.IsOnShapeLine && _businesses.GradingPointBusiness.HasMarkerReference(gp))
                {
                    var shapeLine = (ITableItemShapeLineViewModel)refPosition;
                    var otherGp = _businesses.MarkersBusiness.GetOtherGradingPointOfLine(shapeLine.Line, gp);
                    if (otherGp != null && gpVmsWithFixedX.Contains(otherGp))
                        gpVmsWithFixedX.Remove(otherGp);
                }
            }

            foreach (var gp in gpVmsWithFixedY.ToList())
            {
                var refPosition = gp.GetTableItemRefPositionInfo(selectedSize);
                if (refPosition.IsOnShapeLine && _businesses.GradingPointBusiness.HasMarkerReference(gp))
                {
                    var shapeLine = (ITableItemShapeLineViewModel)refPosition;
                    var otherGp = _businesses.MarkersBusiness.GetOtherGradingPointOfLine(shapeLine.Line, gp);
                    if (otherGp != null && gpVmsWithFixedY.Contains(otherGp))
                        gpVmsWithFixedY.Remove(otherGp);
                }
            }

            // At most one point fixed in each axis may remain.
            if (gpVmsWithFixedX.Count > 1 || gpVmsWithFixedY.Count > 1)
                return false;

            var horizontalDependencies = new HashSet<int>();
            var verticalDependencies = new HashSet<int>();

            foreach (var gp in gradingPointViewModels)
            {
                // Reference and mirror points can never be grouped.
                if (gp.IsReferencePoint || gp.IsMirrorPoint)
                    return false;
            }

            foreach (var gp in gradingPointViewModels)
            {
                if (!gp.GetTableItemRefPositionInfo(selectedSize).HasFixedX)
                {
                    foreach (var dependent in _businesses.GradingPointBusiness.GetAllDependentItems(gp, true))
                    {
                        if (!gradingPointViewModels.Contains(dependent))
                            continue;

                        var low = Math.Min(gp.Key.Key, dependent.Key.Key);
                        var high = Math.Max(gp.Key.Key, dependent.Key.Key);
                        // The two ushort keys are packed into one int with the smaller key in the
                        // high 16 bits, so a pair gets the same value in either order. For
                        // example, keys 3 and 7 give 3 << 16 | 7 = 196615. A second distinct pair
                        // on the same axis rejects the grouping.
                        horizontalDependencies.Add(low << 16 | high);
                        if (horizontalDependencies.Count > 1)
                            return false;
                    }
                }

                if (!gp.GetTableItemRefPositionInfo(selectedSize).HasFixedY)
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

            // A dependency inside the selection on an axis is not allowed together with a fixed
            // point on that same axis.
            if (verticalDependencies.Count > 0 && gpVmsWithFixedY.Count >= 1 ||
                horizontalDependencies.Count > 0 && gpVmsWithFixedX.Count >= 1)
                return false;

            // Assert no other dependencies are used
            foreach (var gp in gradingPointViewModels)
            {
                // No point may directly reference another point of the selection.
                foreach (var dependencyViewModel in gp.Dependencies)
                {
                    if (gradingPointViewModels.Contains(dependencyViewModel.ReferencedGradingPoint))
                        return false;
                }
            }

            // Each existing group that references the selection must be referenced through a
            // single grading point. A second, different, non-center point referencing the same
            // group rejects the grouping. Points already in a group are checked once per group.
            var groupsMarkedBy = new Dictionary<ushort/*groupid*/, ushort /*gpid*/>();
            var handledGroupIds = new List<ushort>();
            foreach (var gp in gradingPointViewModels)
            {
                if (gp.ParentGradingPointGrouping != null)
                {
                    if (handledGroupIds.Contains(gp.ParentGradingPointGrouping.Key.Key))
                        continue;

                    handledGroupIds.Add(gp.ParentGradingPointGrouping.Key.Key);
                }

                foreach (var referencingGp in _businesses.GradingPointBusiness.GetAllReferencingItems(gp, true))
                {
                    var gpGroup = referencingGp.ParentGradingPointGrouping;
                    if (gpGroup == null)
                        continue;

                    if (groupsMarkedBy.ContainsKey(gpGroup.Key.Key))
                    {
                        if (groupsMarkedBy[gpGroup.Key.Key] == gp.Key.Key || gp.IsCenterGradingPoint)
                            continue;

                        return false;
                    }

                    groupsMarkedBy.Add(gpGroup.Key.Key, gp.Key.Key);
                }
            }

            // This repeats the marker check above for the vertical direction.
            var groupsReferencedBy = new Dictionary<ushort/*groupid*/, ushort /*gpid*/>();
            handledGroupIds = new List<ushort>();
            foreach (var gp in gradingPointViewModels)
            {
                if (gp.ParentGradingPointGrouping != null)
                {
                    if (handledGroupIds.Contains(gp.ParentGradingPointGrouping.Key.Key))
                        continue;

                    handledGroupIds.Add(gp.ParentGradingPointGrouping.Key.Key);
                }

                foreach (var referencingGp in _businesses.GradingPointBusiness.GetAllReferencingItems(gp, false))
                {
                    var gpGroup = referencingGp.ParentGradingPointGrouping;
                    if (gpGroup == null)
                        continue;

                    if (groupsReferencedBy.ContainsKey(gpGroup.Key.Key))
                    {
                        if (groupsReferencedBy[gpGroup.Key.Key] == gp.Key.Key || gp.IsCenterGradingPoint)
                            continue;

                        return false;
                    }

                    groupsReferencedBy.Add(gpGroup.Key.Key, gp.Key.Key);
                }
            }

            // When any candidate is already grouped, that group's graspers limit what may be
            // combined with it.
            var gpVmMaker = gradingPointViewModels.FirstOrDefault(g => g.ParentGradingPointGrouping != null);
            var gpGroupOfMaster = gpVmMaker?.ParentGradingPointGrouping;
            var makerSingleShapeVm = gradingPointViewModels[0].PatternPiece.GetSingleShape(selectedSize);
            // Center points are left out of the combination check.
            var gpVmsIgnoringMaker = gradingPointViewModels.Where(g => !g.IsCenterGradingPoint).ToList();

            if (gpGroupOfMaster != null)
                return CheckIfMarkerRestrictionsAreOkWhereMakerIsInvolved(gpVmsIgnoringMaker, makerSingleShapeVm, gpGroupOfMaster);

            return true;
        }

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

            var grasperPositionsFromMaker =
                GetGradingPointGroupGrasperPositions(makerSingleShapeVm, gpGroupOfMaster);

            // An inner horizontal dependency is refused while the existing group can still be
            // resized in X.
            if ((grasperPositionsFromMaker.HasFlag(GradingPointGroupingGrasperPositions.XMin) ||
                 grasperPositionsFromMaker.HasFlag(GradingPointGroupingGrasperPositions.XMax)) &&
                restrictionComesOutOfTheCombination)
            {
                return false;
            }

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

            // An inner vertical dependency is refused while the existing group can still be
            // resized in Y.
            if ((grasperPositionsFromMaker.HasFlag(GradingPointGroupingGrasperPositions.YMin) ||
                 grasperPositionsFromMaker.HasFlag(GradingPointGroupingGrasperPositions.YMax)) &&
                restrictionComesOutOfTheCombination)
            {
                return false;
            }
            
            return true;
        }

        private void ReCalculatePositionsOfMarkerGpsToFitInBasedOnConcreteDimensionings(
            Dictionary<ITableItemGradingPointViewModel, ITableItemRefPositionInfoBaseViewModel> refPositionsTouched,
            ITableItemGradingPointGroupingViewModel group, ISingleShapeViewModel singeShapeVm)
        {
            var surroundingRectangle = GetSurroundingRectangleForSize(singeShapeVm, group);
            var i = 0;

            var foundHorizontalDimsForGpVmIndices = new Dictionary<int, int>();
            var gpVmsUsedForGroups = new Dictionary<KeyValuePair<ITableItemGradingPointViewModel, ITableItemRefPositionInfoBaseViewModel>, int>();

            // Touched points whose X values are almost equal fall into one column, and each column
            // gets an index. foundHorizontalDimsForGpVmIndices counts the members of each column.
            // A point is compared against every point already placed, so it joins the first column
            // that matches.
            foreach (var keyValuePair in refPositionsTouched)
            {
                var foundGroup = false;
                foreach (var refPositionTouched in gpVmsUsedForGroups.ToList())
                {
                    if (keyValuePair.Value.X.AlmostEquals(refPositionTouched.Key.Value.X))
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
                // Only columns with three or more points are snapped to a single X. Pairs and
                // single points keep their positions.
                if (foundHorizontalDimsForGpVmIndices[groupid] < 3)
                    continue;

                var gpVmsInGroup = gpVmsUsedForGroups.Where(g => g.Value == groupid).Select(m => m.Key).ToList();

                double xForGroup;
                // By default a column is snapped to its smallest X when its first member lies on
                // the box's min edge, and to its largest X otherwise. The Concat sentinel only
                // matters for an empty column, which cannot occur here.
                if (gpVmsInGroup.First().Value.X.AlmostEquals(surroundingRectangle.Item1.X))
                    xForGroup = gpVmsInGroup.Select(g => g.Value.GetMigratedPosition().X).Concat(new double[] {double.MaxValue}).Min();
                else
                    xForGroup = gpVmsInGroup.Select(g => g.Value.GetMigratedPosition().X).Concat(new double[] {double.MinValue}).Max();

                // The first member with a horizontal dimensioning or a relative horizontal
                // dependency overrides the default, and the column takes that member's X. This
                // keeps dimensioned or dependent points where they are.
                foreach (var gpVmInGroup in gpVmsInGroup)
                {
                    var dimVms = _businesses.DimensioningBusiness.GetDimensioningsOfGradingPoint(gpVmInGroup.Key);
                    if (dimVms.Any() && dimVms.FirstOrDefault(dim => dim.IsHorizontal) != null)
                    {
                        xForGroup = gpVmInGroup.Value.GetMigratedPosition().X;
                        break;
                    }

                    if (gpVmInGroup.Key.Dependencies.Any(dependency =>
                            dependency.DependencyType == GradingPointDependencyType.Relative &&
                            dependency.Orientation == GradingPointDependencyOrientation.Horizontal))
                    {
                        xForGroup = gpVmInGroup.Value.GetMigratedPosition().X;
                        break;
                    }
                }

                foreach (var gpVmInGroup in gpVmsInGroup)
                {
                    gpVmInGroup.Value.SetMigratedPosition(new Point(xForGroup, gpVmInGroup.Value.GetMigratedPosition().Y));
                }
            }

            var gpVmsUsedForGroupsVertical = new Dictionary<KeyValuePair<ITableItemGradingPointViewModel, ITableItemRefPositionInfoBaseViewModel>, int>();
            var foundVerticalDimsForGpVmIndices = new Dictionary<int, int>();
            var index = 0;

            foreach (var keyValuePair in refPositionsTouched)
            {
                var foundGroup = false;
                foreach (var refPositionTouched in gpVmsUsedForGroupsVertical.ToList())
                {
                    if (keyValuePair.Value.Y.AlmostEquals(refPositionTouched.Key.Value.Y))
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
                // This is the vertical counterpart: rows of three or more points with almost equal
                // Y are snapped to one Y.
                if (foundVerticalDimsForGpVmIndices[groupid] < 3)
                    continue;

                var gpVmsInGroup = gpVmsUsedForGroupsVertical.Where(g => g.Value == groupid).Select(m => m.Key).ToList();

                double yForGroup;
                if (gpVmsInGroup.First().Value.Y.AlmostEquals(surroundingRectangle.Item1.Y))
                    yForGroup = gpVmsInGroup.Select(g => g.Value.GetMigratedPosition().Y).Concat(new double[] {double.MaxValue}).Min();
                else
                    yForGroup = gpVmsInGroup.Select(g => g.Value.GetMigratedPosition().Y).Concat(new double[] {double.MinValue}).Max();

                foreach (var gpVmInGroup in gpVmsInGroup)
                {
                    var dimVms = _businesses.DimensioningBusiness.GetDimensioningsOfGradingPoint(gpVmInGroup.Key);
                    // A vertical dimensioning, or a relative vertical dependency, pins the row to
                    // that member's Y.
                    if (dimVms.Any() && dimVms.FirstOrDefault(dim => !dim.IsHorizontal) != null)
                    {
                        yForGroup = gpVmInGroup.Value.GetMigratedPosition().Y;
                        break;
                    }

                    if (gpVmInGroup.Key.Dependencies.Any(dependency =>
                            dependency.DependencyType == GradingPointDependencyType.Relative &&
                            dependency.Orientation == GradingPointDependencyOrientation.Vertical))
                    {
                        yForGroup = gpVmInGroup.Value.GetMigratedPosition().Y;
                        break;
                    }
                }

                foreach (var gpVmInGroup in gpVmsInGroup)
                {
                    gpVmInGroup.Value.SetMigratedPosition(new Point(gpVmInGroup.Value.GetMigratedPosition().X, yForGroup));
                }
            }
        }
    }
}
