/*
 * Manages knitting range placements attached to shape lines or marks: creating them, reacting to
 * property edits, removing them, and converting their lengths into whole stitch rows. Every
 * operation goes through the shared PatternBusiness context. Placement sizes are recomputed first,
 * then the affected shape lines are refreshed through ShapesBusiness, and finally
 * context.UpdateKnittingRangePlacements is called for the owning shape data. Heights for
 * individual knitting ranges are derived from stored values, from graded measurements or formulas,
 * or from a fixed stitch count.
 */
#pragma warning disable CS8019
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Presentation;

namespace A
{
    internal sealed partial class KnittingRangePlacementBusiness : IKnittingRangePlacementBusiness
    {
        /// <summary>
        /// Shared pattern context that supplies the knitting range service, the evaluator, shape
        /// business and the placement refresh.
        /// </summary>
        private readonly PatternBusiness context;

        public KnittingRangePlacementBusiness(PatternBusiness context)
        {
            this.context = context;
        }

        /// <summary>
        /// Dispatches on the edited property: size-related properties trigger a resize, and a
        /// changed table item key triggers a full refresh of the shape's placements.
        /// </summary>
        public void UpdateKnittingRangePlacement(IKnittingRangePlacementDataViewModel changedKnittingRangePlacementDataViewModel, KnittingRangePlacementDataProperties changedValue)
        {
            // Relies on the enum ordering, so every value declared from IsInside through Length
            // counts as a size-affecting change.
            if (changedValue >= KnittingRangePlacementDataProperties.IsInside && changedValue <= KnittingRangePlacementDataProperties.Length)
            {
                UpdateKnittingRangePlacementSize(changedKnittingRangePlacementDataViewModel, true);
            }

            // Null-conditional chain: the refresh is skipped silently when the placement is not
            // attached to a shape with shape data.
            if (changedValue == KnittingRangePlacementDataProperties.KnittingRangeTableItemKey && changedKnittingRangePlacementDataViewModel?.TableItemPositionInfoBaseViewModel?.SingleShapeViewModel?.ShapeDataViewModel != null)
            {
                context.UpdateKnittingRangePlacements(changedKnittingRangePlacementDataViewModel.TableItemPositionInfoBaseViewModel.SingleShapeViewModel.ShapeDataViewModel);
            }
        }

        /// <summary>
        /// Builds an active placement that starts at the fabric piece's default length, attaches it
        /// to the line or mark, sizes it and refreshes the shape's placements before returning the
        /// new view model.
        /// </summary>
        public IKnittingRangePlacementDataViewModel CreateKnittingRangePlacementPresenter(ITableItemRefPositionInfoBaseViewModel shapeLineOrMark, ITableItemKnittingRangeViewModel knittingRangeViewModel, bool isInside)
        {
            var knittingRangePlacementData = shapeLineOrMark.CreateKnittingRangePlacementData();
            knittingRangePlacementData.IsActive = true;
            knittingRangePlacementData.IsInside = isInside;
            knittingRangePlacementData.KnittingRangeTableItemKey = knittingRangeViewModel.Key;
            knittingRangePlacementData.Length = context.KnittingRangeService.GetDefaultLength(shapeLineOrMark.SingleShapeViewModel.FabricPieceViewModel);

            var knittingRangePlacementViewModel = shapeLineOrMark.AddKnittingRangePlacementData(knittingRangePlacementData);
            // Sizing must happen after AddKnittingRangePlacementData, because it reads the shape
            // through the view model returned by that call.
            UpdateKnittingRangePlacementSize(knittingRangePlacementViewModel, true);
            context.UpdateKnittingRangePlacements(shapeLineOrMark.SingleShapeViewModel.ShapeDataViewModel);

            return knittingRangePlacementViewModel;
        }

