/*
 * Copies or mirrors a fabric piece into a new piece, then reshapes one half of it. CopyAndMirror
 * first builds a free name and creates the copy, which fills an old-to-new grading point key map.
 * CopyDimensionings uses that map to re-create dimensionings and control dimensionings on the new
 * points. ChangeOperation then removes the shape elements of the chosen half and reworks the
 * points there, moving dimensionings, joins and the origin flag to mirrored counterparts or
 * reference points. The shared arx.IgnoreMode is switched to DoNotSetMeasure during
 * ChangeOperation and restored afterwards. The finished piece is serialized last.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;
using System;
using System.Text;
using System.Windows;
using System.Linq;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Ermöglicht das Erstellen und Ändern von Zuschnitteilen bzw. Schnittmusterteilen.
    /// </summary>
    internal sealed partial class FabricPieceBusiness : IFabricPieceBusiness
    {
        #region CopyAndMirror

        /// <summary>
        /// Überträgt die Bemaßungen und Kontrollmaße eines Zuschnittteils auf das kopierte Zuschnittteil.
        /// </summary>
        /// <param name="pieceViewModel">Das ursprüngliche Zuschnittteil.</param>
        /// <param name="newPieceViewModel">Das entstandene Zuschnittteil.</param>
        /// <param name="oldNewKeyPairs">Die Zuordnung der alten zu den neuen Gradierungspunktschlüsseln.</param>
        private void CopyDimensionings(
            ITableItemFabricPieceViewModel pieceViewModel,
            ITableItemFabricPieceViewModel newPieceViewModel,
            Dictionary<Key16, Key16> oldNewKeyPairs)
        {
            // The grading point table is read from the original piece's grading data, and both old
            // and new keys are later looked up in this same table.
            var oldNewGradingPointViewModel = pieceViewModel.ShapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel;
            var allNewDimensioningViewModels = new List<ITableItemDimensioningViewModel>();
            // Only points whose keys appear in the old-to-new map contribute dimensionings, so
            // points that were not copied are ignored.
            foreach (var gpViewModel in oldNewGradingPointViewModel.Items.Where(gp => oldNewKeyPairs.ContainsKey(gp.Key)))
            {
                var dimensioningViewModels = arx.GradingPointBusiness.GetDimensionings(gpViewModel);
                if (dimensioningViewModels.Any())
                {
                    allNewDimensioningViewModels.AddRange(dimensioningViewModels);
                }
            }
            // Distinct keeps each dimensioning once, so a dimensioning found through several
            // copied points is re-created only once.
            allNewDimensioningViewModels = allNewDimensioningViewModels.Distinct().ToList();
            foreach (var newDimensioningViewModel in allNewDimensioningViewModels)
            {
                // The new dimensioning keeps the reference of the original: its measurement when
                // IsDependentOnMeasurement is set, otherwise its formula.
                var firstTableDimension = newDimensioningViewModel.IsDependentOnMeasurement
                    ? (ITableItemRefMeasurementOrFormulaBaseViewModel) newDimensioningViewModel.MeasurementViewModel
                    : newDimensioningViewModel.FormulaViewModel;
                // Holds the result of the latest AddDimensioning call in the loop below; it stays
                // null when there are no concrete dimensions.
                ITableItemDimensioningViewModel firstDimension = null;
                foreach (var dimension in newDimensioningViewModel.ConcreteDimensioningCollection)
                {
                    // Indexing the map throws KeyNotFoundException if either end of a concrete
                    // dimension is a point that was not copied, so every concrete dimension must
                    // lie between copied points.
                    var startKey = oldNewKeyPairs[dimension.StartGradingPointKey];
                    var endKey = oldNewKeyPairs[dimension.EndGradingPointKey];
                    // FirstOrDefault yields null when the new key has no row in the table, and
                    // that null is passed on to AddDimensioning.
                    var startGradingPointViewModel = oldNewGradingPointViewModel.Items.FirstOrDefault(gp => gp.Key == startKey);
                    var endGradingPointViewModel = oldNewGradingPointViewModel.Items.FirstOrDefault(gp => gp.Key == endKey);
                    var sizeParameter = new NewDimensioningParameter
                    {
                        StartGradingPointViewModel = startGradingPointViewModel,
                        EndGradingPointViewModel = endGradingPointViewModel,
                        IsDimensioningHorizontal = newDimensioningViewModel.IsHorizontal,
                        TableItemMeasurementOrFormulaViewModel = firstTableDimension,
                        DimensioningOffsetInView = dimension.Offset
                    };
                    // The copy keeps the horizontal flag, the measurement or formula and the view
                    // offset of the original concrete dimension, but starts and ends on the mapped
                    // new points.
                    firstDimension = arx.MeasurementBusiness.AddDimensioning(sizeParameter);
                }
                // With no created dimensioning there is nothing to carry the size-specific
                // corrections, so the dimensioning is skipped.
                if (firstDimension == null)
                {
                    continue;
                }
                foreach (var sizeSpecificDimension in newDimensioningViewModel.SizeSpecificDimensioningCollection)
                {
                    var shapeSizeViewModel = sizeSpecificDimension.ShapeSizeViewModel;
                    // First throws when the created dimensioning has no entry for that shape size,
                    // so every size of the original must also exist on the new one.
                    var currentMeasurement = firstDimension.SizeSpecificDimensioningCollection.First(x => x.ShapeSizeViewModel == shapeSizeViewModel).CorrectionInCm;
                    // A correction is written only where it differs from the value the new
                    // dimensioning already has. For example, an original 0.5 cm against a new 0.0
                    // cm is set, while equal values cause no call.
                    if (!currentMeasurement.Equals(sizeSpecificDimension.CorrectionInCm))
                    {
                        arx.MeasurementBusiness.SetCorrectionInCm(firstDimension, shapeSizeViewModel,
                            sizeSpecificDimension.CorrectionInCm);
                    }
                }
            }
            // ToList iterates a snapshot, so control dimensionings added through
            // SetControlDimensioning do not enter the running loop.
            foreach (var controlDimensioningViewModel in
                pieceViewModel.ShapeDataViewModel.GradingDataViewModel.TableControlDimensioningViewModel.Items.ToList())
            {
                // Only the start point is checked against the map; control dimensionings that
                // begin at a point that was not copied are skipped.
                if (!oldNewKeyPairs.Keys.Contains(controlDimensioningViewModel.StartGradingPointKey))
                {
                    continue;
                }
                var startKey = oldNewKeyPairs[controlDimensioningViewModel.StartGradingPointKey];
                var endKey = oldNewKeyPairs[controlDimensioningViewModel.EndGradingPointKey];
                var firstGradingPointViewModel = oldNewGradingPointViewModel.Items.FirstOrDefault(gp => gp.Key == startKey);
                var secondGradingPointViewModel = oldNewGradingPointViewModel.Items.FirstOrDefault(gp => gp.Key == endKey);
                // The control dimensioning is re-created on the new piece between the mapped
                // points, with the original's orientation and offset.
                SetControlDimensioning(
                    newPieceViewModel,
                    firstGradingPointViewModel,
                    secondGradingPointViewModel,
                    controlDimensioningViewModel.IsHorizontal,
                    controlDimensioningViewModel.Offset);
            }
        }

        /// <summary>
        /// Kopiert oder spiegelt ein Zuschnittteil.
        /// (Erstellt ein neues Zuschnittteil.)
        /// </summary>
        /// <param name="pieceViewModel">Das Zuschnittteil, auf das Operation angewandt werden soll.</param>
        /// <param name="mirror">Gibt an ob kopiert oder gespiegelt werden soll.</param>
        /// <returns>Das entstandene Zuschnittteil.</returns>
        private ITableItemFabricPieceViewModel CopyAndMirror(
            ITableItemFabricPieceViewModel pieceViewModel,
            bool mirror)
        {
            var tableFabricPieceViewModel = pieceViewModel.ShapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel;
            // Filled while the copy is created and then read by CopyDimensionings as the map from
            // original to new grading point keys.
            var keyPairs = new Dictionary<Key16, Key16>();
            var stringBuilder = new StringBuilder();

            // The new name is the original description, a space and the translated MIRROR or COPY
            // text.
            stringBuilder.Append(pieceViewModel.Description);
            stringBuilder.Append(" ");
            ResourceString resourceString = mirror ? Lanvemex.Translation.TranslationManager.Translation["MIRROR"] : Lanvemex.Translation.TranslationManager.Translation["COPY"];
            stringBuilder.Append(resourceString);
            var appendix = string.Empty;
            // The loop tries the bare name first, then the suffixes ".1" to ".8". Each round tests
            // the suffix chosen in the round before, and the first free candidate is appended. For
            // example, if "Front X" and "Front X.1" exist, round three finds "Front X.2" free. If
            // ".8" is also taken, the loop ends with no suffix appended.
            for (ushort currentCount = 1; currentCount < 10; currentCount += 1)
            {
                // Adding a string to a StringBuilder uses its ToString, so each round compares the
                // full candidate name.
                if (tableFabricPieceViewModel.Items.Any(x => x.Description == stringBuilder + appendix))
                {
                    appendix = "." + currentCount;
                }
                else
                {
                    stringBuilder.Append(appendix);
                    break;
                }
            }

            // CreateFabricPieceCopy receives the final name and the empty key map.
            var innerPieceViewModel = CreateFabricPieceCopy(pieceViewModel, stringBuilder.ToString(), keyPairs);
            // The new piece starts at revision 0, whatever revision the original had.
            innerPieceViewModel.Revision = 0;
            // Dimensionings are copied before ChangeOperation, so its rework of the dimensionings
            // on the affected half also covers these copies.
            CopyDimensionings(pieceViewModel, innerPieceViewModel, keyPairs);
            // The mirror flag is passed as removeLeftSide: a mirror reworks the left half, a copy
            // the right half. With dontChangeGps false, the shape is updated for the selected
            // size.
            ChangeOperation(innerPieceViewModel, mirror, false);
            // After the half has been reworked, values of the same RGP are updated from
            // neighbouring grading points for every relation kind.
            UpdateValuesOfSameRGPDependingOnNeighboursGradingPoints(innerPieceViewModel, FabricPieceRelationDataChangeKind.All);
            // Serialization runs only after all changes, so the stored data contains the reworked
            // piece.
            arx.SerializeData(innerPieceViewModel.ShapeDataViewModel);
            return innerPieceViewModel;
        }

        #endregion CopyAndMirror

        #region ChangeOperation

        /// <summary>
        /// Ermöglicht das Ändern von Gradierungspunktreihen.
        /// </summary>
        /// <param name="pieceViewModel">Das Zuschnittteil, auf das Operation angewandt werden soll.</param>
        /// <param name="removeLeftSide">Gibt an ob Punktreihen links oder rechts vom zu verändernden Gradierungspunkt betroffen sind.</param>
        /// <param name="dontChangeGps">Gibt an ob die Undo-Funktion vorbereitet wird.</param>
        private void ChangeOperation(
            ITableItemFabricPieceViewModel pieceViewModel,
            bool removeLeftSide,
            bool dontChangeGps = false)
        {
            // Works only on the shape of the currently selected size. Without a shape for that
            // size, nothing is changed.
            var shapeSizeItemViewModel = pieceViewModel.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;

            var shapeSizeViewModel = pieceViewModel.GetSingleShapeViewModel(shapeSizeItemViewModel);

            if (shapeSizeViewModel == null)
            {
                return;
            }

            // Collects the grading points of the shape lines that lie in the chosen half: left
            // when removeLeftSide is set, otherwise right.
            var commonGradingPoint = shapeSizeViewModel.TableShapeLineViewModel.Items.Where(
                shapeLine => removeLeftSide ? arx.GradingPointBusiness.IsLocationLeftHalf(shapeLine.TableItemGradingPointViewModel) : !arx.GradingPointBusiness.IsLocationLeftHalf(shapeLine.TableItemGradingPointViewModel)).Select(shapeLine => shapeLine.TableItemGradingPointViewModel).ToList();

            // Adds every grading point of the piece that lies in the same half, so points without
            // shape lines are also affected.
            commonGradingPoint.AddRange(pieceViewModel.GetGradingPoints().Where(
                gradingPoint => arx.GradingPointBusiness.IsLocationLeftHalf(gradingPoint) == removeLeftSide));

            ChangeOperation(pieceViewModel, removeLeftSide, commonGradingPoint, dontChangeGps);
        }

        /// <summary>
        /// Ermöglicht das Ändern von Gradierungspunktreihen.
        /// </summary>
        /// <param name="pieceViewModel">Das Zuschnittteil, auf das Operation angewandt werden soll.</param>
        /// <param name="removeLeftSide">Gibt an ob Punktreihen links oder rechts vom zu verändernden Gradierungspunkt betroffen sind.</param>
        /// <param name="commonGradingPoints">Betroffene Gradierungspunkte.</param>
        /// <param name="dontChangeGps">Gibt an ob die Undo-Funktion vorbereitet wird.</param>
        private void ChangeOperation(
            ITableItemFabricPieceViewModel pieceViewModel,
            bool removeLeftSide,
            List<ITableItemGradingPointViewModel> commonGradingPoints,
            bool dontChangeGps = false)
        {
            var defValue = arx.IgnoreMode;
            // arx.IgnoreMode is switched to DoNotSetMeasure for the whole operation and must be
            // restored to defValue on every exit; both the early return inside the dependency loop
            // and the end of the method do this, so any new return has to restore it too.
            arx.IgnoreMode = Ignore.DoNotSetMeasure;
            // The shape is taken for the selected size, as in the overload above.
            var shapeSizeItemViewModel = pieceViewModel.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
            var shapeSizeViewModel = pieceViewModel.GetSingleShapeViewModel(shapeSizeItemViewModel);
            // ToList lets the loop remove shape elements while it walks over a snapshot of the
            // collection.
            foreach (var shapeLineViewModel in shapeSizeViewModel.ShapeElementViewModelCollection.ToList())
            {
                if (shapeLineViewModel.ShapeElementType == ShapeElementType.None)
                {
                    continue;
                }
                // Adds up the horizontal lengths of the element's lines, without sub-lines, to see
                // which way the element runs.
                var totalX = 0.0;
                foreach (var shapeLineChildViewModel in shapeLineViewModel.TableItemShapeLineCollection.Where(shapeLineChild => !shapeLineChild.IsSubLine))
                {
                    totalX = totalX + shapeLineChildViewModel.LineSizeXInCm;
                }
                // An element counts as left when its total X is at most 0.000001, and it is
                // removed only when that matches removeLeftSide. For example, lines of -3 cm and
                // +1 cm give -2 cm, so they are removed only when removeLeftSide is true. A total
                // of +2.5 cm is removed only when it is false.
                if ((totalX <= 0.000001) != removeLeftSide)
                {
                    continue;
                }
                RemoveShapeElement(shapeLineViewModel);
            }
            // Each affected point first has its dimensionings rearranged and is then placed again
            // in the selected size only. All sizes are refreshed at the end.
            foreach (var gradingPointViewModel in commonGradingPoints)
            {
                ChangeGradingPointBasedOfLocation(gradingPointViewModel, removeLeftSide);
                RefreshPositionInfo(gradingPointViewModel);
            }
            // When the origin itself lies in the affected half, another point must take over the
            // origin flag.
            var firstPoint = pieceViewModel.OriginGradingPointViewModel;
            if (firstPoint != null)
            {
                if (commonGradingPoints.Contains(firstPoint))
                {
                    if (firstPoint.HasMirroringDependency)
                    {
                        // A mirrored origin passes the flag to its mirrored counterpart.
                        SetOriginGradingPoint(pieceViewModel, arx.GradingPointBusiness.GetMirroredGradingPoint(firstPoint).Key);
                    }
                    else
                    {
                        // Without a mirror, the point outside the affected set with the smallest
                        // signed X difference to the old origin in this size becomes the origin.
                        // The start value 100000 acts as the upper bound. For example, with the
                        // origin at X=10 and candidates at X=4 and X=12, the differences are -6
                        // and 2, so the point at X=4 wins.
                        const double maxValue = 100000;
                        var referenceGp = default(Key16);
                        var dist = maxValue;
                        var position = firstPoint.GetRefPositionInfoBaseVm(shapeSizeViewModel.ShapeSizeItemViewModel).AbsolutePositionInCm;
                        foreach (var gp in pieceViewModel.GetGradingPoints())
                        {
                            var refPositionInfo = gp.GetRefPositionInfoBaseVm(shapeSizeViewModel.ShapeSizeItemViewModel);
                            if (refPositionInfo == null)
                            {
                                // Points with no position info for this size cannot be compared
                                // and are skipped.
                                continue;
                            }
                            if (commonGradingPoints.Contains(gp))
                            {
                                // Affected points are excluded, so the new origin comes from the
                                // half that stays.
                                continue;
                            }
                            var distX = (refPositionInfo.AbsolutePositionInCm.X - position.X);
                            if (!(distX < dist))
                            {
                                continue;
                            }
                            referenceGp = gp.Key;
                            dist = distX;
                        }
                        SetOriginGradingPoint(pieceViewModel, referenceGp);
                    }
                }
            }
            // When dontChangeGps is set, the shape is not updated for the size here.
            if (!dontChangeGps)
            {
                ChangeGradingPointBasedOfSize(pieceViewModel, removeLeftSide, shapeSizeViewModel);
            }
            foreach (var commonGradingPoint in commonGradingPoints)
            {
                // For a mirrored point, each Position dependency is moved to its mirrored
                // counterpart. The counterpart is joined to the reference on the horizontal axis,
                // the vertical axis, or both, as the dependency's Orientation says.
                if (commonGradingPoint.HasMirroringDependency)
                {
                    var dependencies1 = commonGradingPoint.GradingPointDependenciesCollection.Where(gpDependency => gpDependency.Kind == GradingPointDependendyKind.Position);
                    foreach (var gPDependency in dependencies1)
                    {
                        var newGradingPointViewModel1 = gPDependency.KindPositionGradingPointViewModel;
                        if (newGradingPointViewModel1 == null)
                        {
                            // A Position dependency without a reference point ends the whole
                            // operation at once. The remaining points and the final refresh are
                            // then skipped, but IgnoreMode is restored.
                            arx.IgnoreMode = defValue;
                            return;
                        }
                        var gpViewModel = arx.GradingPointBusiness.GetMirroredGradingPoint(commonGradingPoint);
                        var strategy = gPDependency.Orientation;
                        var referenceHorizontal = strategy == GradingPointDependencyOrientation.OnHorizontalAxis || strategy == GradingPointDependencyOrientation.OnBothAxis;
                        var referenceVertical = strategy == GradingPointDependencyOrientation.OnVerticalAxis || strategy == GradingPointDependencyOrientation.OnBothAxis;
                        // If the reference also lies in the affected half, the join goes to the
                        // reference's mirror instead, and only when that mirror lies outside the
                        // affected set. A reference in the affected half without a mirror gets no
                        // join.
                        if (commonGradingPoints.Contains(newGradingPointViewModel1))
                        {
                            if (newGradingPointViewModel1.HasMirroringDependency)
                            {
                                var gradingPointViewModel = arx.GradingPointBusiness.GetMirroredGradingPoint(newGradingPointViewModel1);
                                if (!commonGradingPoints.Contains(gradingPointViewModel))
                                {
                                    if (referenceHorizontal)
                                    {
                                        arx.GradingPointBusiness.JoinGradingPoints(gradingPointViewModel, gpViewModel, true);
                                    }
                                    if (referenceVertical)
                                    {
                                        arx.GradingPointBusiness.JoinGradingPoints(gradingPointViewModel, gpViewModel, false);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (referenceHorizontal)
                            {
                                arx.GradingPointBusiness.JoinGradingPoints(newGradingPointViewModel1, gpViewModel, true);
                            }
                            if (referenceVertical)
                            {
                                arx.GradingPointBusiness.JoinGradingPoints(newGradingPointViewModel1, gpViewModel, false);
                            }
                        }
                    }
                }
                // Dimensionings of the mirrored point are handed to its counterpart. When a
                // control dimensioning touches the point, the counterpart is joined to the piece's
                // origin on both axes.
                if (commonGradingPoint.HasMirroringDependency)
                {
                    var tableGradingPointViewModel = arx.GradingPointBusiness.GetMirroredGradingPoint(commonGradingPoint);
                    ConnectDimensionings(commonGradingPoint, tableGradingPointViewModel, true);
                    if (pieceViewModel.ShapeDataViewModel.GradingDataViewModel.TableControlDimensioningViewModel.Items.Any(control => control.StartGradingPointViewModel == commonGradingPoint || control.EndGradingPointViewModel == commonGradingPoint))
                    {
                        arx.GradingPointBusiness.JoinGradingPoints(pieceViewModel.OriginGradingPointViewModel, tableGradingPointViewModel, true);
                        arx.GradingPointBusiness.JoinGradingPoints(pieceViewModel.OriginGradingPointViewModel, tableGradingPointViewModel, false);
                    }
                }
                // Dependencies other than Position are handed over to their reference point, which
                // is the first one set among the mirrored, mirror-axis and first axis point.
                // ToList iterates a snapshot.
                foreach (var dependency in commonGradingPoint.GradingPointDependenciesCollection.Where(gpDependency => gpDependency.Kind != GradingPointDependendyKind.Position).ToList())
                {
                    var referenceGradingPoint = dependency.KindMirrorGradingPointMirroredViewModel ?? dependency.KindMirrorGradingPointAxisViewModel ?? dependency.KindAxisGradingPoint1ViewModel;
                    var dependentGradingPoint = commonGradingPoint;
                    if (referenceGradingPoint != null && dependentGradingPoint != null)
                    {
                        // Because the loop runs over commonGradingPoints, the third test always
                        // holds. Every dependency with a reference point therefore gets its
                        // dimensionings connected.
                        if (commonGradingPoints.Contains(dependentGradingPoint) ||
                            commonGradingPoints.Contains(referenceGradingPoint) ||
                            commonGradingPoints.Contains(commonGradingPoint))
                        {
                            ConnectDimensionings(commonGradingPoint, referenceGradingPoint, true);
                        }
                    }
                }
            }
            // The final refresh places each affected point again in every size, after all joins
            // and handovers are done.
            foreach (var commonGradingPoint in commonGradingPoints.ToList())
            {
                RefreshPositionInfo(commonGradingPoint, true);
            }
            // Restores the IgnoreMode that was active before the operation.
            arx.IgnoreMode = defValue;
        }

        /// <summary>
        /// Passt die Bemaßungen eines Gradierungspunktes an, dessen Punktreihe entfernt wird.
        /// </summary>
        /// <param name="gradingPointViewModel">Der zu verändernde Gradierungspunkt.</param>
        /// <param name="removeLeftSide">Gibt an ob Punktreihen links oder rechts vom zu verändernden Gradierungspunkt betroffen sind.</param>
        private void ChangeGradingPointBasedOfLocation(ITableItemGradingPointViewModel gradingPointViewModel, bool removeLeftSide)
        {
            // Without an origin, dimensionings cannot be moved onto it, so the point's
            // dimensionings are left unchanged.
            var origin = gradingPointViewModel.FabricPieceViewModel.OriginGradingPointViewModel;
            if (origin == null)
            {
                return;
            }
            // Selects every dimensioning with a concrete dimension that starts or ends at this
            // point. ToList fixes the set before removals start.
            var dimensioningViewModels = gradingPointViewModel.ShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items
                .Where(dimensioning => dimensioning.ConcreteDimensioningCollection.Any(
                    concrete => concrete.StartGradingPointViewModel == gradingPointViewModel || concrete.EndGradingPointViewModel == gradingPointViewModel))
                .ToList();
            foreach (var dimensioningViewModel in dimensioningViewModels)
            {
                // Stores the size-specific corrections by shape size id before the concrete
                // dimensions are removed, so the re-created ones get them back. ToDictionary
                // throws if two entries share a size id.
                var sizeSpecificMeasurements = dimensioningViewModel.SizeSpecificDimensioningCollection.ToDictionary(
                    sizeSpecific => sizeSpecific.ShapeSizeId,
                    sizeSpecific => sizeSpecific.CorrectionInCm);
                // Ignored concrete dimensions are left alone. ToList takes a snapshot because
                // concrete dimensions are removed during the loop.
                foreach (var concreteDimension in dimensioningViewModel.ConcreteDimensioningCollection.ToList().Where(concrete => !concrete.Ignore))
                {
                    var start = concreteDimension.StartGradingPointViewModel;
                    var end = concreteDimension.EndGradingPointViewModel;
                    // The parameter stays at its default unless a branch fills it. At the end, an
                    // empty start point means the concrete dimension is only removed.
                    var parameter = default(NewDimensioningParameter);
                    // A vertical dimensioning is re-created between the mirrored counterparts of
                    // its mirrored ends, and the view offset is negated. For example, an offset of
                    // 2 becomes -2.
                    if (!dimensioningViewModel.IsHorizontal)
                    {
                        var newStart = start.HasMirroringDependency ? arx.GradingPointBusiness.GetMirroredGradingPoint(start) : start;
                        var newEnd = end.HasMirroringDependency ? arx.GradingPointBusiness.GetMirroredGradingPoint(end) : end;
                        var offset = concreteDimension.Offset * -1;
                        parameter.StartGradingPointViewModel = newStart;
                        parameter.EndGradingPointViewModel = newEnd;
                        parameter.DimensioningOffsetInView = offset;
                        parameter.IsCopy = true;
                        parameter.DimensioningFactor = concreteDimension.Factor;
                        parameter.IsDimensioningHorizontal = dimensioningViewModel.IsHorizontal;
                    }
                    else if (arx.GradingPointBusiness.IsLocationLeftHalf(start) == removeLeftSide && arx.GradingPointBusiness.IsLocationLeftHalf(end) == removeLeftSide)
                    {
                        var cutStart = arx.GradingPointBusiness.GetMirroredGradingPoint(start);
                        var cutEnd = arx.GradingPointBusiness.GetMirroredGradingPoint(end);
                        if (cutStart != null && cutEnd != null)
                        {
                            arx.MeasurementBusiness.RemoveConcreteDimensionings(new[] { concreteDimension });
                            parameter.StartGradingPointViewModel = cutStart;
                            parameter.EndGradingPointViewModel = cutEnd;
                            parameter.DimensioningOffsetInView = concreteDimension.Offset;
                            parameter.IsCopy = true;
                            parameter.DimensioningFactor = concreteDimension.Factor;
                            parameter.IsDimensioningHorizontal = dimensioningViewModel.IsHorizontal;
                        }
                        else
                        {
                            arx.MeasurementBusiness.RemoveConcreteDimensionings(new[] { concreteDimension });
                        }
                    }
                    else if (start.IsOrigin || end.IsOrigin)
                    {
                        var other = start == origin ? end : start;
                        arx.MeasurementBusiness.RemoveConcreteDimensionings(new[] { concreteDimension });
                        parameter.StartGradingPointViewModel = other;
                        parameter.EndGradingPointViewModel = origin;
                        parameter.DimensioningOffsetInView = concreteDimension.Offset;
                        parameter.IsCopy = true;
                        parameter.DimensioningFactor = concreteDimension.Factor;
                        parameter.IsDimensioningHorizontal = dimensioningViewModel.IsHorizontal;
                    }
                    else if (arx.GradingPointBusiness.IsLocationLeftHalf(start) != arx.GradingPointBusiness.IsLocationLeftHalf(end) &&
                             IsValidMeasurement(concreteDimension.Factor))
                    {
                        // When the ends are each other's mirror, only the end in the kept half
                        // remains, measured to the origin. For example, a factor of 40 becomes 20.
                        if (arx.GradingPointBusiness.GetMirroredGradingPoint(start) == end)
                        {
                            var remaining = arx.GradingPointBusiness.IsLocationLeftHalf(start) == removeLeftSide ? end : start;
                            var halfMeasurement = concreteDimension.Factor / 2;
                            parameter.StartGradingPointViewModel = remaining;
                            parameter.EndGradingPointViewModel = origin;
                            parameter.DimensioningOffsetInView = concreteDimension.Offset;
                            parameter.IsCopy = true;
                            parameter.DimensioningFactor = halfMeasurement;
                            parameter.IsDimensioningHorizontal = dimensioningViewModel.IsHorizontal;
                        }
                        else
                        {
                            // Otherwise, each end in the removed half is replaced by its mirror,
                            // and two dimensions of half the factor run from the origin to each
                            // end. A missing mirror gives no dimension on that side.
                            var newStart = arx.GradingPointBusiness.IsLocationLeftHalf(start) == removeLeftSide ? arx.GradingPointBusiness.GetMirroredGradingPoint(start) : start;
                            var newEnd = arx.GradingPointBusiness.IsLocationLeftHalf(end) == removeLeftSide ? arx.GradingPointBusiness.GetMirroredGradingPoint(end) : end;
                            var halfMeasurement = concreteDimension.Factor / 2;
                            arx.MeasurementBusiness.RemoveConcreteDimensionings(new[] { concreteDimension });
                            parameter.StartGradingPointViewModel = origin;
                            parameter.EndGradingPointViewModel = newStart;
                            parameter.DimensioningOffsetInView = concreteDimension.Offset;
                            parameter.IsCopy = true;
                            parameter.DimensioningFactor = halfMeasurement;
                            parameter.IsDimensioningHorizontal = dimensioningViewModel.IsHorizontal;
                            parameter.TableItemMeasurementOrFormulaViewModel = dimensioningViewModel.MeasurementOrFormulaBaseViewModel;
                            if (newStart != null)
                            {
                                CreateDimensioningWithSizes(parameter, sizeSpecificMeasurements);
                            }
                            if (newEnd != null)
                            {
                                parameter.EndGradingPointViewModel = newEnd;
                                CreateDimensioningWithSizes(parameter, sizeSpecificMeasurements);
                            }
                            // Processing continues with the next concrete dimension after a
                            // crossing dimension between two non-paired points.
                            continue;
                        }
                    }
                    // The original concrete dimension is removed in every case that reaches here.
                    // This includes horizontal dimensions with both ends in the kept half and none
                    // at the origin, and those whose factor is zero, NaN or infinite; these are
                    // not re-created.
                    arx.MeasurementBusiness.RemoveConcreteDimensionings(new[] { concreteDimension });
                    if (parameter.StartGradingPointViewModel != null)
                    {
                        parameter.TableItemMeasurementOrFormulaViewModel = dimensioningViewModel.MeasurementOrFormulaBaseViewModel;
                        CreateDimensioningWithSizes(parameter, sizeSpecificMeasurements);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the dimensioning the parameter describes and gives each shape size that the map
        /// names by its id the size-specific correction in cm stored there.
        /// </summary>
        private ITableItemDimensioningViewModel CreateDimensioningWithSizes(NewDimensioningParameter parameter, Dictionary<Guid, double> sizeSpecificMeasurements)
        {
            // AddDimensioning may return null. Then no corrections are applied, and null is
            // returned.
            var dimensioningViewModel = arx.MeasurementBusiness.AddDimensioning(parameter);
            if (dimensioningViewModel == null)
            {
                return null;
            }
            // Only sizes present in both the new dimensioning and the map receive a correction,
            // and only where the value differs. Sizes missing from the map keep their default.
            foreach (var sizeSpecific in dimensioningViewModel.SizeSpecificDimensioningCollection.ToList())
            {
                if (sizeSpecificMeasurements.TryGetValue(sizeSpecific.ShapeSizeId, out var correction) && !correction.Equals(sizeSpecific.CorrectionInCm))
                {
                    arx.MeasurementBusiness.SetCorrectionInCm(dimensioningViewModel, sizeSpecific.ShapeSizeViewModel, correction);
                }
            }
            return dimensioningViewModel;
        }

        /// <summary>
        /// Whether a concrete dimension's factor can be halved onto the origin: a finite value
        /// other than zero.
        /// </summary>
        private static bool IsValidMeasurement(double measurement)
        {
            // For example, NaN, infinity and 0 return false, while 12.5 and -3 return true.
            return !double.IsNaN(measurement) && !double.IsInfinity(measurement) && measurement != 0;
        }

        /// <summary>
        /// Makes the grading point of the key the piece's first point (its origin): the piece's
        /// origin is the one of its points that carries the origin flag.
        /// </summary>
        private static void SetOriginGradingPoint(ITableItemFabricPieceViewModel pieceViewModel, Key16 originKey)
        {
            // Every point whose key does not match has its origin flag cleared, so at most the
            // matching points keep it. ToList iterates a snapshot.
            foreach (var gradingPoint in pieceViewModel.GetGradingPoints().ToList())
            {
                gradingPoint.IsOrigin = gradingPoint.Key.Equals(originKey);
            }
        }

        /// <summary>
        /// After the elements of one side are gone, the shape of the size places its lines and
        /// the grading points that depend on them again, their positions reset.
        /// </summary>
        private void ChangeGradingPointBasedOfSize(ITableItemFabricPieceViewModel pieceViewModel, bool removeLeftSide, ISingleShapeViewModel singleShapeViewModel)
        {
            // The shape of the selected size updates its lines for all grading points, because no
            // single point is passed.
            arx.ShapesBusiness.UpdateShapeLine(singleShapeViewModel, false, true, true, null);
        }

        /// <summary>
        /// Hands the concrete dimensionings that start or end at the source point over to the
        /// target point (the cut counterpart or reference that takes the source's place), each at
        /// the same end; without connect nothing is handed over.
        /// </summary>
        private void ConnectDimensionings(ITableItemGradingPointViewModel source, ITableItemGradingPointViewModel target, bool connect)
        {
            // Nothing is handed over when connect is false, when either point is missing, or when
            // both are the same point.
            if (!connect || source == null || target == null || source == target)
            {
                return;
            }
            // ToList iterates snapshots of the dimensioning and concrete tables while keys are
            // rewritten.
            foreach (var dimensioning in source.ShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items.ToList())
            {
                foreach (var concrete in dimensioning.ConcreteDimensioningCollection.ToList())
                {
                    var startsAtSource = concrete.StartGradingPointViewModel == source;
                    var endsAtSource = concrete.EndGradingPointViewModel == source;
                    // Concrete dimensions that touch the source at neither end, or at both ends,
                    // are left as they are. Only one end is moved, and it is set to the target's
                    // key.
                    if (startsAtSource == endsAtSource)
                    {
                        continue;
                    }
                    if (startsAtSource)
                    {
                        concrete.StartGradingPointKey = target.Key;
                    }
                    else
                    {
                        concrete.EndGradingPointKey = target.Key;
                    }
                }
            }
        }

        /// <summary>
        /// Places the point again after its dependencies changed: the shapes of its piece update
        /// their lines and the points that depend on it, in the selected size or, with allSizes,
        /// in every size.
        /// </summary>
        private void RefreshPositionInfo(ITableItemGradingPointViewModel gradingPointViewModel, bool allSizes = false)
        {
            // A point that belongs to no piece has no shapes to update.
            var pieceViewModel = gradingPointViewModel.FabricPieceViewModel;
            if (pieceViewModel == null)
            {
                return;
            }
            // Without allSizes only the shape of the selected size is updated, and sizes without a
            // shape are skipped.
            var shapes = allSizes
                ? pieceViewModel.GetSingleShapeViewModels()
                : new[] { pieceViewModel.GetSingleShapeViewModel(pieceViewModel.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel) };
            foreach (var shape in shapes.Where(shape => shape != null))
            {
                // Unlike ChangeGradingPointBasedOfSize, the point is passed, so the update
                // concerns this point.
                arx.ShapesBusiness.UpdateShapeLine(shape, false, true, false, gradingPointViewModel);
            }
        }

        #endregion ChangeOperation
    }
}
