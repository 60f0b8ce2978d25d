/*
 * Removes, creates and mirrors fabric pieces of a pattern. It works through the view-model tables
 * of the shape data's grading data and hands most single edits to the business objects reached
 * through arx, PatternBuildLineBusiness and ShapesBusiness. Removal empties, in order, the
 * dimensionings, control dimensionings, per-shape data, point groupings and grading points tied to
 * the piece; only then does the piece itself go and the shape data get serialized. The symmetry
 * methods mirror grading points, re-place seam points and then update every shape line, and set
 * the shared EditGradingMode while they run. Creation adds the piece and its first two or three
 * grading points to the data tables, then positions and updates it.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Technic;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.TranslationMemory;
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData;

namespace Lanvemex.Components.Business
{
    internal sealed partial class FabricPieceBusiness : IFabricPieceBusiness
    {
        #region Public Methods

        /// <summary>
        /// Tears a fabric piece out of its shape data; a null piece is ignored. Every lookup goes
        /// by the piece's Key, so items of other pieces in the same tables stay. Each filtered
        /// query is copied with ToList before the removals, because removing from a table while
        /// walking a live query over it would change what is being enumerated.
        /// </summary>
        public void RemoveFabricPiece(ITableItemFabricPieceViewModel fabricPieceViewModel)
        {
            if (fabricPieceViewModel == null)
            {
                return;
            }

            //1. Remove all ITableItemDimensioningViewModel
            foreach (ITableItemDimensioningViewModel controlDimensioning in fabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items.Where(tableItemDimensioningViewModel => tableItemDimensioningViewModel.FabricPieceKey == fabricPieceViewModel.Key).ToList())
            {
                // The collection is copied first because removing a concrete dimensioning
                // changes the collection being walked.
                foreach (IConcreteDimensioningViewModel concreteDimensioningViewModel in controlDimensioning.ConcreteDimensioningCollection.ToList())
                {
                    // Only the concrete dimensionings under each matching table item are handed to
                    // the measurement business, one per call in a one-element array.
                    arx.MeasurementBusiness.RemoveConcreteDimensionings(new[] { concreteDimensioningViewModel });
                }
            }

            //2. Remove all ITableItemControlDimensioningViewModel
            foreach (ITableItemControlDimensioningViewModel tableItemControlDimensioningViewModel in fabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.TableControlDimensioningViewModel.Items.Where(tableItemDimensioningViewModel => tableItemDimensioningViewModel.StartGradingPointViewModel?.FabricPieceKey == fabricPieceViewModel.Key).ToList())
            {
                // A control dimensioning belongs to the piece when its start grading point does;
                // with the ?. in the filter, an item with no start point compares null to the key
                // and is kept.
                arx.ControlDimensioningBusiness.RemoveControlDimensioning(tableItemControlDimensioningViewModel);
            }

            //3. Remove all ITableItemShapeViewModels
            foreach (ISingleShapeViewModel singleShapeViewModel in fabricPieceViewModel.GetSingleShapeViewModels().ToList())
            {
                //3.1 Remove all ITableItemShapeLineViewModels
                foreach (ITableItemRefShapeLine itableItemShapeLineViewModel in singleShapeViewModel.SingleShape.TableShapeLine)
                {
                    // Only non-seam shape lines have their eyelet knitting ranges removed, and the
                    // Any check skips the call when a line has none.
                    if (!itableItemShapeLineViewModel.IsSeam)
                    {
                        if (itableItemShapeLineViewModel.EyeletKnittingRangePlacements.Any())
                        {
                            itableItemShapeLineViewModel.RemoveEyeletKnittingRanges();
                        }
                    }
                }

                //3.2 Remove all ITableItemBackgroundImageViewModels
                foreach (ITableItemBackgroundImageViewModel itableItemBackgroundImageViewModel in singleShapeViewModel.ShapeSizeItemViewModel.TableBackgroundImageViewModel.Items.Where(tableItemBackgroundImageViewModel => tableItemBackgroundImageViewModel.SingleShapeKey.Equals(singleShapeViewModel.SingleShapeMetaDataViewModel.Key)).ToList())
                {
                    // Background images are matched to the single shape by its metadata key with
                    // Equals and are removed from the size item's table.
                    singleShapeViewModel.ShapeSizeItemViewModel.TableBackgroundImageViewModel.RemoveItem(itableItemBackgroundImageViewModel);
                }

                //3.3 Remove ShapePreviewGraphic
                singleShapeViewModel.SingleShape.MetaData.SetThumbnail(null, false);
            }

            // The points are taken once, before any grouping or removal, and this one list drives
            // both the ungrouping and the removal below.
            List<ITableItemGradingPointViewModel> tableItemGradingPointViewModels = fabricPieceViewModel.GetGradingPoints().ToList();
            // Only grouped points take part; Distinct keeps a grouping shared by several points
            // from being handed over more than once.
            List<ITableItemGradingPointGroupingViewModel> groupedTableItemGradingpointViewModels = tableItemGradingPointViewModels
                                                                                                   .Where(x => x.IsGrouped)
                                                                                                   .Select(x => x.GradingPointGroupingViewModel)
                                                                                                   .Distinct()
                                                                                                   .ToList();

            // The groupings are undone under the FabricPieceRemoved mode, and the previous mode is
            // put back right after, so later grading edits keep their mode.
            var currentEditGradingMode = EditGradingMode;
            EditGradingMode = EditGradingModes.FabricPieceRemoved;
            arx.GradingPointGroupingBusiness.UnGroupGradingPoints(groupedTableItemGradingpointViewModels);
            EditGradingMode = currentEditGradingMode;

            // Points are removed only after their groupings are undone, each from the grading
            // point table of the piece's own shape data.
            foreach (ITableItemGradingPointViewModel tableItemGradingPointViewModel in tableItemGradingPointViewModels)
            {
                bool y = fabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.RemoveItem(tableItemGradingPointViewModel);
            }

            // Needs at least one entry in ShapeDataViewModels, since First throws
            // InvalidOperationException on an empty sequence; the first linked shape data is
            // centralized before the piece leaves its table.
            bool hasPatternChanged = ShapeDataViewModelLinkedListBusiness.Current.CentralizeShapeData(fabricPieceViewModel.ShapeDataViewModel.ShapeDataViewModels.First());
            // The piece is removed from the fabric piece table it reaches through its own
            // TableFabricPieceViewModel.
            bool shouldPatternBeEvaluated = fabricPieceViewModel.TableFabricPieceViewModel.RemoveItem(fabricPieceViewModel);

            // The shape data is marked modified last, after every table that points into it has
            // been emptied.
            arx.SerializeData(fabricPieceViewModel.ShapeDataViewModel);
        }

        /// <summary>
        /// Whether the shape is the one of the named size and its base element is mirrored.
        /// </summary>
        private bool ShouldMirroringBeApplied(ISingleShapeViewModel singleShapeViewModel, string shapeSizeName)
        {
            // Size names are compared with string ==, which is ordinal and case-sensitive; a shape
            // with no base element is never mirrored.
            return singleShapeViewModel.ShapeSizeItemViewModel.Name == shapeSizeName &&
                   singleShapeViewModel.BaseShapeElementViewModel != null &&
                   singleShapeViewModel.BaseShapeElementViewModel.MirrorType != ShapeMirrorType.NotMirrored;
        }

        /// <summary>
        /// Whether the grading point can be mirrored.
        /// </summary>
        private bool ShouldMirroringBeApplied(ITableItemGradingPointViewModel gradingPointViewModel)
        {
            // A null point is rejected here before CanBeMirrored is asked, so this overload also
            // works as the filter over main-line points, which may have no grading point.
            return gradingPointViewModel != null && arx.GradingPointBusiness.CanBeMirrored(gradingPointViewModel);
        }

        /// <summary>
        /// Whether the grading point lies on the given half of the symmetry.
        /// </summary>
        private bool OnCorrectSideOfSymmetry(ITableItemGradingPointViewModel gradingPointViewModel, bool onLeftHalf)
        {
            // Example: with onLeftHalf false, a point on the right half gives IsLocationLeftHalf
            // false, and false == false yields true.
            return arx.GradingPointBusiness.IsLocationLeftHalf(gradingPointViewModel) == onLeftHalf;
        }

        /// <summary>
        /// The kinds of grading edit the business runs, which it sets while it removes a piece or
        /// makes its points and lines symmetrical.
        /// </summary>
        internal enum EditGradingModes
        {
            /// <summary>
            /// None is the enum's zero value, so EditGradingMode reads None until a method sets it.
            /// </summary>
            None,
            FabricPieceRemoved,
            GradingpointsSymmetry,
            FabricPieceSymmetry
        }

        /// <summary>
        /// The grading edit running now; kept as set.
        /// </summary>
        internal EditGradingModes EditGradingMode { get; set; }

        /// <summary>
        /// Removes the shape line point data of each of the piece's single shapes through
        /// PatternBuildLineBusiness; no grading point is mirrored here. A null piece is ignored.
        /// </summary>
        public void Mirror(ITableItemFabricPieceViewModel fabricPieceViewModel)
        {
            if (fabricPieceViewModel == null)
            {
                return;
            }

            foreach (ISingleShapeViewModel singleShapeViewModel in fabricPieceViewModel.GetSingleShapeViewModels())
            {
                PatternBuildLineBusiness.Current.RemoveShapeLinePointsData(singleShapeViewModel);
            }
        }

        /// <summary>
        /// Mirrors the piece's grading points that carry no eyelet knitting range placement data,
        /// chosen by the flag. With forShapeMarks true, only points with a mirroring dependency are
        /// mirrored; with false, only points without one. Each point therefore meets at most one of
        /// the two checks. The piece must not be null, as it is used with no check.
        /// </summary>
        public void ResetGradingPointsSymmetry(ITableItemFabricPieceViewModel fabricPieceViewModel, bool forShapeMarks)
        {
            foreach (ITableItemGradingPointViewModel gradingPointViewModel in fabricPieceViewModel.GetGradingPoints().Where(x => !x.EyeletKnittingRangePlacementData.Any()))
            {
                if (gradingPointViewModel.HasMirroringDependency && forShapeMarks)
                {
                    bool loc = arx.GradingPointBusiness.Mirror(gradingPointViewModel);
                }

                if (!gradingPointViewModel.HasMirroringDependency && !forShapeMarks)
                {
                    bool loc = arx.GradingPointBusiness.Mirror(gradingPointViewModel);
                }
            }

            foreach (ISingleShapeViewModel singleShapeViewModel in fabricPieceViewModel.GetSingleShapeViewModels())
            {
                // Shape lines are updated only after the loop over points ends, so each update
                // runs after every mirror call.
                arx.ShapesBusiness.UpdateShapeLine(singleShapeViewModel, true, true, true, null);
            }
        }

        /// <summary>
        /// Mirrors the piece in three steps and sets EditGradingMode along the way:
        /// GradingpointsSymmetry while points are mirrored, then FabricPieceSymmetry while shape
        /// lines are updated. The last mode set remains when the method returns.
        /// </summary>
        public void SetShapePointsSymmetry(ITableItemFabricPieceViewModel fabricPieceViewModel, bool onLeftHalf)
        {
            this.EditGradingMode = EditGradingModes.GradingpointsSymmetry;

            // 1. Step:
            List<ITableItemGradingPointViewModel> gradingPoints = fabricPieceViewModel.GetGradingPoints().Where(x => !x.EyeletKnittingRangePlacementData.Any()).ToList();
            // Step one mirrors every grading point of the piece that has no eyelet knitting range
            // placement data.
            foreach (ITableItemGradingPointViewModel gradingPointViewModel in gradingPoints)
            {
                bool f = arx.GradingPointBusiness.Mirror(gradingPointViewModel);
            }

            // 2. Step:
            // Apply shape line symmetry
            IShapeSizeItemViewModel focusedShapeSizeViewModel = fabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
            // The shape chosen is the first one of the currently selected size whose base element
            // is mirrored; SelectedShapeSizeViewModel must not be null, as its Name is read in the
            // filter.
            ISingleShapeViewModel singleShapeViewModel = fabricPieceViewModel.GetSingleShapeViewModels().FirstOrDefault(x => this.ShouldMirroringBeApplied(x, focusedShapeSizeViewModel.Name));
            if (singleShapeViewModel == null)
            {
                // Without such a shape the method returns here, leaving EditGradingMode at
                // GradingpointsSymmetry and skipping the shape line update of step three.
                return;
            }

            // Main lines are taken in SortIndex order and mapped to their grading points. Points
            // that are null, or that the grading point business says cannot be mirrored, are
            // dropped, so the rest are mirrored in line order. A point shared by several main
            // lines appears once per line.
            gradingPoints = singleShapeViewModel.TableShapeLineViewModel.Items.Where(x => x.IsMainLine).OrderBy(x => x.SortIndex)
                                                .Select(x => x.TableItemGradingPointViewModel).ToList()
                                                .Where(x => this.ShouldMirroringBeApplied(x)).ToList();
            foreach (ITableItemGradingPointViewModel gradingPointViewModel in gradingPoints)
            {
                bool l = arx.GradingPointBusiness.Mirror(gradingPointViewModel);
            }

            // 3. Step
            // Recalculate shape mark positions.
            this.EditGradingMode = EditGradingModes.FabricPieceSymmetry;
            // Step three walks every single shape of the piece, not only the one found in step
            // two.
            foreach (ISingleShapeViewModel singleShapeViewModel2 in fabricPieceViewModel.GetSingleShapeViewModels())
            {
                arx.ShapesBusiness.UpdateShapeLine(singleShapeViewModel2, true, true, true, null);
            }
        }

        /// <summary>
        /// Returns false as soon as a considered point already lies on the half named by
        /// onLeftHalf, and true otherwise, including when the piece has no points. A point is
        /// considered only if it has a mirroring dependency and, when forShapeLines is false, also
        /// no tool eyelet placement flag. Points with shape mark or right cable knitting range
        /// placement data are always skipped. Example: onLeftHalf true and one considered point on
        /// the left half gives false.
        /// </summary>
        public bool CanSetGradingpointSymmetry(ITableItemFabricPieceViewModel fabricPieceViewModel, bool onLeftHalf, bool forShapeLines)
        {
            foreach (ITableItemGradingPointViewModel gradingPointViewModel in fabricPieceViewModel.GetGradingPoints())
            {
                if (forShapeLines)
                {
                    if (!gradingPointViewModel.HasMirroringDependency)
                    {
                        continue;
                    }
                }
                else
                {
                    if (!gradingPointViewModel.HasMirroringDependency || gradingPointViewModel.ToolEyeletKnittingRangePlacementData)
                    {
                        continue;
                    }
                }

                if (gradingPointViewModel.ShapeMarkKnittingRangePlacementData.Any())
                {
                    continue;
                }

                if (gradingPointViewModel.RightCableKnittingRangePlacementData.Any())
                {
                    continue;
                }

                // The two checks exclude each other; together they reject a point whose
                // IsLocationLeftHalf equals onLeftHalf.
                if (onLeftHalf)
                {
                    if (arx.GradingPointBusiness.IsLocationLeftHalf(gradingPointViewModel))
                    {
                        return false;
                    }
                }

                if (!onLeftHalf)
                {
                    if (!arx.GradingPointBusiness.IsLocationLeftHalf(gradingPointViewModel))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Creates a control dimensioning between two grading points of the target piece and adds
        /// it to the piece's shape data. It then updates all the piece's shape lines and returns
        /// the view model that AddItem hands back.
        /// </summary>
        public ITableItemControlDimensioningViewModel SetControlDimensioning(ITableItemFabricPieceViewModel targetFabricPiece,
                                                                             ITableItemGradingPointViewModel startGradingPoint,
                                                                             ITableItemGradingPointViewModel endGradingPoint,
                                                                             bool isHorizontal,
                                                                             double offset = 0)
        {
            // An offset of zero, whether passed or left at its default, is treated as no offset
            // given and replaced by a computed one. If no shape of the selected size has a
            // mirrored base element, the offset stays zero.
            if (offset == default)
            {
                IShapeSizeItemViewModel shapeSizeViewModel = targetFabricPiece.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
                ISingleShapeViewModel singleShapeViewModel = targetFabricPiece.GetSingleShapeViewModels().FirstOrDefault(x => this.ShouldMirroringBeApplied(x, shapeSizeViewModel.Name));
                if (singleShapeViewModel != null)
                {
                    offset = this.CalculateOffset(singleShapeViewModel, startGradingPoint, endGradingPoint, isHorizontal);
                }
            }

            // 1. Generate a control dimensioning ...
            ITableItemRefControlDimensioning tableItemControlDimensioning;
            {
                ITableControlDimensioningViewModel tableItemControlDimensioningViewModel = targetFabricPiece.ShapeDataViewModel.GradingDataViewModel.TableControlDimensioningViewModel;
                tableItemControlDimensioning = tableItemControlDimensioningViewModel.CreateItem();
                // The item refers to its end points only by key, so startGradingPoint and
                // endGradingPoint must not be null.
                tableItemControlDimensioning.StartGradingPointKey = startGradingPoint.Key;
                tableItemControlDimensioning.EndGradingPointKey = endGradingPoint.Key;
                tableItemControlDimensioning.IsHorizontal = isHorizontal;
                tableItemControlDimensioning.Offset = offset;
            }

            // 2. ... and add this to the collection
            ITableItemControlDimensioningViewModel itableItemControlDimensioningViewModel = targetFabricPiece.ShapeDataViewModel.GradingDataViewModel.TableControlDimensioningViewModel.AddItem(tableItemControlDimensioning);

            // Each single shape is updated with only the second flag set, unlike the symmetry
            // methods, which set all three.
            foreach (ISingleShapeViewModel shapeToEvaluate in targetFabricPiece.GetSingleShapeViewModels()) arx.ShapesBusiness.UpdateShapeLine(shapeToEvaluate, false, true, false, null);

            return itableItemControlDimensioningViewModel;
        }

        /// <summary>
        /// Mirrors the piece's mirrorable points, re-places seam points lying on the chosen half,
        /// pushes the changed positions to the shape marks and updates every shape line.
        /// </summary>
        public void SetMarkPointsSymmetry(ITableItemFabricPieceViewModel fabricPieceViewModel, bool onLeftHalf)
        {
            // First Step
            foreach (ITableItemGradingPointViewModel gradingPointViewModel in fabricPieceViewModel.GetGradingPoints().Where(this.ShouldMirroringBeApplied).ToList())
            {
                bool mor = arx.GradingPointBusiness.Mirror(gradingPointViewModel);
            }

            // Second Step
            List<ITableItemGradingPointViewModel> gradingPoints = fabricPieceViewModel.GetGradingPoints().Where(x => OnCorrectSideOfSymmetry(x, onLeftHalf)).ToList();
            // The set collects the keys of points whose position changed across all calls in this
            // loop. A key reported twice is held once, and the shape marks are updated in one
            // batch afterwards.
            HashSet<Key16> gradingPointsChanged = new HashSet<Key16>();
            foreach (ITableItemGradingPointViewModel gradingPointViewModel in gradingPoints)
            {
                // For every point, the position info comes from the size of the piece's first
                // single shape; First throws if the piece has no single shapes.
                ITableItemRefPositionInfoBaseViewModel tableItemRefPositionInfoBaseViewModel = arx.GradingPointBusiness.GetRefPositionInfoBaseVm(gradingPointViewModel, fabricPieceViewModel.GetSingleShapeViewModels().First().ShapeSizeItemViewModel);
                if (tableItemRefPositionInfoBaseViewModel.IsSeam)
                {
                    // A seam point fixed in both X and Y for all sizes is left as it is. One that
                    // is free in either axis is re-placed, and changed keys are added to
                    // gradingPointsChanged through ref.
                    if (!(tableItemRefPositionInfoBaseViewModel.IsAbsolutePositionXFixedAllSizes && tableItemRefPositionInfoBaseViewModel.IsAbsolutePositionYFixedAllSizes))
                    {
                        bool applied = PatternBuildLineBusiness.Current.ApplyGradingpointPosition(gradingPointViewModel, ref gradingPointsChanged);
                    }
                }
                else
                {
                    bool fal = gradingPointViewModel.HasMirroringDependency;
                }
            }

            // ApplyShapeMarkPositionsChange runs only when at least one position changed.
            if (gradingPointsChanged.Any())
            {
                ShapeDataViewModelRepository.DataContext.ApplyShapeMarkPositionsChange(fabricPieceViewModel.ShapeDataViewModel, gradingPointsChanged);
            }

            // Third Step
            // Recalculate shape mark positions
            foreach (ISingleShapeViewModel singleShapeViewModel in fabricPieceViewModel.GetSingleShapeViewModels())
            {
                arx.ShapesBusiness.UpdateShapeLine(singleShapeViewModel, true, true, true, null);
            }
        }

        /// <summary>
        /// Replaces the pattern element of the shape mark on the grading point with a mirrored
        /// copy, for each single shape of the point's fabric piece.
        /// </summary>
        public void MirrorShapeMarkDesignElementContent(ITableItemGradingPointViewModel gradingPointViewModel, bool horizontal)
        {
            foreach (ISingleShapeViewModel singleShapeViewModel in gradingPointViewModel.FabricPieceViewModel.GetSingleShapeViewModels())
            {
                ITableItemRefPositionInfoBaseViewModel tableItemRefPositionInfoBaseViewModel = gradingPointViewModel.GetRefPositionInfoBaseVm(singleShapeViewModel.ShapeSizeItemViewModel);
                // Each shape's position info for the point must exist and lie on a seam; otherwise
                // InvalidOperationException is thrown, possibly after earlier shapes were already
                // changed.
                if (tableItemRefPositionInfoBaseViewModel is null || !tableItemRefPositionInfoBaseViewModel.IsSeam)
                {
                    throw new InvalidOperationException(Strings.InvariantExceptionGradingPointBoundToEyelet);
                }

                ITableItemShapeMarkViewModel tableItemShapeMarkViewModel = singleShapeViewModel.TableShapeMarkViewModel.Items.FirstOrDefault(x => x.GradingPointKey == gradingPointViewModel.Key);
                if (tableItemShapeMarkViewModel == null)
                {
                    // A shape without a mark on this point ends the whole method, not only this
                    // shape, so later shapes are left unchanged; the null checks below return the
                    // same way.
                    return;
                }

                IShapeData shapeData = singleShapeViewModel.ShapeData;
                IPatternElementData patternElementData = shapeData.GetPatternElementData(tableItemShapeMarkViewModel.PatternElement);
                // The mirroring service is taken from the dependency injection factory on each
                // pass. horizontal is passed both as is and as horizontal == true, which for a
                // bool is the same value.
                IPatternElementData mirroredPatternElementData = Lanvemex.DependencyInjectionFactory.GetInstance<IPEMirroring>().Mirror(patternElementData, horizontal, horizontal == true, true);
                if (mirroredPatternElementData == null || singleShapeViewModel.EditingPatternElementViewModel == null)
                {
                    return;
                }

                bool wasSetPeColDeprecated = singleShapeViewModel.EditingPatternElementViewModel.IsPeColorIndependentOfColIndex(mirroredPatternElementData);
                // The mark now points to the mirrored element by its metadata Id, wrapped in a
                // UnionKeyOrId.
                tableItemShapeMarkViewModel.PatternElement = new UnionKeyOrId(mirroredPatternElementData.MetaData.Id);
            }
        }

        /// <summary>
        /// Creates a piece with two grading points, or three when withStart is true, and places its
        /// shapes. It then sets its protection rows module, positions the points, updates the shape
        /// lines and clears the design elements of seam marks.
        /// </summary>
        public ITableItemFabricPieceViewModel AddNewFabricPiece(IShapeDataViewModel shapeDataViewModel, bool withStart, Position<double> gradingViewPosition)
        {
            ITableItemFabricPieceViewModel result = this.AddFabricPieceToShapeDataViewModel(shapeDataViewModel, withStart, gradingViewPosition);

            // The comb protection rows reference is set to the default module constant from
            // IoConstants.
            result.ProtectionRowsRef.WithCombKnittingElementOrNeedleAction = new UnionKeyOrId(IoConstants.DefaultProtectionRowsModuleWithComb);

            // The piece is looked up again in the shape data's fabric piece table; null is
            // returned if it is not there.
            ITableItemFabricPieceViewModel fabricPieceViewModel = shapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items.FirstOrDefault(x => x == result);
            if (fabricPieceViewModel == null)
            {
                return null;
            }

            // Shape positions and the UseStart flag are set before any point is positioned or any
            // line updated.
            this.FixFabricPieceData(fabricPieceViewModel, withStart, gradingViewPosition);

            List<ITableItemGradingPointViewModel> gradingPoints = fabricPieceViewModel.GetGradingPoints().ToList();
            // ApplyGradingpointPosition is called with the last and the first point; with two
            // points this pairs index 1 with index 0. With a start there are three points, so this
            // call pairs index 2 with index 0 and the next one pairs index 1 with index 0.
            PatternBuildLineBusiness.Current.ApplyGradingpointPosition(gradingPoints.Last(), gradingPoints.First(), true, true);
            if (withStart)
            {
                PatternBuildLineBusiness.Current.ApplyGradingpointPosition(gradingPoints[1], gradingPoints[0], true, true);
            }

            foreach (ISingleShapeViewModel singleShapeViewModel in fabricPieceViewModel.GetSingleShapeViewModels())
            {
                arx.ShapesBusiness.UpdateShapeLine(singleShapeViewModel, true, true, true, null);
            }

            // Only the InnerSeamDesignElement quality is passed, so seam marks lose their pattern
            // element.
            this.ResetDesignElementsPatternData(fabricPieceViewModel, ResetDesignElementQualities.InnerSeamDesignElement);
            return fabricPieceViewModel;
        }

        /// <summary>
        /// The offset of a dimensioning between the two points in the shape's size that clears
        /// both: the distance between them across the dimensioning's direction.
        /// </summary>
        private double CalculateOffset(ISingleShapeViewModel singleShapeViewModel, ITableItemGradingPointViewModel startGradingPoint, ITableItemGradingPointViewModel endGradingPoint, bool isHorizontal)
        {
            ITableItemRefPositionInfoBaseViewModel start = startGradingPoint.GetRefPositionInfoBaseVm(singleShapeViewModel.ShapeSizeItemViewModel);
            ITableItemRefPositionInfoBaseViewModel end = endGradingPoint.GetRefPositionInfoBaseVm(singleShapeViewModel.ShapeSizeItemViewModel);
            // If either point has no position info in the shape's size, the offset is 0.
            if (start == null || end == null)
            {
                return 0;
            }
            // Horizontal dimensionings use the Y distance and vertical ones the X distance.
            // Example: start at (1, 2) and end at (4, 5.5) in cm, horizontal, gives |5.5 − 2| =
            // 3.5.
            return isHorizontal
                ? Math.Abs(end.AbsolutePositionInCm.Y - start.AbsolutePositionInCm.Y)
                : Math.Abs(end.AbsolutePositionInCm.X - start.AbsolutePositionInCm.X);
        }

        /// <summary>
        /// Adds a new fabric piece to the shape data's table, under the next free key, with its
        /// first grading points: a start and an end, with a start one more. Null where the table
        /// shows no view model for it.
        /// </summary>
        private ITableItemFabricPieceViewModel AddFabricPieceToShapeDataViewModel(IShapeDataViewModel shapeDataViewModel, bool withStart, Position<double> gradingViewPosition)
        {
            // The piece and its points are added to the data tables of the grading data; the view
            // model is then looked up by key in TableFabricPieceViewModel.
            ITableRefFabricPiece fabricPieceTable = shapeDataViewModel.GradingDataViewModel.GradingData.TableFabricPiece;
            ITableItemRefFabricPiece newFabricPiece = fabricPieceTable.CreateItem();
            newFabricPiece.Key = fabricPieceTable.GetNextFreeMainKey();
            newFabricPiece.ShapeKind = SingleShapeKind.FabricPiece;
            bool added = fabricPieceTable.Add(newFabricPiece);
            ITableItemFabricPieceViewModel fabricPieceViewModel = shapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items.FirstOrDefault(x => x.Key == newFabricPiece.Key);
            // If no view model with the new key is found, null is returned before any grading
            // point is created, while the piece itself has already been added to the data table.
            if (fabricPieceViewModel == null)
            {
                return null;
            }

            ITableRefGradingPoint gradingPointTable = shapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint;
            // The loop counts down from 3 or 2 to 1, so it creates three points with a start and
            // two without.
            for (int i = withStart ? 3 : 2; i > 0; --i)
            {
                ITableItemRefGradingPoint newGradingPoint = gradingPointTable.CreateItem();
                // Each key is asked for after the previous point was added, so each call sees the
                // table with the points made so far.
                newGradingPoint.Key = gradingPointTable.GetNextFreeMainKey();
                newGradingPoint.FabricPieceKey = fabricPieceViewModel.Key;
                bool pointAdded = gradingPointTable.Add(newGradingPoint);
            }
            return fabricPieceViewModel;
        }

        /// <summary>
        /// Sets up the new piece's shapes: their place in the grading view and whether they
        /// start with a start.
        /// </summary>
        private void FixFabricPieceData(ITableItemFabricPieceViewModel fabricPieceViewModel, bool withStart, Position<double> gradingViewPosition)
        {
            foreach (ISingleShapeViewModel singleShapeViewModel in fabricPieceViewModel.GetSingleShapeViewModels())
            {
                // All single shapes of the piece get the same grading view position.
                singleShapeViewModel.SingleShape.MetaData.GradingViewPosition = gradingViewPosition;
                singleShapeViewModel.UseStart = withStart;
            }
        }

        /// <summary>
        /// Takes the design elements of the given kind off the piece's marks: for inner seam
        /// design elements, those of the marks on a seam.
        /// </summary>
        private void ResetDesignElementsPatternData(ITableItemFabricPieceViewModel fabricPieceViewModel, ResetDesignElementQualities qualities)
        {
            foreach (ISingleShapeViewModel singleShapeViewModel in fabricPieceViewModel.GetSingleShapeViewModels())
            {
                foreach (ITableItemShapeMarkViewModel mark in singleShapeViewModel.TableShapeMarkViewModel.Items)
                {
                    // Only marks on a seam are reset, and only when qualities includes
                    // InnerSeamDesignElement; a mark off the seam keeps its element.
                    if (qualities.HasFlag(ResetDesignElementQualities.InnerSeamDesignElement) && mark.IsSeam)
                    {
                        mark.PatternElement = default(UnionKeyOrId);
                    }
                }
            }
        }

        #endregion
    }
}