        /// <summary>
        /// Removes each placement together with its sub-range heights, then redraws each affected
        /// fabric piece's shapes once.
        /// </summary>
        public void RemoveKnittingRangePlacements(IList<IKnittingRangePlacementDataViewModel> knittingRangePlacementsToRemove)
        {
            // First() throws on an empty list; only the first placement's shape data receives the
            // final refresh.
            IShapeDataViewModel shapeDataViewModel = knittingRangePlacementsToRemove.First().TableItemPositionInfoBaseViewModel.SingleShapeViewModel.ShapeDataViewModel;
            // The set collapses duplicate fabric pieces so that each piece's shape lines are
            // updated only once.
            HashSet<ITableItemFabricPieceViewModel> fabricPieces = new HashSet<ITableItemFabricPieceViewModel>();

            foreach (IKnittingRangePlacementDataViewModel knittingRangePlacementToRemove in knittingRangePlacementsToRemove)
            {
                ITableItemRefPositionInfoBaseViewModel positionInfo = knittingRangePlacementToRemove.TableItemPositionInfoBaseViewModel;

                // Iterates a snapshot, so the loop is not affected if removing a height changes
                // the underlying collection.
                foreach (KnittingHeight knittingHeight in knittingRangePlacementToRemove.SubKnittingRangeTypeHeightsNew.ToList())
                {
                    knittingRangePlacementToRemove.RemoveSubKnittingRangeTypeHeight(knittingHeight);
                }

                positionInfo.RemoveKnittingRangePlacementData(knittingRangePlacementToRemove.KnittingRangePlacementData);
                fabricPieces.Add(positionInfo.SingleShapeViewModel.FabricPieceViewModel);
            }

            foreach (ITableItemFabricPieceViewModel fabricPieceDataViewModel in fabricPieces)
            {
                foreach (ISingleShapeViewModel singleShapeViewModel in fabricPieceDataViewModel.GetSingleShapeViewModels())
                {
                    context.ShapesBusiness.UpdateShapeLine(singleShapeViewModel, false, false, false, null);
                }
            }

            // Runs once after all removals and shape-line updates rather than once per placement.
            context.UpdateKnittingRangePlacements(shapeDataViewModel);
        }

        /// <summary>
        /// Converts the placement's length into a whole number of rows, then stores the length
        /// those rows actually cover.
        /// </summary>
        internal void UpdateKnittingRangePlacementSize(IKnittingRangePlacementDataViewModel knittingRangePlacementViewModel, bool updateDestinationModels)
        {
            if (updateDestinationModels)
            {
                UpdateDestinationModels(knittingRangePlacementViewModel, true);
            }

            ISingleShapeViewModel singleShapeViewModel = knittingRangePlacementViewModel.TableItemPositionInfoBaseViewModel.SingleShapeViewModel;
            ITableItemFabricPieceViewModel fabricPieceViewModel = singleShapeViewModel.FabricPieceViewModel;
            double height = singleShapeViewModel.ShapeDataViewModel.ShapeData.Grading.GradingProperties.StitchDensityTo;
            double width = fabricPieceViewModel.StitchDensityPatternViewModel.Rows;
            // Rows = round(Rows * Length / StitchDensityTo), with halves rounded away from zero;
            // e.g. Rows 27, Length 5, StitchDensityTo 10 gives 13.5, which becomes 14.
            int num = (int)Math.Round(width * knittingRangePlacementViewModel.KnittingRangePlacementData.Length / height, MidpointRounding.AwayFromZero);
            knittingRangePlacementViewModel.KnittingRangePlacementData.GridFormulaSize.Length = num;
            // Back-converts the rounded count: 10 * 14 / 27 ≈ 5.185, so the stored dimension
            // matches whole rows instead of the requested 5.
            knittingRangePlacementViewModel.KnittingRangePlacementData.GridFormulaSize.KnittingRangeStitchDimension = height * num / width;
            // Redraws the shape line after the size change; the flags and null match the other
            // calls in this class.
            context.ShapesBusiness.UpdateShapeLine(singleShapeViewModel, false, false, false, null);
        }

