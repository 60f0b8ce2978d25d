/*
 * Builds the child view models of one single shape and answers geometry and selection questions
 * about it, as static functions over a TelrozoSingleShapeViewModel or its visual host. The bounds
 * path gathers one candidate corner per part category (line points, free marks, visible grading
 * dimensions, control dimensions when shown, and on the left-top side the reference image),
 * reduces them with MinXMaxY or MaxXMinY, then shifts the left edge for knitting range bars and
 * applies SingleShapeMargin. CalculateSizeOfSingleShape subtracts the two resulting corners. The
 * Create methods are lazy iterators that read the shape's grading tables and pair each entry with
 * grading points resolved by GetGradingPointViewModelOfGradingPointKey, so every enumeration
 * builds fresh view models. The selection getters concatenate selected-part lists and filter
 * grading dimensions through the same visibility rules the bounds use.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;

    using ExtensionMethods;

    using Extensions;

    using Interfaces;

    using JetBrains.Annotations;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Extensions;

    using ViewModelFactory;

    using ViewModels;
    using ViewModels.SingleShapeParts;

    using DrawingVisualHosts;

    /// <summary>
    /// Holds no mutable state; the only field is the margin point applied to both bounding corners.
    /// </summary>
    internal static class SingleShapeHelper
    {
        /// <summary>
        /// Added to the right-lowest corner and subtracted from the left-topmost corner; at (0,0)
        /// both operations leave the corners unchanged, so giving it a nonzero value widens the
        /// computed bounds on both sides at once.
        /// </summary>
        internal static readonly Point SingleShapeMargin = new Point(0, 0);

        internal static Point CalculateRightLowestPointOfSingleShapeParts(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel)
        {
            // Each category contributes exactly one candidate, and an empty category contributes
            // (0,0), so the reduced corner is pulled toward the origin whenever a category such as
            // the free marks is empty.
            var positions = GetAllRightLowestPositionsOfSingleShapeParts(telrozoSingleShapeViewModel);
            return PointExtension.Addition(positions.ToList().MaxXMinY(), SingleShapeMargin);
        }

        internal static Point CalculateLeftTopmostPointOfSingleShapeParts(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel)
        {
            var positions = GetAllLeftTopmostPositionsOfSingleShapeParts(telrozoSingleShapeViewModel);
            // Unlike the right-lowest side, this candidate set also includes the reference image
            // corner when that image is visible.
            var point = positions.ToList().MinXMaxY();

            // Knitting range bars are drawn to the left of the shape, so they only widen the
            // left-top corner; the right-lowest corner ignores them.
            if (telrozoSingleShapeViewModel.TelrozoViewViewModelBase.IsKnittingRangeVisible)
            {
                // Example: with three placements the offset is (-3 × KnittingRangeControlBarWidth,
                // 0), moving the left edge three bar widths further left while Y is unchanged.
                var pointForKnittingRanges = CalculateRangesPointOfKnittingRanges(telrozoSingleShapeViewModel.KnittingRangePlacementViewModels);
                point = PointExtension.Addition(point, pointForKnittingRanges);
            }

            point = PointExtension.Subtract(point, SingleShapeMargin);
            return point;
        }

        /// <summary>
        /// Both corners are also handed back through the out parameters so callers can position the
        /// shape without recomputing them.
        /// </summary>
        internal static Size CalculateSizeOfSingleShape(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel, out Point minPointComplete, out Point maxPointComplete)
        {
            minPointComplete = CalculateLeftTopmostPointOfSingleShapeParts(telrozoSingleShapeViewModel);
            maxPointComplete = CalculateRightLowestPointOfSingleShapeParts(telrozoSingleShapeViewModel);

            // Example: min corner (-2, 10) and max corner (8, -1) give width |8 - -2| = 10 and
            // height |-1 - 10| = 11; Abs keeps the size positive, since the top corner carries the
            // larger Y.
            var width = Math.Abs(maxPointComplete.X - minPointComplete.X);
            var height = Math.Abs(maxPointComplete.Y - minPointComplete.Y);

            return new Size(width, height);
        }

        /// <summary>
        /// Lazy iterator: nothing below runs until the result is enumerated, and each enumeration
        /// recomputes the stitch offsets and creates new ControlDimensionViewModel instances.
        /// </summary>
        internal static IEnumerable<ControlDimensionViewModel> CreateControlDimensionViewModels(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel)
        {
            var tableItemControlDimensioningViewModels = telrozoSingleShapeViewModel.SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.TableControlDimensioningViewModel.Items;

            // With no control dimensioning rows the stitch-transition work below is skipped
            // entirely.
            if (!tableItemControlDimensioningViewModels.Any())
            {
                yield break;
            }

            var mainLinesWithStitchDensityOffsets = telrozoSingleShapeViewModel.StitchDensityTransitionViewModels.Select(c => c.MainShapeLineViewModel).ToList();
            // OrderBy(SortIndex).First() picks the first sub line of each main line, so each such
            // line needs at least one sub line or First throws; only lines whose first sub line is
            // flagged as a stitch density transition are kept.
            var mainLinesWithStitchDensityOffsetsInFirstSubLine = mainLinesWithStitchDensityOffsets
                .Where(mainLinesWithStitchDensityOffset =>
                    mainLinesWithStitchDensityOffset.TableItemShapeLineViewModel.SubTableItemShapeLineCollection.OrderBy(c => c.SortIndex)
                        .First().IsStitchDensityTransitionForSubLine).ToList();

            // Stays empty when no qualifying line exists, which later skips the per-dimension
            // offset lookup.
            var shapeLinePointViewModelsWithNexMainLineHasStitchDensityTransition = Enumerable.Empty<MainShapeLinePointViewModel>();

            if (mainLinesWithStitchDensityOffsetsInFirstSubLine.Any())
            {
                // Keeps the line points whose following main line starts with a stitch density
                // transition; these are the endpoints that receive an extra stitch offset.
                shapeLinePointViewModelsWithNexMainLineHasStitchDensityTransition = telrozoSingleShapeViewModel.MainShapeLinePointViewModelsOfAllShapeElements
                    .Where(c => mainLinesWithStitchDensityOffsetsInFirstSubLine.Contains(c.NextMainShapeLineViewModel))
                    .ToList();
            }

            foreach (var controlDimensioningViewModel in tableItemControlDimensioningViewModels)
            {
                // Reset for each dimension; it accumulates the X stitch sizes contributed by the
                // start and the end point.
                var lineSizeXInStitches = 0;

                var startGradingPoint = GetGradingPointViewModelOfGradingPointKey(telrozoSingleShapeViewModel, controlDimensioningViewModel.StartGradingPointKey);
                var endGradingPoint = GetGradingPointViewModelOfGradingPointKey(telrozoSingleShapeViewModel, controlDimensioningViewModel.EndGradingPointKey);

                // A dimension whose start or end key resolves to no grading point is skipped
                // without yielding anything.
                if (startGradingPoint != null && endGradingPoint != null)
                {
                    if (shapeLinePointViewModelsWithNexMainLineHasStitchDensityTransition.Any())
                    {
                        var node1 = shapeLinePointViewModelsWithNexMainLineHasStitchDensityTransition
                            .FirstOrDefault(c => c.Equals(startGradingPoint));

                        if (node1 != null)
                        {
                            // Example: if the start point's next line has a first sub line with
                            // LineSizeXInStitches 4 and the end point's has 6, the dimension gets
                            // 10; if only the end matches it gets 6.
                            lineSizeXInStitches = node1.NextMainShapeLineViewModel.TableItemShapeLineViewModel.SubTableItemShapeLineCollection.OrderBy(c => c.SortIndex).First().LineSizeXInStitches;
                        }

                        var node2 = shapeLinePointViewModelsWithNexMainLineHasStitchDensityTransition
                            .FirstOrDefault(c => c.Equals(endGradingPoint));

                        if (node2 != null)
                        {
                            lineSizeXInStitches += node2.NextMainShapeLineViewModel.TableItemShapeLineViewModel.SubTableItemShapeLineCollection.OrderBy(c => c.SortIndex).First().LineSizeXInStitches;
                        }
                    }

                    // Picks the entry for the currently selected shape size; it is null when that
                    // size has no specific entry, and the view model is still created with the
                    // null.
                    var sizeSpecificControlDimensioningViewModel = controlDimensioningViewModel.SizeSpecificControlDimensioningCollection
                        .FirstOrDefault(c => telrozoSingleShapeViewModel.TelrozoViewViewModelBase.CurrentSelectedShapeSizeViewModel.Id.Equals(c.ShapeSizeId));

                    yield return new ControlDimensionViewModel(telrozoSingleShapeViewModel, controlDimensioningViewModel, sizeSpecificControlDimensioningViewModel, startGradingPoint, endGradingPoint, lineSizeXInStitches);
                }
            }
        }

        /// <summary>
        /// Lazy iterator yielding one view model per concrete dimensioning entry whose two grading
        /// point keys both resolve; unresolved entries are dropped silently.
        /// </summary>
        internal static IEnumerable<GradingDimensionViewModel> CreateGradingDimensionViewModels(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel)
        {
            var tableItemDimensioningViewModels = telrozoSingleShapeViewModel.SingleShapeViewModel.ShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items;

            foreach (var dimensioningViewModel in tableItemDimensioningViewModels)
            {
                foreach (var concreteDimensioningViewModel in dimensioningViewModel.ConcreteDimensioningCollection)
                {
                    var startGradingPoint = GetGradingPointViewModelOfGradingPointKey(telrozoSingleShapeViewModel, concreteDimensioningViewModel.StartGradingPointKey);
                    var endGradingPoint = GetGradingPointViewModelOfGradingPointKey(telrozoSingleShapeViewModel, concreteDimensioningViewModel.EndGradingPointKey);

                    if (startGradingPoint != null && endGradingPoint != null)
                    {
                        // The size-specific lookup sits on the parent dimensioning row, so every
                        // concrete entry of the same row shares the same size-specific data,
                        // possibly null.
                        var specificDimensioningViewModel = dimensioningViewModel.SizeSpecificDimensioningCollection
                            .FirstOrDefault(c => telrozoSingleShapeViewModel.TelrozoViewViewModelBase.CurrentSelectedShapeSizeViewModel.Id.Equals(c.ShapeSizeId));

                        yield return new GradingDimensionViewModel(telrozoSingleShapeViewModel, concreteDimensioningViewModel, specificDimensioningViewModel, startGradingPoint, endGradingPoint);
                    }
                }
            }
        }

        internal static IEnumerable<KnittingRangePlacementViewModel> CreateKnittingRangePlacementViewModels(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel)
        {
            // Main line points come first and free marks after, so placements are yielded in that
            // host order; the free marks must be ITelrozoGradingPoint for AddRange to accept them.
            var shapeMarkViewModelAndShapeLinePointViewModels = telrozoSingleShapeViewModel.MainShapeLinePointViewModelsOfAllShapeElements.Cast<ITelrozoGradingPoint>().ToList();
            shapeMarkViewModelAndShapeLinePointViewModels.AddRange(telrozoSingleShapeViewModel.FreeShapeMarkViewModels);

            if (!shapeMarkViewModelAndShapeLinePointViewModels.Any())
            {
                yield break;
            }

            foreach (var shapeMarkViewModelAndShapeLinePointViewModel in shapeMarkViewModelAndShapeLinePointViewModels)
            {
                ReadOnlyObservableCollection<IKnittingRangePlacementDataViewModel> knittingRangePlacementDataViewModels = null;

                // The host type decides where the placements live: a line point reads them from
                // its shape line table item, a free mark from its shape mark table item; if both
                // casts succeed, the mark's collection wins because it is assigned last.
                var shapeLinePointViewModel = shapeMarkViewModelAndShapeLinePointViewModel as MainShapeLinePointViewModel;
                if (shapeLinePointViewModel != null)
                {
                    knittingRangePlacementDataViewModels = shapeLinePointViewModel.TableItemShapeLineViewModel.KnittingRangePlacementCollection;
                }

                var shapeMarkViewModel = shapeMarkViewModelAndShapeLinePointViewModel as FreeShapeMarkViewModel;
                if (shapeMarkViewModel != null)
                {
                    knittingRangePlacementDataViewModels = shapeMarkViewModel.TableItemShapeMarkViewModel.KnittingRangePlacementCollection;
                }

                // Hosts of neither type, or whose table item has no collection, contribute no
                // placements.
                if (knittingRangePlacementDataViewModels == null)
                {
                    continue;
                }

                foreach (var knittingRangePlacementDataViewModel in knittingRangePlacementDataViewModels)
                {
                    // Each placement view model keeps the host grading point, so the same host can
                    // back several placements.
                    yield return new KnittingRangePlacementViewModel(telrozoSingleShapeViewModel, knittingRangePlacementDataViewModel, shapeMarkViewModelAndShapeLinePointViewModel);
                }
            }
        }

        /// <summary>
        /// Lookup order is origin mark, then main line points, then free marks; if a key appears in
        /// more than one group the first group wins, and null is returned when no group has it.
        /// </summary>
        internal static ITelrozoGradingPoint GetGradingPointViewModelOfGradingPointKey(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel, Key16 gradingPointKey)
        {
            // origin point
            if (telrozoSingleShapeViewModel.OriginShapeMarkViewModel != null)
            {
                if (telrozoSingleShapeViewModel.OriginShapeMarkViewModel.TableItemGradingPointViewModel.Key.Equals(gradingPointKey))
                {
                    return telrozoSingleShapeViewModel.OriginShapeMarkViewModel;
                }
            }

            // MainShapeLinePoints
            var tableItemGradingPointViewModel = telrozoSingleShapeViewModel.MainShapeLinePointViewModelsOfAllShapeElements.FirstOrDefault(item => item.TableItemGradingPointViewModel.Key.Equals(gradingPointKey));

            if (tableItemGradingPointViewModel != null)
            {
                return tableItemGradingPointViewModel;
            }

            return telrozoSingleShapeViewModel.FreeShapeMarkViewModels.FirstOrDefault(item => item.TableItemGradingPointViewModel.Key.Equals(gradingPointKey));
        }

        internal static IEnumerable<OptionalShapeElementViewModel> CreateOptionalShapeElementViewModels(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel)
        {
            // Lazy iterator; each additional shape element that owns at least one main line point
            // produces one view model, others are skipped.
            foreach (var optionalShapeElement in telrozoSingleShapeViewModel.SingleShape.AdditionalShapeElements)
            {
                var optionalShapeElementViewModels = telrozoSingleShapeViewModel.MainShapeLinePointViewModelsOfAllShapeElements
                    .Where(item => item.ShapeElement.Equals(optionalShapeElement)).ToList();

                if (!optionalShapeElementViewModels.Any())
                {
                    continue;
                }

                var optionalShapeElementViewModel = new OptionalShapeElementViewModel(telrozoSingleShapeViewModel, optionalShapeElementViewModels, optionalShapeElement);
                // Raises every point and its main line one layer above the element data's ZIndex;
                // this happens during enumeration, so the ZIndex values change only when the
                // result is iterated.
                optionalShapeElementViewModel.ShapeLinePointViewModels.ForEach(c => c.ZIndex = c.ShapeElementDataViewModel.ZIndex + 1);
                optionalShapeElementViewModel.ShapeLinePointViewModels.ForEach(c => c.MainShapeLineViewModel.ZIndex = c.ShapeElementDataViewModel.ZIndex + 1);

                yield return optionalShapeElementViewModel;
            }
        }

        internal static IEnumerable<MainShapeLineViewModel> GetBodyMainLineViewModels(IEnumerable<MainShapeLineViewModel> mainLineViewModels)
        {
            // Keeps base-element lines that are not start geometry; the ToList materialises the
            // base filter once, while the start-geometry filter stays deferred.
            return mainLineViewModels
                        .Where(c => c.ShapeElement.ShapeElementType.Equals(ShapeElementType.Base))
                        .ToList()
                        .Where(item => !item.IsStartGeometry);
        }

        /// <summary>
        /// Returns the base-element start geometry lines, all left-half lines first and then all
        /// right-half lines; a line flagged as both halves is yielded twice and a line flagged as
        /// neither is not yielded.
        /// </summary>
        internal static IEnumerable<MainShapeLineViewModel> GetStartupMainLineViewModels(IReadOnlyCollection<MainShapeLineViewModel> mainLineViewModels)
        {
            var mainShapeLineViewModelsMainPiece = mainLineViewModels.Where(c => c.ShapeElement.ShapeElementType.Equals(ShapeElementType.Base)).ToList();
            var bodyMainLines = mainShapeLineViewModelsMainPiece.Where(item => item.IsLocationLeftHalf).ToList();
            var bodyMainLinesRight = mainShapeLineViewModelsMainPiece.Where(item => item.IsLocationRightHalf).ToList();
            var startupLeft = bodyMainLines.Where(item => item.IsStartGeometry).ToList();
            var startupRight = bodyMainLinesRight.Where(item => item.IsStartGeometry).ToList();

            if (startupLeft.Any())
            {
                foreach (var mainShapeLineViewModel in startupLeft)
                {
                    yield return mainShapeLineViewModel;
                }
            }

            if (startupRight.Any())
            {
                foreach (var mainShapeLineViewModel in startupRight)
                {
                    yield return mainShapeLineViewModel;
                }
            }
        }

        /// <summary>
        /// Null-conditional access returns null when the host is null or its DataContext is not a
        /// TelrozoSingleShapeViewModel.
        /// </summary>
        internal static TelrozoSingleShapeViewModel GetSingleShapeViewModel([CanBeNull] this TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost)
        {
            return telrozoSingleShapeVisualHost?.DataContext as TelrozoSingleShapeViewModel;
        }

        /// <summary>
        /// Converts a point in the host's UI coordinates into the shape's coordinate frame; a host
        /// without a shape view model yields (0,0).
        /// </summary>
        internal static Point CalculatePositionRelatedToOriginPoint(this TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost, Point uiPoint)
        {
            var telrozoSingleShapeViewModel = GetSingleShapeViewModel(telrozoSingleShapeVisualHost);
            if (telrozoSingleShapeViewModel == null)
            {
                return new Point(0, 0);
            }

            // Example: UI point (120, 80) with a visual offset of (100, 50) becomes (20, 30)
            // before InvertY is applied to move it into the shape's Y orientation.
            return PointExtension.InvertY(PointExtension.Subtract(uiPoint, telrozoSingleShapeViewModel.VisualOffsetOfDrawingVisuals));
        }

        /// <summary>
        /// One view model per flagged sub line, so a main line with two transition sub lines yields
        /// two view models, and lines without any yield none.
        /// </summary>
        internal static IEnumerable<StitchDensityTransitionViewModel> CreateStitchDensityTransitionViewModels(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel)
        {
            foreach (var mainLineViewModel in telrozoSingleShapeViewModel.MainShapeLineViewModelsOfAllShapeElements)
            {
                foreach (var tableItemShapeLineViewModel in mainLineViewModel.TableItemShapeLineViewModel.SubTableItemShapeLineCollection.Where(c => c.IsStitchDensityTransitionForSubLine))
                {
                    yield return new StitchDensityTransitionViewModel(telrozoSingleShapeViewModel, mainLineViewModel, tableItemShapeLineViewModel);
                }
            }
        }

        /// <summary>
        /// Builds an axis from the origin straight along Y up to the highest point of the rotated
        /// shape; a null shape view model returns null.
        /// </summary>
        internal static OriginPointSymmetryAxisViewModel CreateOriginSymmetryAxisViewModel(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel)
        {
            if (telrozoSingleShapeViewModel == null)
            {
                return null;
            }

            var start = new Point(0, 0);
            // Point is a struct, so end is an independent copy and only its Y is set below,
            // leaving X at 0.
            var end = start;

            var rotationAngle = telrozoSingleShapeViewModel.RotationAngle;
            // Points are rotated by the shape's RotationAngle first so the axis length follows the
            // shape as drawn; Max throws if the shape has no main line points.
            var rotatedEnds = telrozoSingleShapeViewModel.MainShapeLinePointViewModelsOfAllShapeElements
                .Select(c => c.PositionInCm.Rotate(rotationAngle));

            end.Y = rotatedEnds.Max(c => c.Y);
            return new OriginPointSymmetryAxisViewModel(telrozoSingleShapeViewModel, start, end);
        }

        internal static VerticalReferencePointViewModel CreateVerticalReferencePointViewModel(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel)
        {
            /*verticalReferencePoint on FreeShape*/
            var vericalReferenceGradingPoint = telrozoSingleShapeViewModel.SingleShapeViewModel.FabricPieceViewModel.VerticalReferenceGradingPointViewModel;

            // A free mark matching the fabric piece's vertical reference grading point takes
            // precedence over a main line match.
            var freeShapeMarkViewModel = telrozoSingleShapeViewModel.FreeShapeMarkViewModels.FirstOrDefault(item => item.TableItemGradingPointViewModel.Equals(vericalReferenceGradingPoint));
            if (freeShapeMarkViewModel != null)
            {
                return new VerticalReferencePointViewModel(telrozoSingleShapeViewModel, freeShapeMarkViewModel.PositionInCm);
            }

            /*verticalReferencePoint on MainShapeLineViewModel*/
            var mainLineViewModel = telrozoSingleShapeViewModel.MainShapeLineViewModelsOfAllShapeElements.FirstOrDefault(item => item.TableItemGradingPointViewModel.Equals(vericalReferenceGradingPoint));
            if (mainLineViewModel != null)
            {
                // For a main line match the position comes from the shape line table item's
                // absolute position; null is returned when neither a free mark nor a main line
                // matches.
                return new VerticalReferencePointViewModel(telrozoSingleShapeViewModel, mainLineViewModel.TableItemShapeLineViewModel.AbsolutePositionInCm);
            }

            return null;
        }

        /// <summary>
        /// Moves the first shape flagged for the active size to the end of the list, after all
        /// others; lists with zero or one entry are left as they are, and First throws if none is
        /// flagged.
        /// </summary>
        internal static void SetActiveSingleShapeToLastEntryInList(IList<TelrozoSingleShapeViewModel> singleShapeViewModels)
        {
            if (singleShapeViewModels.Count > 1)
            {
                var activeSingleShapeViewModel = singleShapeViewModels.First(c => c.IsSingleShapeForActiveSize);
                singleShapeViewModels.Remove(activeSingleShapeViewModel);
                singleShapeViewModels.Add(activeSingleShapeViewModel);
            }
        }

        /// <summary>
        /// Lazy extension iterator; the three visibility flags are read once at the start of each
        /// enumeration, and a null shape view model yields nothing.
        /// </summary>
        internal static IEnumerable<GradingDimensionViewModel> GetVisibleGradingDimensionViewModels(this TelrozoSingleShapeViewModel telrozoSingleShapeViewModel)
        {
            if (telrozoSingleShapeViewModel == null)
            {
                yield break;
            }

            var allGradingDimensionViewModels = telrozoSingleShapeViewModel.GradingDimensionViewModels;

            var isGradingDimensionVisible = telrozoSingleShapeViewModel.TelrozoViewViewModelBase.IsGradingDimensionVisible;
            var isGradingDimensionMastersVisible = telrozoSingleShapeViewModel.TelrozoViewViewModelBase.IsGradingDimensionMastersVisible;
            var isGradingDimensionCorrectionValueVisible = telrozoSingleShapeViewModel.TelrozoViewViewModelBase.IsGradingDimensionCorrectionValueVisible;
            foreach (var gradingDimensionViewModel in allGradingDimensionViewModels)
            {
                // The flags are checked in priority order: showing all dimensions overrides the
                // master-only filter, which overrides the correction-value filter; with no flag
                // set nothing is yielded.
                if (isGradingDimensionVisible)
                {
                    yield return gradingDimensionViewModel;
                }
                else if (isGradingDimensionMastersVisible)
                {
                    // Only master dimensions pass this branch, regardless of correction values.
                    if (gradingDimensionViewModel.IsMasterDimension)
                    {
                        yield return gradingDimensionViewModel;
                    }
                }
                else if (isGradingDimensionCorrectionValueVisible)
                {
                    // only dimensions that have a correction value assigned are shown
                    if (gradingDimensionViewModel.HasDimensionCorrectionValue)
                    {
                        yield return gradingDimensionViewModel;
                    }
                }
            }
        }

        /// <summary>
        /// Gathers every selected part of the host in a fixed category order; the point and
        /// optional element lists may be null and are skipped, while a null in any other list makes
        /// Concat throw.
        /// </summary>
        [NotNull]
        internal static IEnumerable<SingleShapePartViewModel> GetCurrentSelectedSingleShapePartViewModels(TelrozoSingleShapeVisualHost telrozoSingleShapeVisualHost)
        {
            // Concat is deferred, so the returned sequence reads the selection collections'
            // contents when it is enumerated, not when this method returns.
            var result = Enumerable.Empty<SingleShapePartViewModel>();

            result = result.Concat(telrozoSingleShapeVisualHost.SelectedFreeShapeMarkViewModels);
            result = result.Concat(telrozoSingleShapeVisualHost.SelectedGradingDimensionViewModels);
            if (telrozoSingleShapeVisualHost.SelectedShapeLinePointViewModels != null)
            {
                result = result.Concat(telrozoSingleShapeVisualHost.SelectedShapeLinePointViewModels);
            }

            result = result.Concat(telrozoSingleShapeVisualHost.SelectedMainLineViewModels);
            result = result.Concat(telrozoSingleShapeVisualHost.SelectedControlDimensionViewModels);

            if (telrozoSingleShapeVisualHost.SelectedOptionalShapeElementViewModels != null)
            {
                result = result.Concat(telrozoSingleShapeVisualHost.SelectedOptionalShapeElementViewModels);
            }

            result = result.Concat(telrozoSingleShapeVisualHost.SelectedGradingPointsGroupsViewModels);

            return result;
        }

        /// <summary>
        /// Same idea as the host-based getter but read from the view model and filtered by
        /// visibility; it also includes line-dependent marks, stepping infos and knitting ranges.
        /// </summary>
        [NotNull]
        internal static IEnumerable<SingleShapePartViewModel> GetCurrentSelectedAndVisibleSingleShapePartViewModels(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel)
        {
            var result = Enumerable.Empty<SingleShapePartViewModel>();

            result = result.Concat(telrozoSingleShapeViewModel.SelectedFreeShapeMarkViewModels);
            result = result.Concat(telrozoSingleShapeViewModel.SelectedLineDependentShapeMarkViewModels);

            var telrozoViewViewModelBase = telrozoSingleShapeViewModel.TelrozoViewViewModelBase;

            /* The selected grading dimensions are intersected with the currently visible grading dimensions,
             * so that only selected and visible ones are returned.
             */
            if (telrozoSingleShapeViewModel.SelectedGradingDimensionViewModels != null)
            {
                var visibleGradingDimensionViewModels = GetVisibleGradingDimensionViewModels(telrozoSingleShapeViewModel);
                // Intersect also removes duplicate selections and compares with default equality.
                var selectedGradingDimensions = telrozoSingleShapeViewModel.SelectedGradingDimensionViewModels.Intersect(visibleGradingDimensionViewModels);

                result = result.Concat(selectedGradingDimensions);
            }

            result = result.Concat(telrozoSingleShapeViewModel.SelectedShapeLinePointViewModels);
            result = result.Concat(telrozoSingleShapeViewModel.SelectedMainLineViewModels);

            // Selected control dimensions are dropped entirely while control dimensions are
            // hidden; the other selected categories are returned regardless of visibility flags.
            if (telrozoViewViewModelBase.IsControlDimensionVisible)
            {
                result = result.Concat(telrozoSingleShapeViewModel.SelectedControlDimensionViewModels);
            }

            result = result.Concat(telrozoSingleShapeViewModel.SelectedSteppingInfoViewModels);

            if (telrozoSingleShapeViewModel.SelectedOptionalShapeElementViewModels != null)
            {
                result = result.Concat(telrozoSingleShapeViewModel.SelectedOptionalShapeElementViewModels);
            }

            result = result.Concat(telrozoSingleShapeViewModel.SelectedKnittingRangeViewModels);
            result = result.Concat(telrozoSingleShapeViewModel.SelectedGradingPointsGroupsViewModels);

            return result;
        }

        /// <summary>
        /// Uses only each point's PositionInCm; a null or empty collection yields (0,0), which then
        /// joins the candidate corners.
        /// </summary>
        internal static Point GetLeftTopmostPosition(IReadOnlyCollection<PointViewModelBase> pointViewModels)
        {
            if (pointViewModels == null || !pointViewModels.Any())
            {
                return new Point(0, 0);
            }

            var enumerableItems = pointViewModels.Select(item => item.PositionInCm);
            return enumerableItems.ToList().MinXMaxY();
        }

        internal static Point GetLeftTopmostPositionOfMainShapeLinePoint(IReadOnlyCollection<MainShapeLinePointViewModel> shapeLinePointViewModels)
        {
            if (shapeLinePointViewModels == null || !shapeLinePointViewModels.Any())
            {
                return new Point(0, 0);
            }

            // Deviation points are added to the positions, so a curve's deviation handle can widen
            // the corner beyond the line points themselves.
            var enumerableItems = shapeLinePointViewModels.Select(item => item.PositionInCm).ToList();
            enumerableItems.AddRange(shapeLinePointViewModels.Select(item => item.DeviationPointInCm).ToList());
            return enumerableItems.MinXMaxY();
        }

        internal static Point GetLeftTopmostPositionOfDimensions(IReadOnlyCollection<DimensionViewModelBase> dimensions)
        {
            if (dimensions == null || !dimensions.Any())
            {
                return new Point(0, 0);
            }

            // Both ends of every dimension are candidates, so a dimension drawn beyond the shape
            // extends the bounds.
            var items = dimensions.Select(c => c.AbsoluteStartDataPointInCm).ToList();
            items.AddRange(dimensions.Select(c => c.AbsoluteEndDataPointInCm));
            return items.MinXMaxY();
        }

        internal static Point GetRightLowestPositionOfDimensions(IReadOnlyCollection<DimensionViewModelBase> dimensions)
        {
            if (dimensions == null || !dimensions.Any())
            {
                return new Point(0, 0);
            }

            var items = dimensions.Select(c => c.AbsoluteStartDataPointInCm).ToList();
            items.AddRange(dimensions.Select(c => c.AbsoluteEndDataPointInCm));
            // Same candidates as the left-topmost variant, reduced the opposite way.
            return items.MaxXMinY();
        }

        internal static Point GetRightLowestPositionOfPoint(IReadOnlyCollection<PointViewModelBase> pointViewModels)
        {
            if (pointViewModels == null || !pointViewModels.Any())
            {
                return new Point(0, 0);
            }

            var enumerableItems = pointViewModels.Select(item => item.PositionInCm);

            return enumerableItems.ToList().MaxXMinY();
        }

        internal static Point GetRightLowestPositionOfMainShapeLinePoint(IReadOnlyCollection<MainShapeLinePointViewModel> mainShapeLinePointViewModels)
        {
            if (mainShapeLinePointViewModels == null || !mainShapeLinePointViewModels.Any())
            {
                return new Point(0, 0);
            }

            var enumerableItems = mainShapeLinePointViewModels.Select(item => item.PositionInCm).ToList();
            enumerableItems.AddRange(mainShapeLinePointViewModels.Select(item => item.DeviationPointInCm).ToList());
            return enumerableItems.MaxXMinY();
        }

        /// <summary>
        /// Returns an X-only offset of one control bar width per placement, negative so the left
        /// edge moves left; null or empty gives (0,0).
        /// </summary>
        private static Point CalculateRangesPointOfKnittingRanges(IReadOnlyCollection<KnittingRangePlacementViewModel> knittingRangeViewModels)
        {
            if (knittingRangeViewModels == null || !knittingRangeViewModels.Any())
            {
                return new Point(0, 0);
            }

            return new Point(-knittingRangeViewModels.Count * GeometryHelpers.KnittingRangeControlBarWidth, 0);
        }

        private static IEnumerable<Point> GetAllRightLowestPositionsOfSingleShapeParts(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel)
        {
            // Passed as plain points, so deviation points of the line points are not considered
            // here.
            yield return GetRightLowestPositionOfPoint(telrozoSingleShapeViewModel.MainShapeLinePointViewModelsOfAllShapeElements);
            yield return GetRightLowestPositionOfPoint(telrozoSingleShapeViewModel.FreeShapeMarkViewModels);

            // Only the currently visible grading dimensions count, matching what
            // GetVisibleGradingDimensionViewModels yields.
            var gradingDimensionViewModels = GetVisibleGradingDimensionViewModels(telrozoSingleShapeViewModel).ToList();

            yield return GetRightLowestPositionOfDimensions(gradingDimensionViewModels);

            // Hidden control dimensions contribute no candidate at all rather than (0,0).
            if (telrozoSingleShapeViewModel.TelrozoViewViewModelBase.IsControlDimensionVisible)
            {
                yield return GetRightLowestPositionOfDimensions(telrozoSingleShapeViewModel.ControlDimensionViewModels);
            }
        }

        private static IEnumerable<Point> GetAllLeftTopmostPositionsOfSingleShapeParts(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel)
        {
            // Must stay in step with the right-lowest candidates; a category added only on one
            // side would make the computed size asymmetric.
            yield return GetLeftTopmostPosition(telrozoSingleShapeViewModel.MainShapeLinePointViewModelsOfAllShapeElements);
            yield return GetLeftTopmostPosition(telrozoSingleShapeViewModel.FreeShapeMarkViewModels);

            var gradingDimensionViewModels = GetVisibleGradingDimensionViewModels(telrozoSingleShapeViewModel).ToList();

            yield return GetLeftTopmostPositionOfDimensions(gradingDimensionViewModels);

            if (telrozoSingleShapeViewModel.TelrozoViewViewModelBase.IsControlDimensionVisible)
            {
                yield return GetLeftTopmostPositionOfDimensions(telrozoSingleShapeViewModel.ControlDimensionViewModels);
            }

            if (telrozoSingleShapeViewModel.TelrozoViewViewModelBase.IsReferenceImageVisible && telrozoSingleShapeViewModel.BackgroundImageViewModel != null)
            {
                // The reference image contributes half its width as X and its full height as Y,
                // and only while the image is shown and exists.
                yield return new Point(telrozoSingleShapeViewModel.BackgroundImageViewModel.ImageWidth / 2d, telrozoSingleShapeViewModel.BackgroundImageViewModel.ImageHeight);
            }
        }

        /// <summary>
        /// Returns the size of one stitch; the zero size marks missing shape data or an empty key,
        /// while stitch-unit views use 1 by 1 so each stitch is one unit.
        /// </summary>
        internal static Size GetStitchDensitySizeInCm(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel, Key16 stitchDensityKey)
        {
            if (telrozoSingleShapeViewModel.SingleShape.ShapeData == null)
            {
                return new Size(0, 0);
            }
            if (telrozoSingleShapeViewModel.TelrozoViewViewModelBase.IsViewInStitchUnit)
            {
                return new Size(1, 1);
            }

            if (stitchDensityKey.Equals(Key16.Empty))
            {
                return new Size(0, 0);
            }

            // First throws when the key is not in the stitch density table, so callers must pass a
            // key that exists there.
            var stitchDensityViewModel = telrozoSingleShapeViewModel.TelrozoViewViewModelBase.ShapeDataViewModel.GradingDataViewModel.TableStitchDensityViewModel.Items.First(itm => itm.Key.Equals(stitchDensityKey));

            double stitchDensityTo = telrozoSingleShapeViewModel.SingleShapeViewModel.StitchDensityTo;
            // Needles and Rows are divided by StitchDensityTo to get stitches per unit length in X
            // and Y; the result is double division.
            var needleSize = stitchDensityViewModel.Needles / stitchDensityTo;
            var sizeYStitch = stitchDensityViewModel.Rows / stitchDensityTo;

            // Example: Needles 50, Rows 70, StitchDensityTo 10 give 5 and 7 stitches, so one
            // stitch is 1/5 = 0.2 wide and 1/7 ≈ 0.143 high; zero needles or rows give an infinite
            // size rather than an exception.
            var widthCm = 1 / needleSize;

            var heightCm = 1 / sizeYStitch;

            return new Size(widthCm, heightCm);
        }
    }
}
