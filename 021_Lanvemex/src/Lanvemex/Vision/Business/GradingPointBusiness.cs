/*
 * Builds and queries links between the grading points of a fabric piece. Adding a standoff
 * dependency records a mirrored reference on both points. If both points have position info for
 * the selected shape size, it then asks the measurement business for one signed dimensioning
 * between them, and it can redraw the piece's shape lines. The lookup methods grow a breadth-first
 * closure from a start point. GetDependentGradingPoints expands each point through
 * GetLinkedGradingPoints, while GetAllLinkedGradingPoints expands through
 * getRelevantGradingPointViewModels with state kept for the whole walk. Both return the reached
 * points without the start point.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex;
using Lanvemex.Vision;
using Lanvemex.Vision.Business;

namespace Lanvemex.Components.Business
{
    sealed internal partial class GradingPointBusiness : IGradingPointBusiness
    {

        #region Methods

        private void AddStandoffDependency(ITableItemGradingPointViewModel gradingPoint, ITableItemGradingPointViewModel otherGradingPoint, GradingPointDependencyOrientation orientation, bool invalidateShapes = true)
        {
            if (otherGradingPoint == null)
            {
                throw new ArgumentNullException(nameof(otherGradingPoint), $"Provided grading point is null.");
            }

            // create grading point reference of type standoff.
            IGradingPointDependencyRef dependencyRef = gradingPoint.CreateDependency(GradingPointDependendyKind.Standoff);
            dependencyRef.KindPositionGradingPoint = otherGradingPoint.Key;
            dependencyRef.Orientation = orientation;
            gradingPoint.AddDependency(dependencyRef);

            // The other point gets its own standoff reference to this point's key with the same
            // orientation, so the link is found when a traversal starts at either point.
            IGradingPointDependencyRef otherDependencyRef = otherGradingPoint.CreateDependency(GradingPointDependendyKind.Standoff);
            otherDependencyRef.KindPositionGradingPoint = gradingPoint.Key;
            otherDependencyRef.Orientation = orientation;
            otherGradingPoint.AddDependency(otherDependencyRef);

            // check if dimensioning has to be created
            IShapeSizeItemViewModel shapeSize = gradingPoint.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
            ISingleShapeViewModel shape = gradingPoint.FabricPieceViewModel.GetSingleShapeViewModel(shapeSize);

            ITableItemRefPositionInfoBaseViewModel positionInfo = gradingPoint.GetRefPositionInfoBaseVm(shapeSize);
            ITableItemRefPositionInfoBaseViewModel otherPositionInfo = otherGradingPoint.GetRefPositionInfoBaseVm(shapeSize);

            // Without position info for the selected size no dimensioning is added and the shape
            // lines are not updated, because this return comes before the invalidation step; the
            // two dependency references stay in place.
            if (positionInfo == null || otherPositionInfo == null)
            {
                return;
            }

            List<ITableItemGradingPointViewModel> otherGradingPoints = new List<ITableItemGradingPointViewModel>();
            otherGradingPoints.Add(otherGradingPoint);

            List<ITableItemGradingPointViewModel> gradingPoints = new List<ITableItemGradingPointViewModel>();
            gradingPoints.Add(gradingPoint);

            double distance;

            // At most one dimensioning is created: the other point is the start when it is not at
            // the same position, otherwise this point is the start when it is not; if both report
            // the same position, none is made.
            if (orientation == GradingPointDependencyOrientation.OnHorizontalAxis)
            {
                if (!otherPositionInfo.HasSamePosition())
                {
                    // The distance is the absolute X gap, positive when the start point lies left
                    // of the end point. For example, this X = 10 cm and other X = 4 cm gives 6
                    // with the other point as start, while other X = 12 cm gives -2.
                    distance = Math.Abs(positionInfo.AbsolutePositionInCm.X - otherPositionInfo.AbsolutePositionInCm.X);
                    distance = otherPositionInfo.AbsolutePositionInCm.X < positionInfo.AbsolutePositionInCm.X ? distance : -distance;

                    this.asi.MeasurementBusiness.AddDimensioning(new NewDimensioningParameter { StartGradingPointViewModel = otherGradingPoints[0], EndGradingPointViewModel = gradingPoint, IsDimensioningHorizontal = true, Distance = distance, DimensioningFactor = 1 });
                }
                else if (!positionInfo.HasSamePosition())
                {
                    // This is the mirror case with this point as start: this X = 4 cm and other X
                    // = 10 cm gives +6, and this X = 12 cm gives -2.
                    distance = Math.Abs(otherPositionInfo.AbsolutePositionInCm.X - positionInfo.AbsolutePositionInCm.X);
                    distance = positionInfo.AbsolutePositionInCm.X < otherPositionInfo.AbsolutePositionInCm.X ? distance : -distance;

                    this.asi.MeasurementBusiness.AddDimensioning(new NewDimensioningParameter { StartGradingPointViewModel = gradingPoints[0], EndGradingPointViewModel = otherGradingPoint, IsDimensioningHorizontal = true, Distance = distance, DimensioningFactor = 1 });
                }
            }

            // The vertical case works the same way, but it tests HasSamePositionColumn, uses Y
            // distances and creates a non-horizontal dimensioning.
            if (orientation == GradingPointDependencyOrientation.OnVerticalAxis)
            {
                if (!otherPositionInfo.HasSamePositionColumn())
                {
                    distance = Math.Abs(positionInfo.AbsolutePositionInCm.Y - otherPositionInfo.AbsolutePositionInCm.Y);
                    distance = otherPositionInfo.AbsolutePositionInCm.Y < positionInfo.AbsolutePositionInCm.Y ? distance : -distance;

                    this.asi.MeasurementBusiness.AddDimensioning(new NewDimensioningParameter { StartGradingPointViewModel = otherGradingPoints[0], EndGradingPointViewModel = gradingPoint, IsDimensioningHorizontal = false, Distance = distance, DimensioningFactor = 1 });
                }
                else if (!positionInfo.HasSamePositionColumn())
                {
                    distance = Math.Abs(otherPositionInfo.AbsolutePositionInCm.Y - positionInfo.AbsolutePositionInCm.Y);
                    distance = positionInfo.AbsolutePositionInCm.Y < otherPositionInfo.AbsolutePositionInCm.Y ? distance : -distance;

                    this.asi.MeasurementBusiness.AddDimensioning(new NewDimensioningParameter { StartGradingPointViewModel = gradingPoints[0], EndGradingPointViewModel = otherGradingPoint, IsDimensioningHorizontal = false, Distance = distance, DimensioningFactor = 1 });
                }
            }

            // Each single shape of the fabric piece has its line updated with this grading point
            // passed along; passing false skips this and leaves redrawing to the caller.
            if (invalidateShapes == true)
            {
                foreach (ISingleShapeViewModel shapeToInvalidate in gradingPoint.FabricPieceViewModel.GetSingleShapeViewModels())
                {
                    this.asi.SingleShapeBusiness.UpdateShapeLine(shapeToInvalidate, false, true, false, gradingPoint);
                }
            }
        }



        /// <summary>
        /// Collects the direct neighbours of a grading point for one axis; the hash set drops
        /// duplicates when a point is reached through several links.
        /// </summary>
        private HashSet<ITableItemGradingPointViewModel> GetLinkedGradingPoints(ITableItemGradingPointViewModel currentSourceGradingPoint, bool isHorizontal)
        {
            HashSet<ITableItemGradingPointViewModel> result = new HashSet<ITableItemGradingPointViewModel>();

            // collect all grading points which are linked to the current grading point by a dimensioning
            IList<ITableItemDimensioningViewModel> labels = this.GetDimensionings(currentSourceGradingPoint);

            // Dimensionings are not filtered by axis: any dimensioning touching the point adds the
            // point at its opposite end, matched by comparing the inner Key values.
            foreach (ITableItemDimensioningViewModel dimensioning in labels.Where(x => x is ITableItemDimensioningViewModel))
            {
                foreach (IConcreteDimensioningViewModel concreteDimensioning in dimensioning.ConcreteDimensioningCollection)
                {
                    if (concreteDimensioning.StartGradingPointKey.Key == currentSourceGradingPoint.Key.Key)
                    {
                        result.Add(concreteDimensioning.EndGradingPointViewModel);
                    }
                    else if (concreteDimensioning.EndGradingPointKey.Key == currentSourceGradingPoint.Key.Key)
                    {
                        result.Add(concreteDimensioning.StartGradingPointViewModel);
                    }
                }
            }

            // Standoff links count when their orientation matches the requested axis, while
            // extension links count on the crossing axis, so an extension on the vertical axis is
            // returned for a horizontal query.
            foreach (IGradingPointDependencyViewModel dependency in currentSourceGradingPoint.GradingPointDependenciesCollection)
            {
                if (dependency.Kind == GradingPointDependendyKind.Standoff)
                {
                    // The comparisons group left to right, as (orientation is horizontal) ==
                    // isHorizontal.
                    if (dependency.Orientation == GradingPointDependencyOrientation.OnHorizontalAxis == isHorizontal)
                    {
                        result.Add(dependency.KindPositionGradingPointViewModel);
                    }
                }

                if (dependency.Kind == GradingPointDependendyKind.Extension)
                {
                    if ((dependency.Orientation == GradingPointDependencyOrientation.OnVerticalAxis) == isHorizontal)
                    {
                        result.Add(dependency.KindPositionGradingPointViewModel);
                    }
                }
            }

            IShapeSizeItemViewModel sizeOfShape = currentSourceGradingPoint.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;

            // For a horizontal query a point with HasSamePositionColumn, or for a vertical query
            // one with HasSamePosition, links to every grading point of its fabric piece with the
            // same FabricPieceKey, and that can include the point itself.
            if ((isHorizontal && currentSourceGradingPoint.GetRefPositionInfoBaseVm(sizeOfShape).HasSamePositionColumn()) ||
                (!isHorizontal && currentSourceGradingPoint.GetRefPositionInfoBaseVm(sizeOfShape).HasSamePosition()))
            {
                foreach (ITableItemGradingPointViewModel shapeGradingPoint in currentSourceGradingPoint.FabricPieceViewModel.GetGradingPoints().Where(x => x.FabricPieceKey == currentSourceGradingPoint.FabricPieceKey))
                {
                    result.Add(shapeGradingPoint);
                }
            }

            return result;
        }







        /// <summary>
        /// Gets all grading points which can be dependend on the provided grading point (directly or exclusive indirectly).
        /// </summary>
        /// <param name="gradingPoint">The grading point mostly used in this business logic.</param>
        /// <param name="isHorizontal">Indicates wether only horizontal or vertical dependencies should be returned.</param>
        /// <returns>A list of all dependent grading points.</returns>
        /// <remarks>Loops are handled internally.</remarks>
        internal List<ITableItemGradingPointViewModel> GetDependentGradingPoints(ITableItemGradingPointViewModel gradingPoint, bool isHorizontal)
        {
            // The result list doubles as a breadth-first queue: index i walks it while new points
            // are appended, and processed counts the points already expanded.
            List<ITableItemGradingPointViewModel> result = new List<ITableItemGradingPointViewModel>();
            result.Add(gradingPoint);

            List<ITableItemGradingPointViewModel> processed = new List<ITableItemGradingPointViewModel>();

            // The loop ends once every listed point has been expanded; the Contains check lists
            // each point only once, so cycles between points do not cause repeated expansion.
            for (int i = 0; processed.Count < result.Count; i = i + 1)
            {
                if (i >= result.Count)
                {
                    // sometimes working state is bad and a loop shows up. this is blocked here.
                    break;
                }

                ITableItemGradingPointViewModel current = result[i];
                processed.Add(current);

                foreach (ITableItemGradingPointViewModel dependent in GetLinkedGradingPoints(current, isHorizontal))
                {
                    if (!result.Contains(dependent))
                    {
                        result.Add(dependent);
                    }
                }
            }

            // The start point is removed before returning. For example, with A linked to B, and B
            // linked to C and back to A, the list becomes [A, B, C] and [B, C] is returned.
            result.Remove(gradingPoint);
            return result;
        }

        /// <summary>
        /// Gets all grading points which are linked to the provided grading point (horizontal or vertical).
        /// </summary>
        /// <param name="gradingPoint">The grading point mostly used in this business logic.</param>
        /// <param name="isHorizontal">Indicates wether only horizontal or vertical dependencies should be returned.</param>
        /// <returns>A list of all linked grading points.</returns>
        /// <remarks>Loops are handled internally.</remarks>
        internal List<ITableItemGradingPointViewModel> GetAllLinkedGradingPoints(ITableItemGradingPointViewModel gradingPoint, bool isHorizontal)
        {
            // This is the same breadth-first walk as GetDependentGradingPoints, but neighbours
            // come from getRelevantGradingPointViewModels.
            List<ITableItemGradingPointViewModel> result = new List<ITableItemGradingPointViewModel>();
            result.Add(gradingPoint);

            List<ITableItemGradingPointViewModel> processed = new List<ITableItemGradingPointViewModel>();
            // visitedKeys and linkedKeys are created once per call and passed to every
            // getRelevantGradingPointViewModels call, so anything stored in them carries over
            // between steps of this walk but not between separate calls.
            Dictionary<ushort, bool> visitedKeys = new Dictionary<ushort, bool>();
            Dictionary<ushort, List<ushort>> linkedKeys = new Dictionary<ushort, List<ushort>>();

            for (int i = 0; processed.Count < result.Count; i = i + 1)
            {
                if (i >= result.Count)
                {
                    // sometimes working state is bad and a loop shows up. this is blocked here.
                    break;
                }

                ITableItemGradingPointViewModel current = result[i];
                processed.Add(current);

                foreach (ITableItemGradingPointViewModel linked in this.getRelevantGradingPointViewModels(current, isHorizontal, visitedKeys, linkedKeys))
                {
                    if (!result.Contains(linked))
                    {
                        result.Add(linked);
                    }
                }
            }

            // As above, the start point is left out of the returned list, which keeps
            // breadth-first discovery order.
            result.Remove(gradingPoint);
            return result;
        }

        #endregion

    }
}
