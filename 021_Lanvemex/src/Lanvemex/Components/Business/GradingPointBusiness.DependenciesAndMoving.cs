using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Lanvemex.Components.Business
{
    internal sealed partial class GradingPointBusiness : IGradingPointBusiness
    {
        /// <summary>
        /// Sets two given grading Points as pairs.
        /// </summary>
        internal void SetPairDependency(ITableItemGradingPointViewModel gradingPoint1, ITableItemGradingPointViewModel gradingPoint2, bool updateMarks = true, GradingPointDependencyOrientation orientation = GradingPointDependencyOrientation.OnVerticalAxis, ITableItemGradingPointViewModel tableItemGradingPointViewAngleGradig = null)
        {
            if (gradingPoint2 == null) throw new ArgumentNullException(nameof(gradingPoint2));

            // An angle point that equals the grouping base of the first point is discarded, so no
            // point is linked to itself on angle; the pair then falls back to a plain pair without
            // an angle reference.
            if (tableItemGradingPointViewAngleGradig != null && orientation == GradingPointDependencyOrientation.OnAngle)
            {
                var gp1Base = gradingPoint1.GradingPointGroupingViewModel?.GradingPointCollection.FirstOrDefault();
                if(gp1Base != null && tableItemGradingPointViewAngleGradig.Key.Key == gp1Base.Key.Key)
                {
                    tableItemGradingPointViewAngleGradig = null;
                }
            }

            // A point that is already mirrored is unlinked first, so it never carries two mirror
            // links at once; this also clears the old partner's back reference.
            if (gradingPoint1.HasMirroringDependency)
            {
                RemoveGradingPointDependency(gradingPoint1, true);
            }

            // The link is written in both directions: the first point records its partner as
            // mirrored dependency, the second records the first as dependent of. Both sides carry
            // the same orientation and angle point so either end can rebuild the pair.
            var gp1Ref = gradingPoint1.CreateDependency(GradingPointDependendyKind.Mirror);
            gp1Ref.KindMirrorGradingPointMirrored = gradingPoint2.Key;
            if(tableItemGradingPointViewAngleGradig != null) gp1Ref.KindMirrorGradingPointAxis = tableItemGradingPointViewAngleGradig.Key;
            gp1Ref.Orientation = orientation;
            gradingPoint1.AddDependency(gp1Ref);

            var gp2Ref = gradingPoint2.CreateDependency(GradingPointDependendyKind.Mirror);
            gp2Ref.KindMirrorGradingPointMirrored = gradingPoint1.Key;
            if (tableItemGradingPointViewAngleGradig != null) gp2Ref.KindMirrorGradingPointAxis = tableItemGradingPointViewAngleGradig.Key;
            gp2Ref.Orientation = orientation;
            gradingPoint2.AddDependency(gp2Ref);

            if (tableItemGradingPointViewAngleGradig != null)
            {
                // The angle point stores both ends of the pair, first point as dependency and
                // second as the angle partner, so it can be found from its own reference.
                var gp3Ref = tableItemGradingPointViewAngleGradig.CreateDependency(GradingPointDependendyKind.Axis);
                gp3Ref.KindAxisGradingPoint1 = gradingPoint1.Key;
                gp3Ref.KindAxisGradingPoint2 = gradingPoint2.Key;
                gp3Ref.Orientation = orientation;
                tableItemGradingPointViewAngleGradig.AddDependency(gp3Ref);
            }

            if (updateMarks)
            {
                // Marks are refreshed per part of the first point's shape data; callers that pair
                // several points pass false and refresh once afterwards.
                foreach (var shape in gradingPoint1.FabricPieceViewModel.GetSingleShapeViewModels())
                {
                    this.asi.SingleShapeBusiness.UpdateGradingPointMarks(shape);
                }
            }
        }

        /// <summary>
        /// Removes all references in the tableItemGradingPointViewModel link to any other grading point within the mirrored set.
        /// Removes all references in any mirrored set to the tableItemGradingPointViewModel.
        /// </summary>
        /// <param name="gradingPoint">The table item grading point view model.</param>
        /// <param name="updateMarks">Update when removed</param>
        /// <returns>
        /// false if tableItemGradingPointViewModel was not a mirrored grading point.
        /// true if grading point could be updated to be a non mirrored point.
        /// </returns>
        internal bool RemoveGradingPointDependency(ITableItemGradingPointViewModel gradingPoint, bool updateMarks = true)
        {
            // Non mirrored points are left untouched and report false, so callers can use the
            // result to tell whether anything changed.
            if (!gradingPoint.HasMirroringDependency) return false;

            var mirroredGradingPointVieModel = SpecialRules.GetMirroredGradingPoint(this, gradingPoint);
            ClearGradingPointDependency(this, gradingPoint, mirroredGradingPointVieModel, updateMarks);

            foreach (var shape in gradingPoint.FabricPieceViewModel.GetSingleShapeViewModels())
            {
                // Only shape lines whose grading list contains this point are touched, so lines of
                // unrelated points keep their references.
                var relatedShapeLines= shape.TableShapeLineViewModel.Items.Where(f => f.TableItemGradingPointViewModel == gradingPoint);
                foreach (var currentShapeLineViewModel in relatedShapeLines)
                {
                    // The opposite left/right part is dropped from the line: it is no longer
                    // mirrored to another line.
                    currentShapeLineViewModel.ShapeLineMirroredKey = Key16.Empty;

                    var oppositeGradingPointId = mirroredGradingPointVieModel?.Key;
                    
                    // The opposite point's mark is removed from the mark table only when present, so
                    // repeated calls do not fail.
                    if (shape.TableShapeMarkViewModel.Items.Any(mark => oppositeGradingPointId.Equals(mark.GradingPointKey)))
                    {
                        shape.TableShapeMarkViewModel.RemoveItem(shape.TableShapeMarkViewModel.Items.First(mark => oppositeGradingPointId.Equals(mark.GradingPointKey)));
                    }
                }

                if (updateMarks)
                {
                    this.asi.SingleShapeBusiness.UpdateGradingPointMarks(shape);
                }
            }

            return true;
        }

        /// <summary>
        /// Removes all references in the tableItemGradingPointViewModel link to any other grading point within any 
        /// mirrored set.
        /// Removes all references in any link in other mirrored grading point sets to the tableItemGradingPointViewModel.
        /// </summary>
        /// <param name="tableItemGradingPointViewModel">The table item grading point view model.</param>
        /// <returns>
        /// false if tableItemGradingPointViewModel was not a mirrored grading point.
        /// true if grading point could be updated to be a non mirrored point.
        /// </returns>
        internal bool RemoveGradingPointFromAllMirroredSets(ITableItemGradingPointViewModel tableItemGradingPointViewModel, bool updateMarks = true)
        {

            if (!tableItemGradingPointViewModel.HasMirroringDependency) return false;

            var mirroredGradingPointVieModel = SpecialRules.GetMirroredGradingPoint(this, tableItemGradingPointViewModel);
            ClearGradingPointDependency(this, tableItemGradingPointViewModel, mirroredGradingPointVieModel, updateMarks);

            // Unlike RemoveGradingPointDependency, shape line references are not cleaned here, and
            // marks are refreshed with false as second argument.
            if (updateMarks)
            {
                foreach (var shape in tableItemGradingPointViewModel.FabricPieceViewModel.GetSingleShapeViewModels())
                {
                    asi.SingleShapeBusiness.UpdateGradingPointMarks(shape);
                }
            }

            return true;
        }

        /// <summary>
        /// Gets a sorted list of Grading Point Ids that are part of a mirrored set of grading points.
        /// </summary>
        /// <param name="tableItemGradingPointViewModel">The table item grading point view model.</param>
        /// <param name="sortLeftFront">If true, the grading points of the left side lines are listed first, otherwise those of the right side lines.</param>
        private IEnumerable<ITableItemGradingPointViewModel> mirroredGPSetSorted(ITableItemGradingPointViewModel tableItemGradingPointViewModel, bool sortLeftFront)
        {
            var tableItemFabricPieceViewModel = tableItemGradingPointViewModel.FabricPieceViewModel;
            var tableItemShapeViewModel = tableItemFabricPieceViewModel.GetSingleShapeViewModels().FirstOrDefault();
            var gradingPoints = new List<Key16>();
            // Value is read unconditionally, so this method assumes the point has a dependent-of
            // point; calling it on a point without one throws.
            gradingPoints.Add(tableItemGradingPointViewModel.GradingPointDependenciesCollection.First(dependency => dependency.Kind == GradingPointDependendyKind.Mirror).KindMirrorGradingPointMirrored.Value);
            if (tableItemShapeViewModel != null)
            {
                if (sortLeftFront)
                {
                    gradingPoints.AddRange(tableItemShapeViewModel.TableShapeLineViewModel.Items.Where(c => c.LineLocationForMainLine == LineLocation.LeftHalf).OrderBy(d => d.MainIndex).ThenBy(e => e.SortIndex).Select(d => d.GradingPointKey));
                    // Right side lines are reversed after ordering so the right half is listed in
                    // the opposite order to the left half, e.g. left L1,L2 then right R2,R1.
                    gradingPoints.AddRange(tableItemShapeViewModel.TableShapeLineViewModel.Items.Where(c => c.LineLocationForMainLine == LineLocation.RightHalf).OrderBy(d => d.MainIndex).ThenBy(e => e.SortIndex).Reverse().Select(d => d.GradingPointKey));
                }
                else
                {
                    gradingPoints.AddRange(tableItemShapeViewModel.TableShapeLineViewModel.Items.Where(c => c.LineLocationForMainLine == LineLocation.RightHalf).OrderBy(d => d.MainIndex).ThenBy(e => e.SortIndex).Select(d => d.GradingPointKey));
                    gradingPoints.AddRange(tableItemShapeViewModel.TableShapeLineViewModel.Items.Where(c => c.LineLocationForMainLine == LineLocation.LeftHalf).OrderBy(d => d.MainIndex).ThenBy(e => e.SortIndex).Reverse().Select(d => d.GradingPointKey));
                }
            }

            bool init = true;
            // The loop runs two passes over the id list: the first removes the leading entry (the
            // id this point depends on) plus, if present, the point's own id; a second pass is
            // granted only when something was removed. Each removal decrements num, so num climbs
            // by one per pass instead of two, and the break at num >= 1 stops the pass after the
            // first removal that reaches it.
            for (int num = 0, modNum = 0; num < 2 || (num < 4 && modNum > 0); num += 2)
            {
                foreach (var current in gradingPoints.ToList())
                {
                    // init is true only for the first element seen, so the first entry of the list
                    // is always removed, regardless of its key.
                    if (current.Key == tableItemGradingPointViewModel.Key.Key || init)
                    {
                        init = false;
                        modNum++;
                        num--;
                        gradingPoints.Remove(current);
                    }

                    if (num >= 1) break;
                }
            }

            var allGradingPoints = tableItemFabricPieceViewModel.GetGradingPoints();
            // Entries with no matching view model in the fabric piece come back as null rather
            // than being dropped, so callers must expect null items.
            return gradingPoints.Select(gradingPointId => allGradingPoints.FirstOrDefault(gradingPointVm => gradingPointVm.Key.Key == gradingPointId.Key));
        }

        /// <summary>
        /// Returns a boolean that determines, whether moving the given grading point gives a valid result.
        /// </summary>
        /// <param name="tableItemGradingPointViewModel">the tableItemGradingPointViewModel.</param>
        /// <returns>True, if valid, false otherwise.</returns>
        private bool IsMoveGradingPointValid(ITableItemGradingPointViewModel tableItemGradingPointViewModel)
        {
            var lastShapeMarkViewModel = tableItemGradingPointViewModel.FabricPieceViewModel.GetSingleShapeViewModels().Last().TableShapeMarkViewModel;
            var shapeMarkViewModel = lastShapeMarkViewModel.Items.FirstOrDefault();

            // The cast assumes the last shape mark's parent is a shape line; any other parent kind
            // throws here.
            var currentShapeLineViewModel = (shapeMarkViewModel.TableItemShapeLineViewModel);

            // A point on a curve may always be moved, before the break line and seam checks are
            // applied.
            if (currentShapeLineViewModel.ShapeCurveTypeForMainLine != ShapeCurveType.Line)
            {
                return true;
            }

            // A point on a break line (the left or right clip line or the middle line) or on the
            // symmetry axis, where the halves meet, stays.
            var location = currentShapeLineViewModel.LineLocationForMainLine;
            if (location == LineLocation.ClipStart || location == LineLocation.ClipEnd || location == LineLocation.MiddleLine || tableItemGradingPointViewModel.IsOnSymmetryAxis)
            {
                return false;
            }

            ITableItemShapeLineViewModel tableItemGradingPointShapeLine = currentShapeLineViewModel;

            // When the normal bounds check (the line's monitoring distance) fails, the wider XL
            // bounds (the line without error) decide.
            if (tableItemGradingPointShapeLine.IsMonitoringDistanceExceed)
            {
                return tableItemGradingPointShapeLine.ErrorState == ShapeLineErrorState.None;
            }

            return true;
        }

        /// <summary>
        /// Creates a mirrored counterpart of the grading point and pairs both grading points.
        /// </summary>
        /// <param name="tableItemGradingPointViewModel">The table item grading point view model.</param>
        /// <param name="updateMarks">if set to <c>true</c> [update marks].</param>
        /// <returns>Always true.</returns>
        private bool CreateMirroredGradingPoint(ITableItemGradingPointViewModel tableItemGradingPointViewModel, bool updateMarks = true)
        {
            var tableGradingPointViewModel = tableItemGradingPointViewModel.ShapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel;
            // The new ref point takes over the grading rule of the source so both sides grade the
            // same way.
            var refGradingPoint = tableGradingPointViewModel.CreateItem();
            refGradingPoint.RuleGuid = tableItemGradingPointViewModel.DataItem.RuleGuid;
            var mirroredGradingPoint = tableGradingPointViewModel.AddItem(refGradingPoint);
            // Marks are not updated inside the pairing call; they are refreshed once at the end,
            // after the mirrored shape marks exist.
            SetPairDependency(tableItemGradingPointViewModel, mirroredGradingPoint, false, GradingPointDependencyOrientation.OnVerticalAxis);

            foreach (var shape in tableItemGradingPointViewModel.FabricPieceViewModel.GetSingleShapeViewModels())
            {
                var tableShapeMarkViewModel = shape.TableShapeMarkViewModel;
                // First throws if a part has no mark for this point, so every part must carry a
                // mark associated with it.
                var shapeMark = tableShapeMarkViewModel.Items.First(f => f.TableItemGradingPointViewModel != null && f.GradingPointKey.Key == tableItemGradingPointViewModel.Key.Key);
                var refShapeMark = tableShapeMarkViewModel.CreateItem();
                refShapeMark.GradingPointKey = refGradingPoint.Key;
                var position = shapeMark.AbsolutePositionInCm;
                // The mark is mirrored on the vertical axis by negating X, e.g. (12.5, 40) becomes
                // (-12.5, 40), matching the OnVerticalAxis orientation used for the pair.
                refShapeMark.AbsolutePositionInCm = new Position<double>(-position.X, position.Y);
                refShapeMark.ShapeMarkKind = shapeMark.ShapeMarkKind;
                refShapeMark.PositionAtShapeLine = shapeMark.PositionAtShapeLine;
                tableShapeMarkViewModel.AddItem(refShapeMark);
            }

            if (updateMarks)
            {
                foreach (var shape in tableItemGradingPointViewModel.FabricPieceViewModel.GetSingleShapeViewModels())
                {
                    asi.SingleShapeBusiness.UpdateGradingPointMarks(shape);
                }
            }

            return true;
        }

        /// <summary>
        /// Removes the selection and all dimensionings that refer to the grading point.
        /// </summary>
        /// <param name="tableItemGradingPointViewModel">The table item grading point view model.</param>
        private void RemoveDimensioningsOfGradingPoint(ITableItemGradingPointViewModel tableItemGradingPointViewModel)
        {
            var tableItemFabricPieceViewModel = tableItemGradingPointViewModel.FabricPieceViewModel;
            // A selection pointing at the removed point is reset to Invalid so it cannot point at
            // a missing point.
            if (tableItemFabricPieceViewModel.SelectedGradingPointKey.Key == tableItemGradingPointViewModel.Key.Key)
            {
                tableItemFabricPieceViewModel.SelectedGradingPointKey = Key16.Invalid;
            }

            var shapeDataViewModel = tableItemGradingPointViewModel.ShapeDataViewModel;
            // ToList takes a copy first, because removing dimensionings changes the collection
            // being enumerated.
            foreach (var dimensioning in shapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items.Where(f => f.ConcreteDimensioningCollection.Any(c => c.StartGradingPointKey.Equals(tableItemGradingPointViewModel.Key) || c.EndGradingPointKey.Equals(tableItemGradingPointViewModel.Key))).ToList())
            {
                foreach (var concreteDimensioning in dimensioning.ConcreteDimensioningCollection.Where(f => f.StartGradingPointKey.Equals(tableItemGradingPointViewModel.Key) || f.EndGradingPointKey.Equals(tableItemGradingPointViewModel.Key)).ToList())
                {
                    asi.MeasurementBusiness.RemoveConcreteDimensionings(new[] { concreteDimensioning });
                }
            }

            foreach (var controlDimensioning in shapeDataViewModel.GradingDataViewModel.TableControlDimensioningViewModel.Items.Where(f => f.StartGradingPointKey.Equals(tableItemGradingPointViewModel.Key) || f.EndGradingPointKey.Equals(tableItemGradingPointViewModel.Key)).ToList())
            {
                controlDimensioning.TableControlDimensioningViewModel.RemoveItem(controlDimensioning);
            }
        }

        /// <summary>
        /// Removes the dimensionings of the grading point and its key from the grading point table.
        /// </summary>
        /// <param name="tableItemGradingPointViewModel">The table item grading point view model.</param>
        private void RemoveGradingPointReferences(ITableItemGradingPointViewModel tableItemGradingPointViewModel)
        {
            RemoveDimensioningsOfGradingPoint(tableItemGradingPointViewModel);
            // Dimensionings are removed before the key so their lookup by the point id still
            // works.
            tableItemGradingPointViewModel.TableGradingPointViewModel.RemoveItem(tableItemGradingPointViewModel);
        }

        /// <summary>
        /// Detaches the grading point and its mirrored grading point and removes their marks.
        /// </summary>
        /// <param name="tableItemGradingPoint">the tableItemGradingPoint</param>
        /// <param name="updatedGps">Set where the affected grading points will be added to.</param>
        /// <returns>Always true.</returns>
        internal bool MoveGradingPoint(ITableItemGradingPointViewModel tableItemGradingPoint, ref HashSet<Key16> updatedGps)
        {
            var mirroredGradingPoint = SpecialRules.GetMirroredGradingPoint(this, tableItemGradingPoint);
            if (tableItemGradingPoint.IsParalellOnPickedButtonLine)
            {
                var gp = tableItemGradingPoint.GradingPointGroupingViewModel;
                if (gp != null)
                {
                    // Groupings with more than four points are treated as special groupings and
                    // only this point is taken out; smaller ones are dissolved as a standard
                    // grouping.
                    if (gp.GradingPointCollection.Count > 4)
                    {
                        asi.GradingPointGroupingBusiness.RemoveGradingPointsFromGroup(new List<ITableItemGradingPointViewModel> { tableItemGradingPoint });
                    }
                    else
                    {
                        asi.GradingPointGroupingBusiness.UnGroupGradingPoints(new List<ITableItemGradingPointGroupingViewModel>() { gp });
                    }
                }
            }

            if (mirroredGradingPoint != null)
            {
                // The mirrored partner is detached before the point itself, because its partner is
                // looked up beforehand and the references are cleared afterwards.
                mirroredGradingPoint.DataItem.RemoveAllDependencies();
                RemoveGradingPointReferences(mirroredGradingPoint);
            }

            ResetGradingPointReferences(tableItemGradingPoint);
            ResetGradingPointMarks(tableItemGradingPoint);
            tableItemGradingPoint.DataItem.RemoveAllDependencies();
            RemoveGradingPointReferences(tableItemGradingPoint);

            foreach (var shape in tableItemGradingPoint.FabricPieceViewModel.GetSingleShapeViewModels())
            {
                var gpmark = shape.TableShapeMarkViewModel.Items.FirstOrDefault(f => f.TableItemGradingPointViewModel != null && f.GradingPointKey.Key == tableItemGradingPoint.Key.Key);
                if (gpmark != null)
                {
                    var refReference = gpmark.GradingPointKey;
                    // Only valid keys are reported as affected, so updatedGps never gets
                    // Invalid entries.
                    if (refReference.Key != Key16.Invalid.Key)
                    {
                        updatedGps.Add(refReference);
                    }
                    shape.TableShapeMarkViewModel.RemoveItem(gpmark);
                }

                // Without a mirrored partner only the point's own mark is removed per part.
                if (mirroredGradingPoint == null)
                {
                    continue;
                }

                gpmark = shape.TableShapeMarkViewModel.Items.FirstOrDefault(f => f.TableItemGradingPointViewModel != null && f.GradingPointKey.Key == mirroredGradingPoint.Key.Key);
                if (gpmark != null)
                {
                    var refReference = gpmark.GradingPointKey;
                    if (refReference.Key != Key16.Invalid.Key)
                    {
                        updatedGps.Add(refReference);
                    }
                    shape.TableShapeMarkViewModel.RemoveItem(gpmark);
                }
            }
            return true;
        }
    }
}
