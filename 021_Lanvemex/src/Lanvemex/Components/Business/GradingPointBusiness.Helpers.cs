using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.Business
{
    internal sealed partial class GradingPointBusiness : IGradingPointBusiness
    {
        /// <summary>
        /// Grading points on the same fabric piece as the given grading point that may act as its source.
        /// </summary>
        private IEnumerable<ITableItemGradingPointViewModel> GetSiblingGradingPoints(ITableItemGradingPointViewModel gradingPointViewModel)
        {
            // Lazy iterator: the filters run at enumeration time, so changes to the piece's point
            // list between creation and enumeration are seen.
            foreach (var sibling in gradingPointViewModel.FabricPieceViewModel.GetGradingPoints())
            {
                // Reference comparison: the point itself is never its own candidate, even if other
                // siblings compare equal by value.
                if (sibling == gradingPointViewModel)
                {
                    continue;
                }
                // A mirrored or intersecting point never takes a source sibling, so only
                // non-source siblings are offered for it.
                if ((gradingPointViewModel.HasMirroringDependency || gradingPointViewModel.IsOnSymmetryAxis) && sibling.IsSource)
                {
                    continue;
                }
                // The deletion check runs after the others, and all three skip rules are
                // independent, so their order changes nothing in the result.
                if (sibling.IsDeleted)
                {
                    continue;
                }
                yield return sibling;
            }
        }

        /// <summary>
        /// Grading points of the shape that are sources or have a position defined in the selected size.
        /// </summary>
        private static IEnumerable<ITableItemGradingPointViewModel> GetGradingPointsWithDefinedPositions(IShapeDataViewModel shapeDataViewModel)
        {
            // The size is read once, when enumeration starts; a later size change does not affect
            // an enumeration already under way.
            var sizeItem = shapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
            // Deleted points are not filtered here, unlike the sibling list.
            foreach (var gradingPoint in shapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items.SelectMany(fp => fp.GetGradingPoints()))
            {
                // Sources are yielded without a position check; only non-source points need a
                // position in the selected size.
                if (!gradingPoint.IsSource)
                {
                    var positionInfo = gradingPoint.GetRefPositionInfoBaseVm(sizeItem);
                    if (positionInfo == null)
                    {
                        continue;
                    }
                }
                yield return gradingPoint;
            }
        }

        /// <summary>
        /// Grading points of the shape that depend on a source grading point.
        /// </summary>
        private static IEnumerable<ITableItemGradingPointViewModel> GetGradingPointsWithSourceDependencies(IShapeDataViewModel shapeDataViewModel)
        {
            foreach (var gradingPoint in shapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items.SelectMany(fp => fp.GetGradingPoints()))
            {
                var sourceDependencies = gradingPoint.GradingPointDependenciesCollection.Where(d => d.Kind == GradingPointDependendyKind.Position).ToList();
                if (!sourceDependencies.Any())
                {
                    continue;
                }
                yield return gradingPoint;
            }
        }

        /// <summary>
        /// Grading points of the shape that depend on a source or a partner grading point.
        /// </summary>
        private static IEnumerable<ITableItemGradingPointViewModel> GetGradingPointsWithDependencies(IShapeDataViewModel shapeDataViewModel)
        {
            foreach (var gradingPoint in shapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items.SelectMany(fp => fp.GetGradingPoints()))
            {
                var sourceDependencies = gradingPoint.GradingPointDependenciesCollection.Where(d => d.Kind == GradingPointDependendyKind.Position).ToList();
                var partnerDependencies = gradingPoint.GradingPointDependenciesCollection.Where(d => d.Kind == GradingPointDependendyKind.Mirror).ToList();
                // A point with several dependencies of one type is still yielded once.
                if (!sourceDependencies.Any() && !partnerDependencies.Any())
                {
                    continue;
                }
                yield return gradingPoint;
            }
        }

        /// <summary>
        /// The grading point the given one is mirrored to (the pieces' special rule).
        /// </summary>
        public ITableItemGradingPointViewModel GetMirroredGradingPoint(ITableItemGradingPointViewModel gradingPoint)
        {
            return SpecialRules.GetMirroredGradingPoint(this, gradingPoint);
        }

        /// <summary>
        /// The grading points of the shape that are mirrored on the vertical origin axis: those whose
        /// mirroring on that axis can be removed.
        /// </summary>
        public IEnumerable<ITableItemGradingPointViewModel> GetPossibleGradingPointsForRemoveMirrroringOnVerticalOriginAxis(IShapeDataViewModel shapeDataViewModel)
        {
            return shapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.Items.Where(gradingPoint => gradingPoint.IsMirroredOnVerticalOriginAxis);
        }

        /// <summary>
        /// The grading points of the shape whose local mirroring can be removed.
        /// </summary>
        public IEnumerable<ITableItemGradingPointViewModel> GetPossibleGradingPointsForRemoveLocalMirrroring(IShapeDataViewModel shapeDataViewModel)
        {
            return shapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.Items.Where(CanLocalMirrorringBeRemoved);
        }

        /// <summary>
        /// Removes the mirror dependencies by which the two points refer to each other, and
        /// refreshes the grading point marks of the point's shapes where updateMarks is set.
        /// </summary>
        private static void ClearGradingPointDependency(GradingPointBusiness business, ITableItemGradingPointViewModel gradingPoint, ITableItemGradingPointViewModel mirroredGradingPoint, bool updateMarks)
        {
            foreach (var pair in new[] { new[] { gradingPoint, mirroredGradingPoint }, new[] { mirroredGradingPoint, gradingPoint } })
            {
                if (pair[0] == null || pair[1] == null)
                {
                    continue;
                }
                foreach (var dependency in pair[0].GradingPointDependenciesCollection.Where(d => d.Kind == GradingPointDependendyKind.Mirror
                    && d.KindMirrorGradingPointMirrored.HasValue && d.KindMirrorGradingPointMirrored.Value.Equals(pair[1].Key)).ToList())
                {
                    pair[0].RemoveDependency(dependency.GradingPointDependencyData);
                }
            }
            if (updateMarks)
            {
                foreach (var shape in gradingPoint.FabricPieceViewModel.GetSingleShapeViewModels())
                {
                    business.asi.SingleShapeBusiness.UpdateGradingPointMarks(shape);
                }
            }
        }

        /// <summary>
        /// The single shape business creates the point and its mark (its CreateGradingPointForShapeMark).
        /// </summary>
        public ITableItemGradingPointViewModel CreateGradingPoint(ISingleShapeViewModel singleShapeViewModel, double x, double y, bool isSymmetrical, MarkContentKind markContentKind)
        {
            return asi.SingleShapeBusiness.CreateGradingPointForShapeMark(singleShapeViewModel, x, y, isSymmetrical, markContentKind);
        }

        public bool HasMarkerReference(ITableItemGradingPointViewModel gp)
        {
            return IsShapeMark(gp);
        }

        public bool CheckIfMarkerReferenceInfoIsSignificant(ITableItemGradingPointViewModel gp)
        {
            var positionInfo = gp.GetRefPositionInfoBaseVm(gp.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel);
            return positionInfo != null && positionInfo.IsShapeMark && !(positionInfo.IsRelativeMovingInsideGroupFixedX && positionInfo.IsRelativeMovingInsideGroupFixedY);
        }

        public IEnumerable<ITableItemGradingPointViewModel> GetAllDependentItems(ITableItemGradingPointViewModel gp, bool isHorizontal)
        {
            return GetDependentGradingPoints(gp, isHorizontal);
        }

        public IEnumerable<ITableItemGradingPointViewModel> GetAllReferencingItems(ITableItemGradingPointViewModel gp, bool isHorizontal)
        {
            return GetAllLinkedGradingPoints(gp, isHorizontal);
        }
    

        /// <summary>
        /// The dependencies by which the point refers to other points.
        /// </summary>
        private static IEnumerable<IGradingPointDependencyViewModel> GetDependenciesTo(ITableItemGradingPointViewModel gradingPoint)
        {
            return gradingPoint.GradingPointDependenciesCollection;
        }

        /// <summary>
        /// A point lies on a grading point of the contour where its position in the current size
        /// is a shape line (not a shape mark).
        /// </summary>
        private bool IsOnGradingPoint(ITableItemGradingPointViewModel gradingPoint)
        {
            var positionInfo = GetRefPositionInfoBaseVm(gradingPoint, gradingPoint.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel);
            return positionInfo != null && positionInfo.IsShapeLine;
        }

        /// <summary>
        /// A point is on the left half in a size where its line lies on the left half, or, off
        /// the lines, where it lies left of the vertical origin axis.
        /// </summary>
        private bool IsLocationLeftHalf(ITableItemGradingPointViewModel gradingPoint, IShapeSizeItemViewModel shapeSizeItemViewModel)
        {
            var positionInfo = GetRefPositionInfoBaseVm(gradingPoint, shapeSizeItemViewModel);
            if (positionInfo is ITableItemShapeLineViewModel shapeLine)
            {
                return shapeLine.LineLocationForMainLine == LineLocation.LeftHalf;
            }
            return positionInfo != null && positionInfo.AbsolutePositionInCm.X < 0;
        }

        /// <summary>
        /// Pairs the source with the target as mirrored points; without a target the mirrored
        /// counterpart is created first.
        /// </summary>
        private bool MirrorTo(bool withUpdate, ITableItemGradingPointViewModel sourceGp, ITableItemGradingPointViewModel targetGp)
        {
            if (targetGp == null)
            {
                return CreateMirroredGradingPoint(sourceGp, withUpdate);
            }
            SetPairDependency(sourceGp, targetGp, withUpdate);
            return true;
        }
    

        /// <summary>
        /// Removes the dependencies by which the other points of the point's table refer to it.
        /// </summary>
        private void ResetGradingPointReferences(ITableItemGradingPointViewModel gradingPoint)
        {
            foreach (var other in gradingPoint.TableGradingPointViewModel.Items.Where(item => item != gradingPoint).ToList())
            {
                foreach (var dependency in other.GradingPointDependenciesCollection.Where(d => gradingPoint.Key.Equals(d.KindMirrorGradingPointMirrored) || gradingPoint.Key.Equals(d.KindMirrorGradingPointAxis)
                    || gradingPoint.Key.Equals(d.KindPositionGradingPoint) || gradingPoint.Key.Equals(d.KindAxisGradingPoint1) || gradingPoint.Key.Equals(d.KindAxisGradingPoint2)).ToList())
                {
                    other.RemoveDependency(dependency.GradingPointDependencyData);
                }
            }
        }

        /// <summary>
        /// The shape marks of the point's shapes placed by the point lose that placement.
        /// </summary>
        private void ResetGradingPointMarks(ITableItemGradingPointViewModel gradingPoint)
        {
            foreach (var shape in gradingPoint.FabricPieceViewModel.GetSingleShapeViewModels())
            {
                foreach (var mark in shape.TableShapeMarkViewModel.Items.Where(m => m.ManualPositionGradingPoint.Equals(gradingPoint.Key)))
                {
                    mark.ManualPositionGradingPoint = Key16.Empty;
                }
            }
        }
    

        /// <summary>
        /// Links the client to the source point in the given direction: the client takes a
        /// position dependency on the source; with an update its shapes are updated.
        /// </summary>
        private void JoinTogetherGradingPoints(ITableItemGradingPointViewModel sourceGradingPoint, ITableItemGradingPointViewModel clientGradingPoint, GradingPointDependencyOrientation direction, bool withUpdate)
        {
            var dependency = clientGradingPoint.CreateDependency(GradingPointDependendyKind.Position);
            dependency.KindPositionGradingPoint = sourceGradingPoint.Key;
            dependency.Orientation = direction;
            clientGradingPoint.AddDependency(dependency);
            if (withUpdate)
            {
                foreach (var shape in clientGradingPoint.FabricPieceViewModel.GetSingleShapeViewModels())
                {
                    asi.SingleShapeBusiness.UpdateShapeLine(shape, false, true, false, clientGradingPoint);
                }
            }
        }

        /// <summary>
        /// Removes the point with its mirrorings, position dependencies, references, marks and
        /// dimensionings. Unless forced, a point that can't be removed or that dimensionings start
        /// or end at stays (the user would be asked) and false is returned.
        /// </summary>
        private bool RemoveInternal(ITableItemGradingPointViewModel gradingPoint, bool forceRemoving)
        {
            if (!forceRemoving && (!IsRemovable(gradingPoint) || GetDimensionings(gradingPoint).Any()))
            {
                return false;
            }
            RemoveAllGradingPointMirrorings(gradingPoint);
            RemoveAllGradingPositionDependencies(gradingPoint);
            ResetGradingPointReferences(gradingPoint);
            ResetGradingPointMarks(gradingPoint);
            RemoveGradingPointReferences(gradingPoint);
            return true;
        }
    

        /// <summary>
        /// The points a combination started at the given point can end at: the other points of
        /// its piece on the same half (the right half for the right side's copy).
        /// </summary>
        private IEnumerable<ITableItemGradingPointViewModel> PrivateGetPossibleGradingPointsForCombineAsLeftEndPoint(ITableItemGradingPointViewModel startGradingPoint, bool isRightSideCopy)
        {
            var shapeSize = startGradingPoint.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
            return startGradingPoint.FabricPieceViewModel.GetGradingPoints()
                .Where(gradingPoint => gradingPoint != startGradingPoint && !gradingPoint.IsDeleted && IsLocationLeftHalf(gradingPoint, shapeSize) != isRightSideCopy);
        }

        /// <summary>
        /// The source names its mirror point in a mirror dependency (the value selected for it).
        /// </summary>
        private bool CanSetMirrorGradingPointAsSelectedValue(ITableItemGradingPointViewModel sourceGp)
        {
            return GetMirroredGradingPoint(sourceGp) != null;
        }

        private bool CanSetMirrorGradingPointAsSelectedValue(ITableItemGradingPointViewModel gradingPoint, ITableItemGradingPointViewModel sourceGp)
        {
            return gradingPoint == GetMirroredGradingPoint(sourceGp);
        }

        /// <summary>
        /// Another point of the piece names the source as its mirror point.
        /// </summary>
        private bool CanSetMirrorGradingPointAsSourceGradingPoint(ITableItemGradingPointViewModel sourceGp)
        {
            return sourceGp.FabricPieceViewModel.GetGradingPoints().Any(gradingPoint => CanSetMirrorGradingPointAsSourceGradingPoint(gradingPoint, sourceGp));
        }

        private bool CanSetMirrorGradingPointAsSourceGradingPoint(ITableItemGradingPointViewModel gradingPoint, ITableItemGradingPointViewModel sourceGp)
        {
            return gradingPoint != sourceGp && GetMirroredGradingPoint(gradingPoint) == sourceGp;
        }

        /// <summary>
        /// Unmirrors a free point (a shape mark): its mirror point's lines are collected in
        /// removedKeys, to be removed with the others; false where it had no mirror point.
        /// </summary>
        private bool RemoveFreePointMirroring(ITableItemGradingPointViewModel gradingPoint, ref HashSet<Key16> removedKeys)
        {
            var mirroredGradingPoint = GetMirroredGradingPoint(gradingPoint);
            if (mirroredGradingPoint == null)
            {
                return false;
            }
            RemoveGradingPointDependency(gradingPoint, false);
            foreach (var shape in gradingPoint.FabricPieceViewModel.GetSingleShapeViewModels())
            {
                foreach (var line in shape.TableShapeLineViewModel.Items.Where(l => l.GradingPointKey.Equals(mirroredGradingPoint.Key)))
                {
                    removedKeys.Add(line.Key);
                }
            }
            return true;
        }

        /// <summary>
        /// Unmirrors a point on the axis (its lines stay); the marks are updated once committed.
        /// </summary>
        private bool RemoveAxisPointMirroring(ITableItemGradingPointViewModel gradingPoint, bool committed, bool isRelated)
        {
            return RemoveGradingPointDependency(gradingPoint, committed);
        }

        /// <summary>
        /// Removes the lines of the given keys from the shapes of the piece.
        /// </summary>
        private void RemoveShapeLineRows(ITableItemFabricPieceViewModel fabricPiece, HashSet<Key16> removedKeys)
        {
            foreach (var shape in fabricPiece.GetSingleShapeViewModels())
            {
                foreach (var line in shape.TableShapeLineViewModel.Items.Where(l => removedKeys.Contains(l.Key)).ToList())
                {
                    shape.TableShapeLineViewModel.RemoveItem(line);
                }
            }
        }
    }
}