        /// <summary>
        /// Adds a KnittingHeight keyed by the range, either to the destination models or only
        /// locally, depending on updateDestinationModels.
        /// </summary>
        private void UpdateKnittingHeight(IKnittingRangePlacementDataViewModel knittingRangePlacementViewModel, ITableItemKnittingRangeViewModel knittingRangeViewModel, bool updateDestinationModels = true)
        {
            ISingleShapeViewModel singleShapeViewModel = knittingRangePlacementViewModel.TableItemPositionInfoBaseViewModel.SingleShapeViewModel;
            IShapeSizeItemViewModel shapeSizeViewModel = singleShapeViewModel.ShapeSizeItemViewModel;
            ITableItemFabricPieceViewModel fabricPieceViewModel = singleShapeViewModel.FabricPieceViewModel;
            IShapeDataViewModel shapeDataViewModel = singleShapeViewModel.ShapeDataViewModel;
            KnittingHeight knittingHeight;

            // Ranges that carry both a centimetre height and a stitch count are used as they are,
            // with no density conversion.
            if (knittingRangeViewModel.LinearHeightInCm.HasValue && knittingRangeViewModel.HeightInStitches.HasValue)
            {
                knittingHeight = new KnittingHeight
                {
                    Height = knittingRangeViewModel.LinearHeightInCm.Value,
                    HeightInStitches = knittingRangeViewModel.HeightInStitches.Value
                };
                knittingHeight.Key = knittingRangeViewModel.Key;
                if (updateDestinationModels)
                {
                    // Replaces any height with the same inner key; break stops the loop right
                    // after the first removal.
                    foreach (KnittingHeight existingHeight in knittingRangePlacementViewModel.SubKnittingRangeTypeHeightsNew)
                    {
                        if (existingHeight.Key.Key == knittingRangeViewModel.Key.Key)
                        {
                            knittingRangePlacementViewModel.RemoveSubKnittingRangeTypeHeight(existingHeight);
                            break;
                        }
                    }

                    knittingRangePlacementViewModel.AddSubKnittingRangeTypeHeight(knittingHeight);
                }
                else
                {
                    knittingRangePlacementViewModel.AddKnittingHeightLocally(knittingHeight);
                }

                return;
            }

            // The grading's StitchDensityTo is the reference length that the density rows refer to
            // in both conversion branches below.
            double referenceLength = shapeDataViewModel.ShapeData.Grading.GradingProperties.StitchDensityTo;
            if (context.KnittingRangeEvaluator.IsMeasurementDependent(knittingRangeViewModel))
            {
                // A range-specific stitch density takes precedence over the fabric piece's
                // density.
                ITableItemStitchDensityViewModel stitchDensity = knittingRangeViewModel.StitchDensityViewModel ?? fabricPieceViewModel.StitchDensityPatternViewModel;
                bool isDependentOnFormula = false;
                ITableItemRefMeasurementOrFormulaBaseViewModel measurementOrFormula = knittingRangeViewModel.HeightByMeasurementViewModel;
                // When a formula is present it replaces the measurement, and the dimensioning
                // lookup then matches formula-based entries.
                if (knittingRangeViewModel.HeightByFormulaViewModel != null)
                {
                    isDependentOnFormula = true;
                    measurementOrFormula = knittingRangeViewModel.HeightByFormulaViewModel;
                }

                // Neither a measurement nor a formula is present, so no height is added.
                if (measurementOrFormula == null)
                {
                    return;
                }

                // An optional dimensioning entry for this fabric piece supplies a per-size
                // correction; FirstOrDefault allows it to be missing.
                ITableItemDimensioningViewModel dimensioning = shapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items.FirstOrDefault(d =>
                    d.FabricPieceViewModel == fabricPieceViewModel
                    && d.IsDependentOnFormula == isDependentOnFormula
                    && d.MeasurementOrFormulaBaseViewModel == measurementOrFormula);
                // First throws if the measurement or formula has no value for the current shape
                // size.
                double height = measurementOrFormula.SizeSpecificMeasurementOrFormulaCollection.First(v => v.ShapeSizeViewModel == shapeSizeViewModel).LengthInCm;
                if (dimensioning != null)
                {
                    double dimension = dimensioning.SizeSpecificDimensioningCollection.First(s => s.ShapeSizeViewModel == shapeSizeViewModel).CorrectionInCm;
                    height += dimension;
                }

                // A negative correction could push the height below zero, so it is clamped to
                // zero.
                if (height < 0.0)
                {
                    height = 0.0;
                }

                // Height 7.3, Rows 30, reference 10 gives 21.9, which rounds to 22 rows.
                int num = (int)Math.Round(height * stitchDensity.Rows / referenceLength, MidpointRounding.AwayFromZero);
                // Ranges that require even counts are rounded up, so 21 becomes 22 and is never
                // rounded down.
                if (knittingRangeViewModel.RequiresEvenHeightInStitches && num % 2 != 0)
                {
                    num++;
                }

                // The stored height is recomputed from the adjusted row count: 22 * 10 / 30 ≈
                // 7.333.
                double length = num * referenceLength / stitchDensity.Rows;
                knittingHeight = new KnittingHeight
                {
                    Height = length,
                    HeightInStitches = num
                };
                knittingHeight.Key = knittingRangeViewModel.Key;
                if (updateDestinationModels)
                {
                    knittingRangePlacementViewModel.AddSubKnittingRangeTypeHeight(knittingHeight);
                }
                else
                {
                    knittingRangePlacementViewModel.AddKnittingHeightLocally(knittingHeight);
                }

                return;
            }

            // Ranges that are not measurement-dependent and have no stitch count produce no
            // height.
            if (!knittingRangeViewModel.HeightInStitches.HasValue)
            {
                return;
            }

            ITableItemStitchDensityViewModel fabricStitchDensity = fabricPieceViewModel.StitchDensityPatternViewModel;
            int heightInStitches = knittingRangeViewModel.HeightInStitches.Value;
            // A fixed stitch count is converted to a length with the fabric piece's density,
            // ignoring any range-specific density.
            knittingHeight = new KnittingHeight
            {
                Height = heightInStitches * referenceLength / fabricStitchDensity.Rows,
                HeightInStitches = heightInStitches
            };
            knittingHeight.Key = knittingRangeViewModel.Key;
            if (updateDestinationModels)
            {
                knittingRangePlacementViewModel.AddSubKnittingRangeTypeHeight(knittingHeight);
            }
            else
            {
                knittingRangePlacementViewModel.AddKnittingHeightLocally(knittingHeight);
            }
        }
    }
}
#pragma warning restore CS8019
