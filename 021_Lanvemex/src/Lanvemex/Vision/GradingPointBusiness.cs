/*
 * Answers yes/no questions about the grading points of a pattern shape and carries out mirror,
 * invert and reflect moves on them. Most checks follow the same path. They read the grading data's
 * selected size and resolve the point's reference-position view model for that size. Unless that
 * view model is a shape mark, they cast it to a shape-line view model to reach the shape element
 * and its line table. First and last checks compare the point's key with the grading-point key of
 * the line that IShapeLines reports as first or last. Geometry edits go through the owning
 * PatternBusiness's SingleShapeBusiness, which moves points by an offset and then refreshes the
 * grading-point marks of the chosen size's single shape.
 */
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
        /// <summary>
        /// Pattern business handed in at construction; the invert and reflect operations reach
        /// SingleShapeBusiness through it.
        /// </summary>
        private readonly PatternBusiness _Patterns;
        /// <summary>
        /// Resolved from the dependency-injection factory once per instance, at field
        /// initialization before the constructor body runs; it supplies the first, last and
        /// previous lines of a shape element.
        /// </summary>
        private readonly IShapeLines _ShapeLines = DependencyInjectionFactory.GetInstance<IShapeLines>();

        public GradingPointBusiness(PatternBusiness patterns)
        {
            _Patterns = patterns;
        }

        /// <summary>
        /// The shaping hub that owns this business (the pieces' name for it).
        /// </summary>
        private PatternBusiness asi => _Patterns;

        /// <summary>
        /// Null-tolerant wrapper: a null point yields null, otherwise the point resolves its own
        /// reference-position view model for the given size, and that result may itself be null.
        /// Most of the checks below go through this wrapper.
        /// </summary>
        public ITableItemRefPositionInfoBaseViewModel GetRefPositionInfoBaseVm(ITableItemGradingPointViewModel gp, IShapeSizeItemViewModel shapeSizeItemViewModel)
        {
            if (gp == null)
            {
                return null;
            }
            return gp.GetRefPositionInfoBaseVm(shapeSizeItemViewModel);
        }

        /// <summary>
        /// Returns the partner created by a vertical-axis mirroring, or null. Dependency-ref points
        /// and points without a mirroring dependency return null at once. Otherwise the
        /// dependencies pointing to the point are scanned in order, and the first vertical-axis one
        /// with a non-null mirrored view model is returned, so a horizontal-axis partner is never
        /// returned here.
        /// </summary>
        public ITableItemGradingPointViewModel GetMirroredOnVerticalOriginAxisGradingPoint(ITableItemGradingPointViewModel tableItemGradingPointViewModel)
        {
            if (tableItemGradingPointViewModel == null)
            {
                return null;
            }
            if (tableItemGradingPointViewModel.DataItem is IGradingPointDependencyRef)
            {
                return null;
            }
            if (tableItemGradingPointViewModel.HasMirroringDependency)
            {
                foreach (IGradingPointDependencyViewModel tableItemDependencyViewModel in GetDependenciesTo(tableItemGradingPointViewModel))
                {
                    if (tableItemDependencyViewModel.Orientation == GradingPointDependencyOrientation.OnVerticalAxis)
                    {
                        ITableItemGradingPointViewModel newTableItemGradingPoint = tableItemDependencyViewModel.KindMirrorGradingPointMirroredViewModel;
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
        /// Picks the removal mode from the point's placement: RemoveGradingPointDependency gets
        /// true when IsOnGradingPoint holds and false when it does not.
        /// </summary>
        public bool Unmirror(ITableItemGradingPointViewModel gp, bool withUpdate = true)
        {
            if (!IsOnGradingPoint(gp))
            {
                return RemoveGradingPointDependency(gp, false);
            }
            return RemoveGradingPointDependency(gp, true);
        }

        /// <summary>
        /// True only when the point's key equals the grading-point key of the last line of its
        /// shape element for the selected size. A null point, an unresolved position or a shape
        /// mark returns false before the cast below is reached.
        /// </summary>
        public bool IsLastGradingPoint(ITableItemGradingPointViewModel gp)
        {
            if (gp == null)
            {
                return false;
            }

            IShapeSizeItemViewModel shapeSizeItemViewModel = gp.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
            var newTableItem = GetRefPositionInfoBaseVm(gp, shapeSizeItemViewModel);
            if (newTableItem == null)
            {
                return false;
            }
            if (newTableItem.IsShapeMark)
            {
                return false;
            }

            // The cast relies on the shape-mark test above. Any position reaching this line is
            // treated as a shape-line item, and a different type would throw InvalidCastException.
            var newTableItemShapeLineViewModel = (ITableItemShapeLineViewModel)newTableItem;
            var shapeElement = newTableItemShapeLineViewModel.ShapeElementViewModel.ShapeElement;
            var oldTableItemShapeLine =
                newTableItemShapeLineViewModel.SingleShapeViewModel.SingleShape.TableShapeLine;

            // The search for the last line starts from the single shape's line table and the
            // line's location on the main line. Example: if the element's last line carries key K
            // and gp.Key is K, the method returns true; a point on any earlier line returns false.
            var lastTableItemRefShapeLine = _ShapeLines.GetLastLine(
                shapeElement,
                oldTableItemShapeLine,
                newTableItemShapeLineViewModel.LineLocationForMainLine,
                false);

            // No last line found means the point cannot be the last one.
            if (lastTableItemRefShapeLine == null)
            {
                return false;
            }

            return lastTableItemRefShapeLine.GradingPointKey.Equals(gp.Key);
        }

        /// <summary>
        /// Reports whether the point's position for the selected size is a shape mark. An
        /// unresolved position counts as not a shape mark.
        /// </summary>
        public bool IsShapeMark(ITableItemGradingPointViewModel gp)
        {
            var shapeSizeItemViewModel = gp.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
            var newTableItem = gp.GetRefPositionInfoBaseVm(shapeSizeItemViewModel);
            if (newTableItem != null)
            {
                return newTableItem.IsShapeMark;
            }
            return false;
        }
        /// <summary>
        /// Same guards and cast as IsLastGradingPoint, but asks IShapeLines for the first line of
        /// the element and compares that line's grading-point key with the point's key.
        /// </summary>
        public bool IsFirstGradingPoint(ITableItemGradingPointViewModel gp)
        {
            if (gp == null)
            {
                return false;
            }
            var shapeSizeItemViewModel = gp.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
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
            var shapeElement = newTableItemShapeLineViewModel.ShapeElementViewModel.ShapeElement;
            var oldTableItemShapeLine =
                newTableItemShapeLineViewModel.SingleShapeViewModel.SingleShape.TableShapeLine;

            var lastTableItemRefShapeLine = _ShapeLines.GetFirstLine(
                shapeElement,
                oldTableItemShapeLine,
                newTableItemShapeLineViewModel.LineLocationForMainLine,
                false);
            // A null first line gives false, so an element with no first line reports no first
            // point.
            if (lastTableItemRefShapeLine == null)
            {
                return false;
            }

            return lastTableItemRefShapeLine.GradingPointKey.Equals(gp.Key);
        }
        /// <summary>
        /// Resolves the grading data's selected size and hands the point to the size-specific
        /// overload.
        /// </summary>
        public bool IsLocationLeftHalf(ITableItemGradingPointViewModel gp)
        {
            IShapeSizeItemViewModel shapeSizeItemViewModel = gp.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
            return IsLocationLeftHalf(gp, shapeSizeItemViewModel);
        }

        /// <summary>
        /// Two-point mirroring with the leading flag set to false, forwarded to the three-argument
        /// overload.
        /// </summary>
        public bool MirrorTo(ITableItemGradingPointViewModel sourceGp, ITableItemGradingPointViewModel targetGp)
        {
            return MirrorTo(false, sourceGp, targetGp);
        }

        /// <summary>
        /// The two points are paired on the axis point, and the orientation follows
        /// isMirroringHorizontal.
        /// </summary>
        public void MirrorGradingPointOnGradingPointAxis(ITableItemGradingPointViewModel gradingPointSource, ITableItemGradingPointViewModel gradingPointToMirror, ITableItemGradingPointViewModel gradingPointAxis, bool isMirroringHorizontal)
        {
            // A horizontal mirror maps to the horizontal-axis orientation and anything else maps
            // to the vertical one. SetPairDependency then receives both points, the false flag,
            // that orientation and the axis point.
            GradingPointDependencyOrientation gradingPointDependencyOrientation = isMirroringHorizontal ? GradingPointDependencyOrientation.OnHorizontalAxis : GradingPointDependencyOrientation.OnVerticalAxis;
            SetPairDependency(
                    gradingPointSource
                    , gradingPointToMirror
                    , false
                    , gradingPointDependencyOrientation
                    , gradingPointAxis
                );
        }

        /// <summary>
        /// Eligibility checks run in order, and the first one that fails returns false. They reject
        /// a null point, dependency-ref data, the last point of its element, a point not on a
        /// grading point, any cross- or line-intersection dependency, a shape line on a
        /// horizontally oriented element, and use at either end of a control dimensioning. Shape
        /// marks and unresolved positions skip the orientation test.
        /// </summary>
        public bool CanBeMirrored(ITableItemGradingPointViewModel gradingPointViewModel)
        {
            if (gradingPointViewModel == null)
            {
                return false;
            }

            if (gradingPointViewModel.DataItem is IGradingPointDependencyRef)
            {
                return false;
            }

            if (IsLastGradingPoint(gradingPointViewModel))
            {
                return false;
            }

            if (!IsOnGradingPoint(gradingPointViewModel))
            {
                return false;
            }

            // Both intersection kinds are searched in the point's own dependency collection, not
            // in the dependencies pointing to it.
            if (gradingPointViewModel.GradingPointDependenciesCollection.Any(dependency => dependency.Kind == GradingPointDependendyKind.CrossIntersection))
            {
                return false;
            }

            if (gradingPointViewModel.GradingPointDependenciesCollection.Any(dependency => dependency.Kind == GradingPointDependendyKind.LineIntersection))
            {
                return false;
            }

            IShapeSizeItemViewModel shapeSizeItemViewModel = gradingPointViewModel.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
            var newTableItem = GetRefPositionInfoBaseVm(gradingPointViewModel, shapeSizeItemViewModel);
            if (newTableItem != null)
            {
                if (!newTableItem.IsShapeMark)
                {
                    var newTableItemShapeLineViewModel = (ITableItemShapeLineViewModel)newTableItem;
                    if (newTableItemShapeLineViewModel.ShapeElementViewModel.ShapeElement.OrientationType == OrientationType.Horizontal)
                    {
                        return false;
                    }
                }
            }

            // The point's key is matched against both the start and the end key of every control
            // dimensioning in the grading data.
            if (gradingPointViewModel.ShapeDataViewModel.GradingDataViewModel.TableControlDimensioningViewModel.Items.Any(controlDimensioning => controlDimensioning.StartGradingPointKey.Equals(gradingPointViewModel.Key) || controlDimensioning.EndGradingPointKey.Equals(gradingPointViewModel.Key)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true only when no horizontal-axis and no vertical-axis dependency points to the
        /// grading point. The two lists are built by separate GetDependenciesTo calls, and one
        /// entry in either list makes the answer false. Null and dependency-ref points also return
        /// false.
        /// </summary>
        public bool CanLocalMirrorringBeRemoved(ITableItemGradingPointViewModel gradingPointViewModel)
        {
            if (gradingPointViewModel == null)
            {
                return false;
            }

            if (gradingPointViewModel.DataItem is IGradingPointDependencyRef)
            {
                return false;
            }

            var horDependencies = GetDependenciesTo(gradingPointViewModel).Where(dependency => dependency.Orientation == GradingPointDependencyOrientation.OnHorizontalAxis).ToList();

            var verDependencies = GetDependenciesTo(gradingPointViewModel).Where(dependency => dependency.Orientation == GradingPointDependencyOrientation.OnVerticalAxis).ToList();

            if (horDependencies.Any() || verDependencies.Any())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shape marks never allow an insertion before them. A plain insertion, or any insertion
        /// before a point that already has a mirroring dependency, is allowed. A mirrored insertion
        /// is refused only when the previous line of the element exists and its grading point has a
        /// mirroring dependency.
        /// </summary>
        public bool CanBeInsertAnotherGradingPointBefore(ITableItemGradingPointViewModel gradingPointViewModel, bool insertMirrored)
            {
                if (gradingPointViewModel == null)
                {
                    return false;
                }
                if (gradingPointViewModel.DataItem is IGradingPointDependencyRef)
                {
                    return false;
                }

                IShapeSizeItemViewModel shapeSizeItemViewModel = gradingPointViewModel.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
                var newTableItem = GetRefPositionInfoBaseVm(gradingPointViewModel, shapeSizeItemViewModel);

                // Precondition: the point must resolve a position for the selected size, because
                // the result is dereferenced here without a null test.
                if (newTableItem.IsShapeMark)
                {
                    return false;
                }

                if (!insertMirrored || gradingPointViewModel.HasMirroringDependency)
                {
                    return true;
                }

                var newTableItemShapeLineViewModel = (ITableItemShapeLineViewModel)newTableItem;

                // The previous line of the element is located by key from the single shape's line
                // table.
                var prevShapeLineKey = _ShapeLines.GetPreviousLine(
                                                                        newTableItemShapeLineViewModel.SingleShapeViewModel.SingleShape.TableShapeLine
                                                                        , newTableItemShapeLineViewModel.ShapeElementViewModel.ShapeElement
                                                                        , newTableItemShapeLineViewModel.Key
                                                                        , false);
                // A key other than Key16.Empty is looked up among the parent's shape lines by
                // comparing inner Key values. A key with no matching line lets the insertion
                // through.
                if (prevShapeLineKey.Key != Key16.Empty.Key)
                {
                    var previousShapeLine = newTableItemShapeLineViewModel.ParentTableItemShapesViewModel.Items.FirstOrDefault(shapeLine => shapeLine.Key.Key == prevShapeLineKey.Key);
                    if (previousShapeLine != null)
                    {
                        if (previousShapeLine.TableItemGradingPointViewModel.HasMirroringDependency)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }

            /// <summary>
            /// Pairs two points only when they match in kind and are free. Both must be non-null,
            /// not dependency-ref, share the same origin flag, both be on grading points, both be
            /// shape marks or both be shape lines, have no mirroring dependency, and not be the
            /// first point of their element. Three further checks follow: a shared cross
            /// intersection, the shape-line identity and length, and crossing fixed directions.
            /// </summary>
            public bool CanBeMirroredTo(ITableItemGradingPointViewModel sourceGradingPoint, ITableItemGradingPointViewModel targetGradingPoint)
            {
                if (sourceGradingPoint == null || targetGradingPoint == null)
                {
                    return false;
                }

                if (sourceGradingPoint.DataItem is IGradingPointDependencyRef
                    || targetGradingPoint.DataItem is IGradingPointDependencyRef)
                {
                    return false;
                }

                // Cannot mirror an origin GP to a non-origin GP
                if (sourceGradingPoint.IsOrigin != targetGradingPoint.IsOrigin)
                {
                    return false;
                }

                if (!IsOnGradingPoint(sourceGradingPoint) || !IsOnGradingPoint(targetGradingPoint))
                {
                    return false;
                }

                // Both positions are resolved for the source's selected size, so the target is
                // judged in that same size.
                IShapeSizeItemViewModel shapeSizeItemViewModel = sourceGradingPoint.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
                var newTableItemSource = GetRefPositionInfoBaseVm(sourceGradingPoint, shapeSizeItemViewModel);
                var newTableItemTarget = GetRefPositionInfoBaseVm(targetGradingPoint, shapeSizeItemViewModel);

                // Cannot mirror a shape mark GP to a non-shape mark GP
                if (newTableItemSource.IsShapeMark != newTableItemTarget.IsShapeMark)
                {
                    return false;
                }
                if (sourceGradingPoint.HasMirroringDependency || targetGradingPoint.HasMirroringDependency)
                {
                    return false;
                }

                if (IsFirstGradingPoint(sourceGradingPoint) || IsFirstGradingPoint(targetGradingPoint))
                {
                    return false;
                }

                // Cannot mirror GP involved in a dependency
                var sourceGradingPointDependencies = GetDependenciesTo(sourceGradingPoint);
                // Each GetDependenciesTo result is obtained once here and reused in the nested
                // loops below.
                var targetGradingPointDependencies = GetDependenciesTo(targetGradingPoint);
                // Scans for a shared cross intersection. For each cross-intersection dependency on
                // the source that has a position point, that point's own dependencies are compared
                // by key with the position point of each cross-intersection dependency on the
                // target, and any match rejects the pair. Example: the source crosses at P, one of
                // P's dependencies is positioned at Q, and the target's cross dependency is also
                // positioned at Q, so the result is false.
                foreach (var tableItemGradingPointDependencyViewModel1 in sourceGradingPointDependencies)
                {
                    if (tableItemGradingPointDependencyViewModel1.Kind == GradingPointDependendyKind.CrossIntersection)
                    {
                        foreach (var tableItemGradingPointDependencyViewModel2 in targetGradingPointDependencies)
                        {
                            if (tableItemGradingPointDependencyViewModel2.Kind == GradingPointDependendyKind.CrossIntersection)
                            {
                                if (tableItemGradingPointDependencyViewModel1.KindPositionGradingPointViewModel != null)
                                {
                                    foreach (var tableItemGradingPointDependencyViewModel3 in GetDependenciesTo(tableItemGradingPointDependencyViewModel1.KindPositionGradingPointViewModel))
                                    {
                                        if (tableItemGradingPointDependencyViewModel3.KindPositionGradingPoint != null)
                                        {
                                            if (tableItemGradingPointDependencyViewModel2.KindPositionGradingPoint != null &&
                                                tableItemGradingPointDependencyViewModel3.KindPositionGradingPoint.Value.Key == tableItemGradingPointDependencyViewModel2.KindPositionGradingPoint.Value.Key)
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
                // Shape-line pairs must sit on different data items, and their effective curve
                // lengths must be exactly equal. The comparison is a plain floating-point
                // inequality, so 12.5 and 12.5000001 cm already reject the pair.
                if (!newTableItemSource.IsShapeMark)
                {
                    // Cannot mirror a GP on its own ShapeLine
                    var newTableItemShapeLineSourceViewModel = (ITableItemShapeLineViewModel)newTableItemSource;
                    var newTableItemShapeLineTargetViewModel = (ITableItemShapeLineViewModel)newTableItemTarget;
                    if (newTableItemShapeLineSourceViewModel.DataItem ==
                        newTableItemShapeLineTargetViewModel.DataItem)
                    {
                        return false;
                    }

                    // Cannot mirror a GP if ShapeLine Length is different
                    if (newTableItemShapeLineSourceViewModel.EffectiveCurveLengthInCm != newTableItemShapeLineTargetViewModel.EffectiveCurveLengthInCm)
                    {
                        return false;
                    }
                }

                // Cannot mirror a GP if there is a perpendicular dimensioning applied to it
                if (GetDimensionings(sourceGradingPoint).Any() && GetDimensionings(targetGradingPoint).Any())
                {
                    // This test runs only when both points carry dimensionings. A vertical-type
                    // fixed direction on one side and a horizontal-type one on the other rejects
                    // the pair, where each type includes its fixed-at-shape-extremities variant.
                    // Matching types and any other values pass.
                    var sourcePositioningDimOrientation = GetFixedDirectionInCurrentSize(sourceGradingPoint);
                    var targetPositioningDimOrientation = GetFixedDirectionInCurrentSize(targetGradingPoint);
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

                return true;
            }
        /// <summary>
        /// Null and dependency-ref points cannot be removed. A closing shape mark cannot be
        /// removed, but any other shape mark can. For shape lines the element must keep enough
        /// lines that carry a grading point, and a first point is also checked against the previous
        /// line.
        /// </summary>
        public bool IsRemovable(ITableItemGradingPointViewModel tableItemGradingPointViewModel)
        {
            if (tableItemGradingPointViewModel == null)
            {
                return false;
            }

            if (tableItemGradingPointViewModel.DataItem is IGradingPointDependencyRef)
            {
                return false;
            }

            IShapeSizeItemViewModel shapeSizeItemViewModel = tableItemGradingPointViewModel.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
            var newTableItem = GetRefPositionInfoBaseVm(tableItemGradingPointViewModel, shapeSizeItemViewModel);
            // Precondition: the position for the selected size must resolve, since it is
            // dereferenced without a null test.
            if (newTableItem.IsShapeMark)
            {
                if (((ITableItemShapeMarkViewModel)newTableItem).IsClosing)
                {
                    return false;
                }
                return true;
            }
            var newTableItemShapeLineViewModel = (ITableItemShapeLineViewModel)newTableItem;

            // The element must have more lines with a grading point than this minimum, which is 4
            // for vertical elements and 2 otherwise. Example: a vertical element with 4 such lines
            // refuses removal, and one with 5 allows it; a horizontal element with 3 allows it.
            var newTableItemCountMinus = newTableItemShapeLineViewModel.ShapeElementViewModel.ShapeElement.OrientationType == OrientationType.Vertical ? 4 : 2;
            if (newTableItemShapeLineViewModel.ShapeElementViewModel.TableItemShapeLineCollection.Count(tableItemShapeLine => tableItemShapeLine.TableItemGradingPointViewModel != null) <= newTableItemCountMinus)
            {
                return false;
            }

            // Extra rules apply only to the first point, and they come from the line before it in
            // the element.
            if (IsFirstGradingPoint(tableItemGradingPointViewModel))
            {
                var oldTableItemShapeLine = newTableItemShapeLineViewModel.SingleShapeViewModel.SingleShape.TableShapeLine;
                var previousMainKey = _ShapeLines.GetPreviousLine(
                                                            oldTableItemShapeLine
                                                            , newTableItemShapeLineViewModel.ShapeElementViewModel.ShapeElement
                                                            , newTableItemShapeLineViewModel.Key
                                                            , false
                                                        );

                // When the previous key equals Key16.Empty, or no parent line matches it, the
                // first point stays removable.
                if (previousMainKey.Key != Key16.Empty.Key)
                {
                    var previousShapeLine = newTableItemShapeLineViewModel.ParentTableItemShapesViewModel.Items.FirstOrDefault(shapeLine => shapeLine.Key.Key == previousMainKey.Key);
                    if (previousShapeLine != null)
                    {
                        // An exact zero vertical size on the previous line blocks removal.
                        if (previousShapeLine.LineSizeYInCm == 0)
                        {
                            return false;
                        }

                        var previousGradingPoint = previousShapeLine.TableItemGradingPointViewModel;
                        var previousDimensionings = GetDimensionings(previousGradingPoint);
                        if (previousDimensionings.Any())
                        {
                            // If the previous line's grading point has dimensionings, removal is
                            // allowed only when every one of them has a null or empty description.
                            // Without dimensionings the method falls through to true.
                            return previousDimensionings.All(dimensioning => string.IsNullOrEmpty(dimensioning.Description));
                        }
                    }
                }
            }

            return true;
        }

        #region Public methods

        /// <summary>
        /// A point on a grading point gets a new mirrored partner. Any other point is passed to
        /// MirrorTo with the update flag and a null target.
        /// </summary>
        public bool Mirror(ITableItemGradingPointViewModel tableItemGradingPointViewModel, bool withUpdate = true)
        {
            if (IsOnGradingPoint(tableItemGradingPointViewModel))
            {
                return CreateMirroredGradingPoint(tableItemGradingPointViewModel, withUpdate);
            }
            else
            {
                return MirrorTo(withUpdate, tableItemGradingPointViewModel, null);
            }
        }

        /// <summary>
        /// Refused for null or dependency-ref points, or when a control dimensioning of the same
        /// orientation already runs from source to target. Direction matters, so an existing one
        /// from target to source does not block a new one.
        /// </summary>
        public bool CanSetControlDimensioningTo(ITableItemGradingPointViewModel sourceGradingPoint, ITableItemGradingPointViewModel targetGradingPoint, bool isHorizontal)
        {
            if (sourceGradingPoint == null || targetGradingPoint == null)
            {
                return false;
            }

            if (sourceGradingPoint.DataItem is IGradingPointDependencyRef || targetGradingPoint.DataItem is IGradingPointDependencyRef)
            {
                return false;
            }

            if (sourceGradingPoint.ShapeDataViewModel.GradingDataViewModel.TableControlDimensioningViewModel.Items.Any(controlDimensioning => controlDimensioning.IsHorizontal == isHorizontal
                                                                                                             && controlDimensioning.StartGradingPointKey.Equals(sourceGradingPoint.Key)
                                                                                                             && controlDimensioning.EndGradingPointKey.Equals(targetGradingPoint.Key)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Both positions are resolved at gp1's selected size. Inversion along an axis is blocked
        /// if either point's absolute position on that axis (X when horizontal, Y otherwise) is
        /// fixed for all sizes.
        /// </summary>
        public bool CanGradingPointsBeInverted(ITableItemGradingPointViewModel gp1, ITableItemGradingPointViewModel gp2, bool horizontal)
        {
            IShapeSizeItemViewModel shapeSizeItemViewModel = gp1.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
            var newTableItem1 = GetRefPositionInfoBaseVm(gp1, shapeSizeItemViewModel);
            var newTableItem2 = GetRefPositionInfoBaseVm(gp2, shapeSizeItemViewModel);

            if (horizontal)
            {
                if (newTableItem1.IsAbsolutePositionXFixedAllSizes || newTableItem2.IsAbsolutePositionXFixedAllSizes)
                {
                    return false;
                }
            }
            else 
            {
                if (newTableItem1.IsAbsolutePositionYFixedAllSizes || newTableItem2.IsAbsolutePositionYFixedAllSizes)
                {
                    return false;
                }
            }

            // When gp1 is mirrored, a gp2 with the same DependencyPointId refuses the inversion;
            // only gp1's mirroring flag is consulted.
            if (gp1.HasMirroringDependency)
            {
                if (gp1.DataItem.DependencyPointId == gp2.DataItem.DependencyPointId)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Only the shared-DependencyPointId test under a mirroring dependency applies here, with
        /// no fixed-position checks.
        /// </summary>
        public bool CanFlipDimensioning(ITableItemGradingPointViewModel gpFixed, ITableItemGradingPointViewModel gpToFlip, bool horizontal)
        {
            if (gpFixed.HasMirroringDependency)
            {
                if (gpFixed.DataItem.DependencyPointId == gpToFlip.DataItem.DependencyPointId)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Swaps the two points' positions along one axis in one size, which is the selected size
        /// unless sizeToModify is given. With d equal to source minus target, the source moves by
        /// -d and the target by +d, each passing the other point as reference. Example: source X 10
        /// and target X 4 give d 6, so the source goes to 4 and the target to 10.
        /// </summary>
        public void InvertToGradingPoint(ITableItemGradingPointViewModel sourceGradingPoint, ITableItemGradingPointViewModel targetGradingPoint, bool horizontal, IShapeSizeItemViewModel sizeToModify = null)
        {
            var currentSize = sourceGradingPoint.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
            if (sizeToModify != null)
            {
                currentSize = sizeToModify;
            }

            // Takes the first single shape whose size equals the chosen one; LINQ First throws
            // InvalidOperationException if none matches.
            var sourceTableItemDimensioningViewModel =
                sourceGradingPoint.FabricPieceViewModel.GetSingleShapeViewModels().First(
                    singleShapeViewModel => singleShapeViewModel.ShapeSizeItemViewModel == currentSize);
            var newTableItemSource = sourceGradingPoint.GetRefPositionInfoBaseVm(currentSize);
            var newTableItemTarget = targetGradingPoint.GetRefPositionInfoBaseVm(currentSize);

            // PRE.
            var previousDependencies = new List<ITableItemGradingPointViewModel>();
            // Each point goes in its own one-element list, so the two moves below shift one point
            // each.
            previousDependencies.Add(sourceGradingPoint);
            var previousDependencies2 = new List<ITableItemGradingPointViewModel>();
            previousDependencies2.Add(targetGradingPoint);

            // Symmetry switch.
            double adaptToValue;
            if (horizontal)
            {
                adaptToValue = newTableItemSource.AbsolutePositionInCm.X - newTableItemTarget.AbsolutePositionInCm.X;

                // Both points lose their all-sizes fixed X flag before the moves, and the flag is
                // not restored afterwards.
                newTableItemSource.IsAbsolutePositionXFixedAllSizes = false;
                newTableItemTarget.IsAbsolutePositionXFixedAllSizes = false;

                // The source move runs first, while the target is still at its old X.
                _Patterns.SingleShapeBusiness.MoveGradingPoints(sourceTableItemDimensioningViewModel, previousDependencies, -adaptToValue, 0, targetGradingPoint);
                _Patterns.SingleShapeBusiness.MoveGradingPoints(sourceTableItemDimensioningViewModel, previousDependencies2, adaptToValue, 0, sourceGradingPoint);
            }
            else
            {
                adaptToValue = newTableItemSource.AbsolutePositionInCm.Y - newTableItemTarget.AbsolutePositionInCm.Y;

                // Same clearing on Y for the vertical case; these flags also stay cleared.
                newTableItemSource.IsAbsolutePositionYFixedAllSizes = false;
                newTableItemTarget.IsAbsolutePositionYFixedAllSizes = false;

                _Patterns.SingleShapeBusiness.MoveGradingPoints(sourceTableItemDimensioningViewModel, previousDependencies, 0, -adaptToValue, targetGradingPoint);
                _Patterns.SingleShapeBusiness.MoveGradingPoints(sourceTableItemDimensioningViewModel, previousDependencies2, 0, adaptToValue, sourceGradingPoint);
            }

            // POST.
            _Patterns.SingleShapeBusiness.UpdateGradingPointMarks(sourceTableItemDimensioningViewModel);
        }

        /// <summary>
        /// Reflects the source across the target along one axis in one size; the target itself does
        /// not move. adaptToValue is the distance from source to target, positive when the source
        /// lies below the target on that axis and negative or zero otherwise. Moving by twice that
        /// places the source on the far side. Example: source X 3 and target X 8 give 5, so the
        /// move is +10 and the source ends at 13.
        /// </summary>
        public void MirrorOnGradingPoint(ITableItemGradingPointViewModel sourceGradingPoint, ITableItemGradingPointViewModel targetGradingPoint, bool horizontal, IShapeSizeItemViewModel sizeToModify = null)
        {
            var currentSize = sourceGradingPoint.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
            if (sizeToModify != null)
            {
                currentSize = sizeToModify;
            }

            // Same single-shape lookup as in InvertToGradingPoint, with the same exception when no
            // shape matches the size.
            var sourceTableItemDimensioningViewModel =
                sourceGradingPoint.FabricPieceViewModel.GetSingleShapeViewModels().First(
                    singleShapeViewModel => singleShapeViewModel.ShapeSizeItemViewModel == currentSize);
            var newTableItemSource = sourceGradingPoint.GetRefPositionInfoBaseVm(currentSize);
            var newTableItemTarget = targetGradingPoint.GetRefPositionInfoBaseVm(currentSize);

            // PRE.
            var previousDependencies = new List<ITableItemGradingPointViewModel>();
            previousDependencies.Add(sourceGradingPoint);

            // Symmetry switch.
            double adaptToValue;
            if (horizontal)
            {
                adaptToValue = Math.Abs(newTableItemTarget.AbsolutePositionInCm.X - newTableItemSource.AbsolutePositionInCm.X);
                // An equal X yields -0, so the move is zero and the source stays in place.
                if (newTableItemSource.AbsolutePositionInCm.X >= newTableItemTarget.AbsolutePositionInCm.X)
                {
                    adaptToValue = -adaptToValue;
                }

                // Saves only the source's flag. Unlike in InvertToGradingPoint, the flag is put
                // back after the move.
                var sourceIsHorizontalStatus = newTableItemSource.IsAbsolutePositionXFixedAllSizes;
                // Remove "IsHorizontal" status.
                newTableItemSource.IsAbsolutePositionXFixedAllSizes = false;
                // The horizontal offset is doubled so the source lands at its mirror image across
                // the target; the other axis is left alone.
                _Patterns.SingleShapeBusiness.MoveGradingPoints(sourceTableItemDimensioningViewModel, previousDependencies, 2 * adaptToValue, 0, targetGradingPoint);
                // Restore "IsHorizontal" status.
                newTableItemSource.IsAbsolutePositionXFixedAllSizes = sourceIsHorizontalStatus;
            }
            else
            {
                // Same sign rule on Y. Example: source Y 20 and target Y 15 give 5, negated to -5,
                // so the move of -10 lands the source at 10.
                adaptToValue = Math.Abs(newTableItemTarget.AbsolutePositionInCm.Y - newTableItemSource.AbsolutePositionInCm.Y);
                if (newTableItemSource.AbsolutePositionInCm.Y >= newTableItemTarget.AbsolutePositionInCm.Y)
                {
                    adaptToValue = -adaptToValue;
                }

                var sourceIsVerticalStatus = newTableItemSource.IsAbsolutePositionYFixedAllSizes;
                // Remove "IsVertical" status.
                newTableItemSource.IsAbsolutePositionYFixedAllSizes = false;
                // The vertical offset is doubled as well, and X is left unchanged.
                _Patterns.SingleShapeBusiness.MoveGradingPoints(sourceTableItemDimensioningViewModel, previousDependencies, 0, 2 * adaptToValue, targetGradingPoint);
                // Restore "IsVertical" status.
                newTableItemSource.IsAbsolutePositionYFixedAllSizes = sourceIsVerticalStatus;
            }

            // POST.
            _Patterns.SingleShapeBusiness.UpdateGradingPointMarks(sourceTableItemDimensioningViewModel);
        }
        #endregion

    }
}
