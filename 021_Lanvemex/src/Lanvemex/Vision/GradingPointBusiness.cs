using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex;
using Lanvemex.Vision;
// ReSharper disable ConditionIsAlwaysTrueOrFalse

namespace Lanvemex.Components.Business
{
    internal sealed partial class GradingPointBusiness : IGradingPointBusiness
   {
        private readonly PatternBusiness _Patterns;
        private readonly IShapeLines _ShapeLines = DependencyInjectionFactory.GetInstance<IShapeLines>();

        public GradingPointBusiness(PatternBusiness patterns)
        {
            _Patterns = patterns;
        }

        /// <summary>
        /// The shaping hub that owns this business (the pieces' name for it).
        /// </summary>
        private PatternBusiness asi => _Patterns;

        public ITableItemRefPositionInfoBaseViewModel GetRefPositionInfoBaseVm(ITableItemGradingPointViewModel gp, IShapeSizeItemViewModel shapeSizeItemViewModel)
        {
            if (gp == null)
            {
                return null;
            }
            return gp.GetRefPositionInfoBaseVm(shapeSizeItemViewModel);
        }

        public ITableItemGradingPointViewModel GetMirroredOnVerticalOriginAxisGradingPoint(ITableItemGradingPointViewModel tableItemGradingPointViewModel)
        {
            if (tableItemGradingPointViewModel == null)
            {
                return null;
            }
            if (tableItemGradingPointViewModel.TableItem.TableItemType == TableItemTypeValue.GradingPointDependency)
            {
                return null;
            }
            // The mirror partner is the first vertical dependency pointing to this point that has
            // a grading point set. Null is returned when the point is not mirrored or has no such
            // dependency.
            if (tableItemGradingPointViewModel.IsMirrored)
            {
                foreach (IGradingPointDependencyViewModel tableItemDependencyViewModel in GetDependenciesTo(tableItemGradingPointViewModel))
                {
                    if (tableItemDependencyViewModel.IsVertical)
                    {
                        ITableItemGradingPointViewModel newTableItemGradingPoint = tableItemDependencyViewModel.TableItemGradingPoint;
                        if (newTableItemGradingPoint != null)
                        {
                            return newTableItemGradingPoint;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The withUpdate parameter is ignored. The local path passes false and the grading point
        /// path passes true.
        /// </summary>
        public bool Unmirror(ITableItemGradingPointViewModel gp, bool withUpdate = true)
        {
            if (!IsOnGradingPoint(gp))
            {
                return UnmirrorLocal(gp, false);
            }
            return UnmirrorOnGradingPoint(gp, true);
        }

        /// <summary>
        /// A point is the last one when it is the first point of the element's last reference shape
        /// line. Shape marks and points with no reference item are never last.
        /// </summary>
        public bool IsLastGradingPoint(ITableItemGradingPointViewModel gp)
        {
            if (gp == null)
            {
                return false;
            }

            IShapeSizeItemViewModel shapeSizeItemViewModel = gp.Size.ShapeSizeItem;
            var newTableItem = GetRefPositionInfoBaseVm(gp, shapeSizeItemViewModel);
            if (newTableItem == null)
            {
                return false;
            }
            if (newTableItem.IsShapeMark)
            {
                return false;
            }

            var newTableItemShapeLineViewModel = (ITableItemShapeLineViewModel)newTableItem;
            var shapeElement = newTableItemShapeLineViewModel.ShapeLine.ShapeElement;
            var oldTableItemShapeLine =
                newTableItemShapeLineViewModel.TableItem.TableRefPoint.ForTableRef.TableRefShapeLine;

            var lastTableItemRefShapeLine = _ShapeLines.GetLastTableItemRefShapeLine(
                shapeElement,
                oldTableItemShapeLine,
                newTableItemShapeLineViewModel.TableItem.NominalShapeLineLocation,
                false);

            if (lastTableItemRefShapeLine == null)
            {
                return false;
            }

            return newTableItemShapeLineViewModel.TableItem.GetTableItem(lastTableItemRefShapeLine).GetFirstGradingPoint() == gp;
        }

        public bool IsShapeMark(ITableItemGradingPointViewModel gp)
        {
            var shapeSizeItemViewModel = gp.Size.ShapeSizeItem;
            var newTableItem = gp.GetRefPositionInfoBaseVm(shapeSizeItemViewModel);
            if (newTableItem != null)
            {
                return newTableItem.IsShapeMark;
            }
            return false;
        }
        /// <summary>
        /// This uses the main reference shape line of the element, so a point is first when it is
        /// the first point of the main line.
        /// </summary>
        public bool IsFirstGradingPoint(ITableItemGradingPointViewModel gp)
        {
            if (gp == null)
            {
                return false;
            }
            var shapeSizeItemViewModel = gp.Size.ShapeSizeItem;
            var newTableItem = GetRefPositionInfoBaseVm(gp, shapeSizeItemViewModel);
            if (newTableItem == null)
            {
                return false;
            }
            if (newTableItem.IsShapeMark)
            {
                return false;
            }

            var newTableItemShapeLineViewModel = (ITableItemShapeLineViewModel)newTableItem;
            var shapeElement = newTableItemShapeLineViewModel.ShapeLine.ShapeElement;
            var oldTableItemShapeLine =
                newTableItemShapeLineViewModel.TableItem.TableRefPoint.ForTableRef.TableRefShapeLine;

            var lastTableItemRefShapeLine = _ShapeLines.GetMainTableItemRefShapeLine(
                shapeElement,
                oldTableItemShapeLine,
                newTableItemShapeLineViewModel.TableItem.NominalShapeLineLocation,
                false);
            if (lastTableItemRefShapeLine == null)
            {
                return false;
            }

            return newTableItemShapeLineViewModel.TableItem.GetTableItem(lastTableItemRefShapeLine).GetFirstGradingPoint() == gp;
        }
        public bool IsLocationLeftHalf(ITableItemGradingPointViewModel gp)
        {
            IShapeSizeItemViewModel shapeSizeItemViewModel = gp.Size.ShapeSizeItem;
            return IsLocationLeftHalf(gp, shapeSizeItemViewModel);
        }

        public bool MirrorTo(ITableItemGradingPointViewModel sourceGp, ITableItemGradingPointViewModel targetGp)
        {
            return MirrorTo(false, sourceGp, targetGp);
        }

        /// <summary>
        /// The axis source is the parent of the source point, and the orientation follows
        /// isMirroringHorizontal.
        /// </summary>
        public void MirrorGradingPointOnGradingPointAxis(ITableItemGradingPointViewModel gradingPointSource, ITableItemGradingPointViewModel gradingPointToMirror, ITableItemGradingPointViewModel gradingPointAxis, bool isMirroringHorizontal)
        {
            GradingPointDependencyOrientation gradingPointDependencyOrientation = isMirroringHorizontal ? GradingPointDependencyOrientation.OnHorizontalAxis : GradingPointDependencyOrientation.OnVerticalAxis;
            var axisSourceGradingPoint = gradingPointSource.ParentTableItemGradingPointViewModel;
            _Patterns.TableItemGradingPointDependencies.MirrorGradingPointOnGradingPoint(
                    axisSourceGradingPoint
                    , gradingPointSource
                    , gradingPointToMirror
                    , false
                    , gradingPointDependencyOrientation
                    , gradingPointAxis
                );
        }

        /// <summary>
        /// A point can be mirrored only when it is on a grading point and is not the last point. It
        /// must not be defined by a cross or line intersection, must not lie on a horizontal
        /// element, and must have no control dimensioning.
        /// </summary>
        public bool CanBeMirrored(ITableItemGradingPointViewModel gradingPointViewModel)
        {
            if (gradingPointViewModel == null)
            {
                return false;
            }

            if (gradingPointViewModel.TableItem.TableItemType == TableItemTypeValue.GradingPointDependency)
            {
                return false;
            }

            if (gradingPointViewModel.IsLastGradingPoint)
            {
                return false;
            }

            if (!IsOnGradingPoint(gradingPointViewModel))
            {
                return false;
            }

            if (gradingPointViewModel.SecondaryDefinitionType == GradingPointDependencyType.CrossIntersection)
            {
                return false;
            }

            if (gradingPointViewModel.SecondaryDefinitionType == GradingPointDependencyType.LineIntersection)
            {
                return false;
            }

            IShapeSizeItemViewModel shapeSizeItemViewModel = gradingPointViewModel.Size.ShapeSizeItem;
            var newTableItem = GetRefPositionInfoBaseVm(gradingPointViewModel, shapeSizeItemViewModel);
            if (newTableItem != null)
            {
                if (!newTableItem.IsShapeMark)
                {
                    var newTableItemShapeLineViewModel = (ITableItemShapeLineViewModel)newTableItem;
                    if (newTableItemShapeLineViewModel.ShapeLine.ShapeElement.OrientationType == OrientationType.Horizontal)
                    {
                        return false;
                    }
                }
            }

            if (gradingPointViewModel.DimensioningsWithControl.Any())
            {
                return false;
            }

            return true;
        }

        public bool CanLocalMirrorringBeRemoved(ITableItemGradingPointViewModel gradingPointViewModel)
        {
            if (gradingPointViewModel == null)
            {
                return false;
            }

            if (gradingPointViewModel.TableItem.TableItemType == TableItemTypeValue.GradingPointDependency)
            {
                return false;
            }

            // The horizontal and vertical lists are built separately, but only their union
            // matters. Local mirroring can be removed only when no dependency of either
            // orientation points to this point.
            var horDependencies = GetDependenciesTo(gradingPointViewModel).Where(dependency => dependency.Orientation == GradingPointDependencyOrientation.OnHorizontalAxis).ToList();

            var verDependencies = GetDependenciesTo(gradingPointViewModel).Where(dependency => dependency.Orientation == GradingPointDependencyOrientation.OnVerticalAxis).ToList();

            if (horDependencies.Any() || verDependencies.Any())
            {
                return false;
            }

            return true;
        }

        public bool CanBeInsertAnotherGradingPointBefore(ITableItemGradingPointViewModel gradingPointViewModel, bool insertMirrored)
            {
                if (gradingPointViewModel == null)
                {
                    return false;
                }
                if (gradingPointViewModel.TableItem.TableItemType == TableItemTypeValue.GradingPointDependency)
                {
                    return false;
                }

                IShapeSizeItemViewModel shapeSizeItemViewModel = gradingPointViewModel.Size.ShapeSizeItem;
                var newTableItem = GetRefPositionInfoBaseVm(gradingPointViewModel, shapeSizeItemViewModel);

                if (newTableItem.IsShapeMark)
                {
                    return false;
                }

                // Inserting without mirroring, or before a point that is already mirrored, is
                // always allowed. Otherwise the insert is refused when the first point of the
                // previous shape line is mirrored.
                if (!insertMirrored || gradingPointViewModel.IsMirrored)
                {
                    return true;
                }

                var newTableItemShapeLineViewModel = (ITableItemShapeLineViewModel)newTableItem;

                var prevShapeLineKey = _ShapeLines.GetPreviousShapeLineKey(
                                                                        newTableItemShapeLineViewModel.TableItem.TableRefPoint.ForTableRef.TableRefShapeLine
                                                                        , newTableItemShapeLineViewModel.ShapeLine.ShapeElement
                                                                        , newTableItemShapeLineViewModel.TableItem.NominalShapeLineLocation
                                                                        , false);
                // An empty key means there is no previous shape line, so there is nothing to
                // check.
                if (prevShapeLineKey.Key != Key16.Empty.Key)
                {
                    var previousShapeLine = newTableItemShapeLineViewModel.TableItem.TableShapeLines.FirstOrDefault(shapeLine => shapeLine.ShapeLineKey.Key == prevShapeLineKey.Key);
                    if (previousShapeLine != null)
                    {
                        if (previousShapeLine.GetFirstGradingPoint().IsMirrored)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }

            /// <summary>
            /// Both points must be plain grading points, both origins or both not, on grading
            /// points, unmirrored, and not first points. A point cannot be mirrored to a point on
            /// its own shape line, and both shape lines must have the same length.
            /// </summary>
            public bool CanBeMirroredTo(ITableItemGradingPointViewModel sourceGradingPoint, ITableItemGradingPointViewModel targetGradingPoint)
            {
                if (sourceGradingPoint == null || targetGradingPoint == null)
                {
                    return false;
                }

                if (sourceGradingPoint.TableItem.TableItemType == TableItemTypeValue.GradingPointDependency
                    || targetGradingPoint.TableItem.TableItemType == TableItemTypeValue.GradingPointDependency)
                {
                    return false;
                }

                // Cannot mirror an origin GP to a non-origin GP
                if (IsGradingPointOrigin(sourceGradingPoint) != IsGradingPointOrigin(targetGradingPoint))
                {
                    return false;
                }

                if (!IsOnGradingPoint(sourceGradingPoint) || !IsOnGradingPoint(targetGradingPoint))
                {
                    return false;
                }

                IShapeSizeItemViewModel shapeSizeItemViewModel = sourceGradingPoint.Size.ShapeSizeItem;
                var newTableItemSource = GetRefPositionInfoBaseVm(sourceGradingPoint, shapeSizeItemViewModel);
                // Both reference items are read at the source's size, so the target is compared at
                // that same size.
                var newTableItemTarget = GetRefPositionInfoBaseVm(targetGradingPoint, shapeSizeItemViewModel);

                // Cannot mirror a shape mark GP to a non-shape mark GP
                if (newTableItemSource.IsShapeMark != newTableItemTarget.IsShapeMark)
                {
                    return false;
                }
                if (sourceGradingPoint.IsMirrored || targetGradingPoint.IsMirrored)
                {
                    return false;
                }

                if (sourceGradingPoint.IsFirstGradingPoint || targetGradingPoint.IsFirstGradingPoint)
                {
                    return false;
                }

                // Cannot mirror GP involved in a dependency
                var sourceGradingPointDependencies = GetDependenciesTo(sourceGradingPoint);
                var targetGradingPointDependencies = GetDependenciesTo(targetGradingPoint);
                foreach (var tableItemGradingPointDependencyViewModel1 in sourceGradingPointDependencies)
                {
                    if (tableItemGradingPointDependencyViewModel1.GradingPointType == GradingPointDependencyType.CrossIntersection)
                    {
                        foreach (var tableItemGradingPointDependencyViewModel2 in targetGradingPointDependencies)
                        {
                            if (tableItemGradingPointDependencyViewModel2.GradingPointType == GradingPointDependencyType.CrossIntersection)
                            {
                                if (tableItemGradingPointDependencyViewModel1.TableItemGradingPoint != null)
                                {
                                    foreach (var tableItemGradingPointDependencyViewModel3 in GetDependenciesTo(tableItemGradingPointDependencyViewModel1.TableItemGradingPoint))
                                    {
                                        if (tableItemGradingPointDependencyViewModel3.TableItemGradingPointDependencyOriginKey != null)
                                        {
                                            if (tableItemGradingPointDependencyViewModel2.TableItemGradingPointDependencyOriginKey != null &&
                                                tableItemGradingPointDependencyViewModel3.TableItemGradingPointDependencyOriginKey.Value.Key == tableItemGradingPointDependencyViewModel2.TableItemGradingPointDependencyOriginKey.Value.Key)
                                            {
                                                return false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // These shape line checks apply only when the points are not shape marks. The
                // shape mark case was already matched against the target above.
                if (!newTableItemSource.IsShapeMark)
                {
                    // Cannot mirror a GP on its own ShapeLine
                    var newTableItemShapeLineSourceViewModel = (ITableItemShapeLineViewModel)newTableItemSource;
                    var newTableItemShapeLineTargetViewModel = (ITableItemShapeLineViewModel)newTableItemTarget;
                    if (newTableItemShapeLineSourceViewModel.TableItemRefShapeLine ==
                        newTableItemShapeLineTargetViewModel.TableItemRefShapeLine)
                    {
                        return false;
                    }

                    // Cannot mirror a GP if ShapeLine Length is different
                    if (newTableItemShapeLineSourceViewModel.ShapeLine.Length != newTableItemShapeLineTargetViewModel.ShapeLine.Length)
                    {
                        return false;
                    }
                }

                // Cannot mirror a GP if there is a perpendicular dimensioning applied to it
                if (GetAllTableItemDimensioningViewModels(sourceGradingPoint).Any() && GetAllTableItemDimensioningViewModels(targetGradingPoint).Any())
                {
                    var sourcePositioningDimOrientation = GetLocalFixedDimOrientation(sourceGradingPoint);
                    var targetPositioningDimOrientation = GetLocalFixedDimOrientation(targetGradingPoint);
                    if ((sourcePositioningDimOrientation == FixedDirectionType.Vertical || sourcePositioningDimOrientation == FixedDirectionType.VerticalFixedAtShapeExtremities) &&
                        (targetPositioningDimOrientation == FixedDirectionType.Horizontal || targetPositioningDimOrientation == FixedDirectionType.HorizontalFixedAtShapeExtremities))
                    {
                        return false;
                    }
                    if ((sourcePositioningDimOrientation == FixedDirectionType.Horizontal || sourcePositioningDimOrientation == FixedDirectionType.HorizontalFixedAtShapeExtremities) &&
                        (targetPositioningDimOrientation == FixedDirectionType.Vertical || targetPositioningDimOrientation == FixedDirectionType.VerticalFixedAtShapeExtremities))
                    {
                        return false;
                    }
                }

                // Removing a point checks, in this order: its type, the shape mark case, the
                // minimum number of points, and then the neighbour of a first point.
                return true;
            }
        public bool IsRemovable(ITableItemGradingPointViewModel tableItemGradingPointViewModel)
        {
            if (tableItemGradingPointViewModel == null)
            {
                return false;
            }

            if (tableItemGradingPointViewModel.TableItem.TableItemType == TableItemTypeValue.GradingPointDependency)
            {
                return false;
            }

            IShapeSizeItemViewModel shapeSizeItemViewModel = tableItemGradingPointViewModel.Size.ShapeSizeItem;
            var newTableItem = GetRefPositionInfoBaseVm(tableItemGradingPointViewModel, shapeSizeItemViewModel);
            // Any shape mark may be removed except a closing one.
            if (newTableItem.IsShapeMark)
            {
                if (((ITableItemShapeMarkViewModel)newTableItem).IsClosing)
                {
                    return false;
                }
                return true;
            }
            var newTableItemShapeLineViewModel = (ITableItemShapeLineViewModel)newTableItem;

            // A vertical element keeps at least 5 grading points and any other element keeps at
            // least 3. With 4 points on a vertical element, removing one is refused.
            var newTableItemCountMinus = newTableItemShapeLineViewModel.ShapeLine.ShapeElement.OrientationType == OrientationType.Vertical ? 4 : 2;
            if (newTableItemShapeLineViewModel.AllTableItemsShapeLine.Count(tableItemShapeLine => tableItemShapeLine.TableItemType == TableItemTypeValue.GradingPoint) <= newTableItemCountMinus)
            {
                return false;
            }

            // Removing the first point of a shape line is refused when the previous shape line is
            // horizontal. It is also refused when the previous line's first point carries a
            // dimensioning with local text, because that dimensioning would lose its anchor.
            if (IsFirstGradingPoint(tableItemGradingPointViewModel))
            {
                var oldTableItemShapeLine = newTableItemShapeLineViewModel.TableItem.TableRefPoint.ForTableRef.TableRefShapeLine;
                var previousMainKey = _ShapeLines.GetPreviousShapeLineKey(
                                                            oldTableItemShapeLine
                                                            , newTableItemShapeLineViewModel.ShapeLine.ShapeElement
                                                            , newTableItemShapeLineViewModel.TableItem.NominalShapeLineLocation
                                                            , false
                                                        );

                if (previousMainKey.Key != Key16.Empty.Key)
                {
                    var previousShapeLine = newTableItemShapeLineViewModel.TableItem.TableShapeLines.FirstOrDefault(shapeLine => shapeLine.ShapeLineKey.Key == previousMainKey.Key);
                    if (previousShapeLine != null)
                    {
                        if (previousShapeLine.IsHorizontal)
                        {
                            return false;
                        }

                        var previousGradingPoint = previousShapeLine.GetFirstGradingPoint();
                        var previousDimensionings = GetAllTableItemDimensioningViewModels(previousGradingPoint);
                        if (previousDimensionings.Any())
                        {
                            return previousDimensionings.All(dimensioning => !dimensioning.HasLocalText);
                        }
                    }
                }
            }

            return true;
        }

        #region Public methods

        /// <summary>
        /// On a grading point this mirrors locally. Otherwise it mirrors to no explicit target, and
        /// withUpdate is passed through on both paths.
        /// </summary>
        public bool Mirror(ITableItemGradingPointViewModel tableItemGradingPointViewModel, bool withUpdate = true)
        {
            if (IsOnGradingPoint(tableItemGradingPointViewModel))
            {
                return MirrorLocal(tableItemGradingPointViewModel, withUpdate);
            }
            else
            {
                return MirrorTo(withUpdate, tableItemGradingPointViewModel, null);
            }
        }

        public bool CanSetControlDimensioningTo(ITableItemGradingPointViewModel sourceGradingPoint, ITableItemGradingPointViewModel targetGradingPoint, bool isHorizontal)
        {
            if (sourceGradingPoint == null || targetGradingPoint == null)
            {
                return false;
            }

            if (sourceGradingPoint.TableItem.TableItemType == TableItemTypeValue.GradingPointDependency || targetGradingPoint.TableItem.TableItemType == TableItemTypeValue.GradingPointDependency)
            {
                return false;
            }

            // Refused only when an identical control dimensioning already exists, meaning the same
            // direction, source and target.
            if (sourceGradingPoint.Size.GetTableItemControlDimensioningsViewModel().Any(controlDimensioning => controlDimensioning.IsHorizontal == isHorizontal
                                                                                                             && controlDimensioning.SourceGradingPoint == sourceGradingPoint
                                                                                                             && controlDimensioning.TargetGradingPoint == targetGradingPoint))
            {
                return false;
            }
            return true;
        }

        public bool CanGradingPointsBeInverted(ITableItemGradingPointViewModel gp1, ITableItemGradingPointViewModel gp2, bool horizontal)
        {
            IShapeSizeItemViewModel shapeSizeItemViewModel = gp1.Size.ShapeSizeItem;
            var newTableItem1 = GetRefPositionInfoBaseVm(gp1, shapeSizeItemViewModel);
            var newTableItem2 = GetRefPositionInfoBaseVm(gp2, shapeSizeItemViewModel);

            if (horizontal)
            {
                if (newTableItem1.IsHorizontal || newTableItem2.IsHorizontal)
                {
                    return false;
                }
            }
            else 
            {
                if (newTableItem1.IsVertical || newTableItem2.IsVertical)
                {
                    return false;
                }
            }

            // A mirrored point cannot be inverted with a point that has the same origin.
            if (gp1.IsMirrored)
            {
                if (gp1.TableItemGradingPoint.Origin == gp2.TableItemGradingPoint.Origin)
                {
                    return false;
                }
            }
            return true;
        }

        public bool CanFlipDimensioning(ITableItemGradingPointViewModel gpFixed, ITableItemGradingPointViewModel gpToFlip, bool horizontal)
        {
            // A mirrored fixed point blocks the flip when the other point shares its origin.
            if (gpFixed.IsMirrored)
            {
                if (gpFixed.TableItemGradingPoint.Origin == gpToFlip.TableItemGradingPoint.Origin)
                {
                    return false;
                }
            }
            return true;
        }

        public void InvertToGradingPoint(ITableItemGradingPointViewModel sourceGradingPoint, ITableItemGradingPointViewModel targetGradingPoint, bool horizontal, IShapeSizeItemViewModel sizeToModify = null)
        {
            var currentSize = sourceGradingPoint.Size.ShapeSizeItem;
            if (sizeToModify != null)
            {
                currentSize = sizeToModify;
            }

            var sourceTableItemDimensioningViewModel =
                sourceGradingPoint.ModelViewModel.SingleShapeViewModels.First(
                    singleShapeViewModel => singleShapeViewModel.ShapeSizeItem == currentSize.ShapeElement.GetShapeSizeItems().First());
            var newTableItemSource = sourceGradingPoint.GetRefPositionInfoBaseVm(currentSize);
            var newTableItemTarget = targetGradingPoint.GetRefPositionInfoBaseVm(currentSize);

            // PRE.
            var previousDependencies = new List<ITableItemGradingPointViewModel>();
            previousDependencies.AddIfNotPresent(sourceGradingPoint);
            var previousDependencies2 = new List<ITableItemGradingPointViewModel>();
            previousDependencies2.AddIfNotPresent(targetGradingPoint);

            // Symmetry switch.
            double adaptToValue;
            if (horizontal)
            {
                adaptToValue = newTableItemSource.Position.X - newTableItemTarget.Position.X;

                // Both points lose their IsHorizontal state before the swap and it is not restored
                // afterwards. Inverting therefore leaves both points free on X.
                newTableItemSource.SetIsHorizontal(false);
                newTableItemTarget.SetIsHorizontal(false);

                // The source moves toward the target and the target moves by the opposite amount.
                // The order of the two calls does not matter, because the gap was captured before
                // either call.
                _Patterns.TableItemGradingPointDependencies.AdaptDependencies(sourceTableItemDimensioningViewModel, previousDependencies, -adaptToValue, -1, targetGradingPoint, true, true);
                _Patterns.TableItemGradingPointDependencies.AdaptDependencies(sourceTableItemDimensioningViewModel, previousDependencies2, adaptToValue, -1, sourceGradingPoint, true, true);
            }
            else
            {
                adaptToValue = newTableItemSource.Position.Y - newTableItemTarget.Position.Y;

                newTableItemSource.SetIsVertical(false);
                newTableItemTarget.SetIsVertical(false);

                _Patterns.TableItemGradingPointDependencies.AdaptDependencies(sourceTableItemDimensioningViewModel, previousDependencies, -1, -adaptToValue, targetGradingPoint, true, true);
                _Patterns.TableItemGradingPointDependencies.AdaptDependencies(sourceTableItemDimensioningViewModel, previousDependencies2, -1, adaptToValue, sourceGradingPoint, true, true);
            }

            // POST.
            _Patterns.TableItemGradingPointDependencies.RefreshMarkers(sourceTableItemDimensioningViewModel, true, false, false, null);
        }

        public void MirrorOnGradingPoint(ITableItemGradingPointViewModel sourceGradingPoint, ITableItemGradingPointViewModel targetGradingPoint, bool horizontal, IShapeSizeItemViewModel sizeToModify = null)
        {
            var currentSize = sourceGradingPoint.Size.ShapeSizeItem;
            if (sizeToModify != null)
            {
                currentSize = sizeToModify;
            }

            var sourceTableItemDimensioningViewModel =
                sourceGradingPoint.ModelViewModel.SingleShapeViewModels.First(
                    singleShapeViewModel => singleShapeViewModel.ShapeSizeItem == currentSize.ShapeElement.GetShapeSizeItems().First());
            var newTableItemSource = sourceGradingPoint.GetRefPositionInfoBaseVm(currentSize);
            var newTableItemTarget = targetGradingPoint.GetRefPositionInfoBaseVm(currentSize);

            // PRE.
            var previousDependencies = new List<ITableItemGradingPointViewModel>();
            previousDependencies.AddIfNotPresent(sourceGradingPoint);

            // Symmetry switch.
            double adaptToValue;
            if (horizontal)
            {
                adaptToValue = Math.Abs(newTableItemTarget.Position.X - newTableItemSource.Position.X);
                if (newTableItemSource.Position.X >= newTableItemTarget.Position.X)
                {
                    adaptToValue = -adaptToValue;
                }

                // The source's IsHorizontal state is saved so it can be put back after the adapt.
                // Clearing it first lets the dependencies move along X, and restoring it keeps the
                // point's constraint as it was.
                var sourceIsHorizontalStatus = newTableItemSource.IsHorizontal;
                // Remove "IsHorizontal" status.
                newTableItemSource.SetIsHorizontal(false);
                // The horizontal offset is doubled so the source lands at its mirror image across
                // the target. The value -1 leaves the other axis alone, as the vertical branch
                // shows by passing -1 there.
                _Patterns.TableItemGradingPointDependencies.AdaptDependencies(sourceTableItemDimensioningViewModel, previousDependencies, 2 * adaptToValue, 2, targetGradingPoint, true, true);
                // Restore "IsHorizontal" status.
                newTableItemSource.SetIsHorizontal(sourceIsHorizontalStatus);
            }
            else
            {
                adaptToValue = Math.Abs(newTableItemTarget.Position.Y - newTableItemSource.Position.Y);
                if (newTableItemSource.Position.Y >= newTableItemTarget.Position.Y)
                {
                    adaptToValue = -adaptToValue;
                }

                var sourceIsVerticalStatus = newTableItemSource.IsVertical;
                // Remove "IsVertical" status.
                newTableItemSource.SetIsVertical(false);
                _Patterns.TableItemGradingPointDependencies.AdaptDependencies(sourceTableItemDimensioningViewModel, previousDependencies, 2, 2 * adaptToValue, targetGradingPoint, true, true);
                // Restore "IsVertical" status.
                newTableItemSource.SetIsVertical(sourceIsVerticalStatus);
            }

            // POST.
            _Patterns.TableItemGradingPointDependencies.RefreshMarkers(sourceTableItemDimensioningViewModel, true, false, false, null);
        }
        #endregion

    }
}
