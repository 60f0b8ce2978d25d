/*
 * Merges the links of one shape data view model (the "changed" one) into another (the "current"
 * one), working only through the business objects of the owning PatternBusiness. It takes over the
 * shape id and shape-type-control values, copies missing measurements and formulas, removes and
 * rebuilds variation-specific fabric pieces and grading points, recreates dimensionings, and then
 * redraws shape lines. LinkChanging and RelinkChanging are the two entry points, and the private
 * methods are the steps they call in a fixed order. Items in the two models are matched by equal
 * keys, and a Guid variation (a shape type control id) picks out the points, dimensionings,
 * formulas and measurements that belong to one variation. Both entry points set owner.IgnoreMode
 * to CalculationAndRasterize while they edit and set it back to None before the final shape line
 * updates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Vision.Ui.Logic.Shape
{
    /// <summary>
    /// Keeps no state of its own between calls apart from the owner, so every change lands in the
    /// two view models through the owner's measurement, fabric piece, grading point and single
    /// shape business objects.
    /// </summary>
    internal sealed class ShapeLinkLogic
    {
        private readonly Lanvemex.Components.Business.PatternBusiness owner;

        public ShapeLinkLogic(Lanvemex.Components.Business.PatternBusiness owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Full link that replaces the current model's shape id and every shape-type-control value
        /// with those of the changed model. It then removes every fabric piece tied to a non-empty
        /// control id, copies and updates formulas and measurements, adds the fabric pieces that
        /// are missing by key, and recreates all dimensionings. Nothing changes when the changed
        /// model has no size items or the current model has no selected size.
        /// </summary>
        internal void LinkChanging(IShapeDataViewModel currentShapeDataViewModel, IShapeDataViewModel changedShapeDataViewModel)
        {
            // The first size item of the changed model supplies the single shapes that
            // CreateMissingFabricPieces uses as geometry for new pieces.
            IShapeSizeItemViewModel firstShapeSize = changedShapeDataViewModel.Items.FirstOrDefault();
            if (firstShapeSize == null || currentShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel == null)
                return;
            owner.IgnoreMode = Ignore.CalculationAndRasterize;
            ///Take over the links of the changed shape data
            currentShapeDataViewModel.GradingDataViewModel.GradingConfigurationViewModel.GradingConfiguration.ShapeId = changedShapeDataViewModel.GradingDataViewModel.GradingConfigurationViewModel.GradingConfiguration.ShapeId;
            // ToList takes a snapshot of the entries, because RemoveShapeTypeControlValue changes
            // the collection that would otherwise be enumerated.
            foreach (var fabricPiece in currentShapeDataViewModel.GradingDataViewModel.GradingConfigurationViewModel.GradingConfiguration.ShapeTypeControlValues.ToList())
            {
                currentShapeDataViewModel.GradingDataViewModel.GradingConfigurationViewModel.GradingConfiguration.RemoveShapeTypeControlValue(fabricPiece.Key);
            }
            // Runs after the clearing loop, so the current configuration ends up holding exactly
            // the changed configuration's key/value pairs.
            foreach (var fabricPiece in changedShapeDataViewModel.GradingDataViewModel.GradingConfigurationViewModel.GradingConfiguration.ShapeTypeControlValues)
            {
                currentShapeDataViewModel.GradingDataViewModel.GradingConfigurationViewModel.GradingConfiguration.SetShapeTypeControlValue(fabricPiece.Key, fabricPiece.Value);
            }
            ///Delete all fabric pieces of variations
            foreach (var variation in currentShapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items.Where(f => f.ShapeTypeControlId != Guid.Empty).Select(f => f.ShapeTypeControlId).Distinct().ToList())
            {
                // Each distinct non-empty control id found on a fabric piece is handled once.
                // Pieces whose control id is Guid.Empty are kept, and the id list is fixed by
                // ToList before any piece is removed.
                DeleteFabricPieceGradingPoints(currentShapeDataViewModel, variation);
            }
            // Copies measurements and formulas whose keys the current model lacks. This has to
            // happen before LinkDimensionings, which skips a dimensioning whose formula or
            // measurement key is not found in the current model.
            CopyFormulasAndMeasurements(currentShapeDataViewModel, changedShapeDataViewModel);
            // With Guid.Empty, the formula loop updates every formula shared by key. The
            // measurement loop only updates measurements whose own control id is Guid.Empty.
            UpdateFormulasAndMeasurements(currentShapeDataViewModel, changedShapeDataViewModel, Guid.Empty);
            // Fabric pieces missing by key are built from the changed model's first size and added
            // one by one, so they exist when LinkDimensionings looks up grading points by fabric
            // piece key.
            foreach (var tableItemFabricPiece in CreateMissingFabricPieces(currentShapeDataViewModel, changedShapeDataViewModel, firstShapeSize).ToList())
            {
                owner.AddFabricPiece(tableItemFabricPiece);
            }
            // A null filter means dimensionings are recreated for every fabric piece of the
            // current model that matches by key.
            LinkDimensionings(currentShapeDataViewModel, changedShapeDataViewModel, null);
            // IgnoreMode is back to None here, so the UpdateShapeLine calls below run with
            // calculation enabled.
            owner.IgnoreMode = Ignore.None;
            // Every single shape of every fabric piece, across all sizes, gets its shape line
            // updated.
            foreach (var shape in currentShapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items.SelectMany(f => f.GetSingleShapeViewModels()))
            {
                owner.SingleShapeBusiness.UpdateShapeLine(shape, true, false, false, null);
            }
        }

        /// <summary>
        /// Partial relink driven by changedLinks, which maps control keys to new values. Only keys
        /// that also appear in the changed model's control values are processed. For each of them,
        /// the variation's fabric pieces and dimensionings are removed, its formulas and
        /// measurements are updated, its grading points are re-inserted, and the new value is
        /// stored. controlIds gives the order LinkGradingPoints uses to find where points are
        /// inserted.
        /// </summary>
        internal void RelinkChanging(IShapeDataViewModel currentShapeDataViewModel, IShapeDataViewModel changedShapeDataViewModel, Dictionary<Guid, Guid> changedLinks, IList<Guid> controlIds)
        {
            IShapeSizeItemViewModel firstShapeSize = changedShapeDataViewModel.Items.FirstOrDefault();
            if (firstShapeSize == null || currentShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel == null)
                return;
            owner.IgnoreMode = Ignore.CalculationAndRasterize;
            // The returned list holds only the formulas created by this call, and measurements are
            // not included.
            List<ITableItemFormulaViewModel> copiedFormulas = CopyFormulasAndMeasurements(currentShapeDataViewModel, changedShapeDataViewModel);
            foreach (var formula in copiedFormulas)
            {
                // Each copied formula gets UpdateFormulaValue for every size entry in its own
                // size-specific collection.
                foreach (var sizeSpecificValue in formula.SizeSpecificMeasurementOrFormulaCollection)
                {
                    ((Lanvemex.Vision.Business.MeasurementBusiness)owner.MeasurementBusiness).UpdateFormulaValue(formula, sizeSpecificValue.ShapeSizeViewModel);
                }
            }
            // The model-wide UpdateFormula runs only when at least one formula was copied.
            if (copiedFormulas.Any())
            {
                ((Lanvemex.Vision.Business.MeasurementBusiness)owner.MeasurementBusiness).UpdateFormula(currentShapeDataViewModel);
            }
            CopyFormulasAndMeasurements(currentShapeDataViewModel, changedShapeDataViewModel);
            // Example: with changedLinks {A→X, B→Y} and changed control values that hold only key
            // A, just A is processed and B is left untouched.
            foreach (var variation in changedLinks.Keys.Where(v => changedShapeDataViewModel.GradingDataViewModel.GradingConfigurationViewModel.GradingConfiguration.ShapeTypeControlValues.Any(l => l.Key == v)))
            {
                // Old variation data is removed before RelinkVariation inserts the changed model's
                // points, so the freshly inserted points are not deleted by these calls.
                DeleteFabricPieceGradingPoints(currentShapeDataViewModel, variation);
                ClearVariationData(currentShapeDataViewModel, variation);
                UpdateFormulasAndMeasurements(currentShapeDataViewModel, changedShapeDataViewModel, variation);
                RelinkVariation(currentShapeDataViewModel, changedShapeDataViewModel, controlIds, variation, firstShapeSize);
                // Remove followed by Set replaces this key's value with the one from changedLinks.
                // The current configuration keeps the old value until this point, and
                // RelinkVariation relies on that in its turtle neck check.
                currentShapeDataViewModel.GradingDataViewModel.GradingConfigurationViewModel.GradingConfiguration.RemoveShapeTypeControlValue(variation);
                currentShapeDataViewModel.GradingDataViewModel.GradingConfigurationViewModel.GradingConfiguration.SetShapeTypeControlValue(variation, changedLinks[variation]);
            }
            // Restores suppression, because UnlinkVariationPoints sets IgnoreMode to None part-way
            // through the loop above.
            owner.IgnoreMode = Ignore.CalculationAndRasterize;
            List<ITableItemFabricPieceViewModel> existingFabricPieces = currentShapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items.ToList();
            List<ITableItemFabricPieceViewModel> createdFabricPieces = CreateMissingFabricPieces(currentShapeDataViewModel, changedShapeDataViewModel, firstShapeSize);
            foreach (var tableItemFabricPiece in createdFabricPieces)
            {
                owner.AddFabricPiece(tableItemFabricPiece);
            }
            // The first pass recreates dimensionings only on the newly created pieces.
            LinkDimensionings(currentShapeDataViewModel, changedShapeDataViewModel, createdFabricPieces);
            owner.IgnoreMode = Ignore.None;
            IShapeSizeItemViewModel currentShapeSize = currentShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
            // Only pieces that existed before creation are redrawn here, and only in the selected
            // size.
            foreach (var fabricPiece in currentShapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items)
            {
                if (!createdFabricPieces.Contains(fabricPiece))
                {
                    owner.SingleShapeBusiness.UpdateShapeLine(fabricPiece.GetSingleShapeViewModel(currentShapeSize), true, false, false, null);
                }
            }
            // The second pass covers the older pieces after their shape lines were updated, so the
            // two passes together cover both groups.
            LinkDimensionings(currentShapeDataViewModel, changedShapeDataViewModel, existingFabricPieces);
            owner.IgnoreMode = Ignore.None;
            // Final redraw of every single shape of every fabric piece in all sizes.
            foreach (var shape in currentShapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items.SelectMany(f => f.GetSingleShapeViewModels()))
            {
                owner.SingleShapeBusiness.UpdateShapeLine(shape, true, false, false, null);
            }
        }

        /// <summary>
        /// Recreates each dimensioning of the changed model on the current fabric piece with the
        /// same key. A concrete dimensioning is copied only when both of its grading point keys
        /// exist on that piece, any referenced formula or measurement exists in the current model,
        /// and GradingPointBusiness lists the end point as possible for the start point in that
        /// orientation. The last dimensioning created then gets the control id and the correction.
        /// </summary>
        private void LinkDimensionings(IShapeDataViewModel currentShapeDataViewModel, IShapeDataViewModel changedShapeDataViewModel, List<ITableItemFabricPieceViewModel> linkedFabricPieces = null)
        {
            foreach (var changedDimensioningViewModel in changedShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items)
            {
                ITableItemFabricPieceViewModel complementFabricPiece = currentShapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items.FirstOrDefault(f => f.Key == changedDimensioningViewModel.FabricPieceKey);
                // With a filter list, a dimensioning on a piece outside the list is skipped.
                if (linkedFabricPieces != null)
                {
                    if (!linkedFabricPieces.Contains(complementFabricPiece))
                        continue;
                }
                if (complementFabricPiece != null)
                {
                    // The grading points are gathered once per dimensioning and reused for all of
                    // its concrete dimensionings.
                    var points = complementFabricPiece.GetGradingPoints().ToList();
                    bool isHorizontal = changedDimensioningViewModel.IsHorizontal;
                    ITableItemDimensioningViewModel createdDimensioning = null;
                    foreach (var concreteDimensioning in changedDimensioningViewModel.ConcreteDimensioningCollection.ToList())
                    {
                        Key16 startPointKey = concreteDimensioning.StartGradingPointKey;
                        Key16 endPointKey = concreteDimensioning.EndGradingPointKey;
                        // Points are compared by their inner Key value, and a concrete
                        // dimensioning whose start or end key is not on the piece is skipped.
                        if (points.All(p => p.Key.Key != startPointKey.Key))
                            continue;
                        if (points.All(p => p.Key.Key != endPointKey.Key))
                            continue;
                        ITableItemGradingPointViewModel startPoint = points.First(p => p.Key == startPointKey);
                        ITableItemGradingPointViewModel endPoint = points.First(p => p.Key == endPointKey);
                        if (startPoint == null || endPoint == null)
                            continue;
                        // When neither a formula key nor a measurement key is set, the new
                        // dimensioning gets null as its measurement or formula.
                        ITableItemRefMeasurementOrFormulaBaseViewModel measurementOrFormula = null;
                        if (changedDimensioningViewModel.FormulaKey.HasValue)
                        {
                            ITableItemFormulaViewModel formula = currentShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items.FirstOrDefault(f => f.Key == changedDimensioningViewModel.FormulaKey.Value);
                            if (formula == null)
                                continue;
                            measurementOrFormula = formula;
                        }
                        // When both keys are set, this check runs second and the measurement wins.
                        // A missing measurement skips the concrete dimensioning even if the
                        // formula was found.
                        if (changedDimensioningViewModel.MeasurementKey.HasValue)
                        {
                            ITableItemMeasurementViewModel measurement = currentShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items.FirstOrDefault(m => m.Key == changedDimensioningViewModel.MeasurementKey.Value);
                            if (measurement == null)
                                continue;
                            measurementOrFormula = measurement;
                        }
                        // The end point must be among the points GradingPointBusiness offers for
                        // this start point in the given orientation; otherwise nothing is added
                        // for this concrete dimensioning.
                        if (owner.GradingPointBusiness.GetPossibleGradingPointsForDimensioning(startPoint, isHorizontal).Contains(endPoint))
                        {
                            NewDimensioningParameter parameter = new NewDimensioningParameter
                            {
                                TableItemMeasurementOrFormulaViewModel = measurementOrFormula,
                                StartGradingPointViewModel = startPoint,
                                EndGradingPointViewModel = endPoint,
                                IsDimensioningHorizontal = isHorizontal,
                                ViewType = concreteDimensioning.ViewType,
                                DimensioningOffsetInView = concreteDimensioning.Offset
                            };
                            // This is overwritten for each concrete dimensioning that is added, so
                            // after the loop it holds the last one created.
                            createdDimensioning = owner.MeasurementBusiness.AddDimensioning(parameter);
                        }
                    }
                    // When no concrete dimensioning qualified, no control id or correction is set.
                    if (createdDimensioning != null)
                    {
                        createdDimensioning.DataItem.ShapeTypeControlId = changedDimensioningViewModel.DataItem.ShapeTypeControlId;
                        // The first size entry's correction of the changed dimensioning is applied
                        // to every size of the new one. For example, a first entry of 0.5 cm gives
                        // 0.5 cm in all sizes.
                        double value = changedDimensioningViewModel.SizeSpecificDimensioningCollection.First().CorrectionInCm;
                        foreach (var sizeDimensioning in createdDimensioning.SizeSpecificDimensioningCollection)
                        {
                            owner.MeasurementBusiness.SetCorrectionInCm(createdDimensioning, sizeDimensioning.ShapeSizeViewModel, value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one fabric piece for each changed piece whose key the current model lacks, using
        /// that piece's single shape in the given size as geometry. The pieces are only returned,
        /// not added; callers pass each one to owner.AddFabricPiece. A null result from
        /// CreateFabricPiece is dropped.
        /// </summary>
        private List<ITableItemFabricPieceViewModel> CreateMissingFabricPieces(IShapeDataViewModel currentShapeDataViewModel, IShapeDataViewModel changedShapeDataViewModel, IShapeSizeItemViewModel shapeSizeItem)
        {
            List<ITableItemFabricPieceViewModel> createdFabricPieces = new List<ITableItemFabricPieceViewModel>();
            foreach (var changedFabricPieceViewModel in changedShapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items)
            {
                if (!currentShapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items.Any(f => f.Key == changedFabricPieceViewModel.Key))
                {
                    ISingleShape changedShape = changedFabricPieceViewModel.GetSingleShapeViewModel(shapeSizeItem).SingleShape;
                    ITableItemFabricPieceViewModel fabricPiece = owner.FabricPieceBusiness.CreateFabricPiece(currentShapeDataViewModel, changedFabricPieceViewModel, changedShape);
                    if (fabricPiece != null)
                    {
                        createdFabricPieces.Add(fabricPiece);
                    }
                }
            }
            return createdFabricPieces;
        }

        /// <summary>
        /// Copies one formula into the current model with its Description, Key, expression and
        /// control id. Missing referenced formulas are copied first, recursively. The returned list
        /// holds every formula created, with dependencies before the formula. The copy stops early
        /// when a referenced measurement is missing. Example: F uses G (missing) and then M (a
        /// missing measurement); G is copied, the M check fails, and [G] is returned without F.
        /// </summary>
        private List<ITableItemFormulaViewModel> CopyFormula(IShapeDataViewModel currentShapeDataViewModel, ITableItemFormulaViewModel changedFormulaViewModel)
        {
            List<ITableItemFormulaViewModel> copiedFormulas = new List<ITableItemFormulaViewModel>();
            // A formula with the same description or the same key already in the current model
            // means nothing is copied, and an empty list is returned.
            if (currentShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items.Any(f => f.Description == changedFormulaViewModel.Description) ||
                currentShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items.Any(f => f.Key == changedFormulaViewModel.Key))
                return copiedFormulas;
            ///Referenced measurements must exist, referenced formulas are copied first
            foreach (UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReference in changedFormulaViewModel.UsedMeasurementOrFormula)
            {
                // Measurements are never created here. A referenced measurement that the current
                // model lacks stops the copy, which is why CopyFormulasAndMeasurements copies
                // measurements first.
                if (usedMeasurementOrFormulaReference.IsMeasurement)
                {
                    if (!currentShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items.Any(m => m.Key == usedMeasurementOrFormulaReference.TableItemKey))
                        return copiedFormulas;
                }
                else if (!currentShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items.Any(f => f.Key == usedMeasurementOrFormulaReference.TableItemKey))
                {
                    // The referenced formula is looked up in the source formula's own shape data
                    // model. If it is absent there too, the copy stops, keeping whatever was
                    // already copied.
                    ITableItemFormulaViewModel referencedFormula = changedFormulaViewModel.ShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items.FirstOrDefault(f => f.Key == usedMeasurementOrFormulaReference.TableItemKey);
                    if (referencedFormula != null)
                        copiedFormulas.AddRange(CopyFormula(currentShapeDataViewModel, referencedFormula));
                    else
                        return copiedFormulas;
                }
            }
            // The new formula keeps the source key, so later key lookups in LinkDimensionings and
            // UpdateFormulasAndMeasurements find the copy.
            ITableItemFormulaViewModel formula = ((Lanvemex.Vision.Business.MeasurementBusiness)owner.MeasurementBusiness).CreateNewFormula(currentShapeDataViewModel, changedFormulaViewModel.Description, changedFormulaViewModel.Key);
            formula.FormulaExpression = changedFormulaViewModel.FormulaExpression;
            formula.ShapeTypeControlId = changedFormulaViewModel.ShapeTypeControlId;
            copiedFormulas.Add(formula);
            return copiedFormulas;
        }

        /// <summary>
        /// Inserts into one current fabric piece the changed shape's left-half grading points whose
        /// control id differs from variation. A point already on the piece is reused; any other
        /// point is created at an anchor line. Shape lines are then copied for every size, marks
        /// are rebound, mirrored lines are handled, and finally position dependencies are restored
        /// for both the left and right points.
        /// </summary>
        private void LinkGradingPoints(IShapeDataViewModel currentShapeDataViewModel,
                                        IShapeDataViewModel changedShapeDataViewModel,
                                        IList<Guid> controlIds,
                                        Guid variation,
                                        IEnumerable<ISingleShapeViewModel> changedShapes,
                                        ITableItemFabricPieceViewModel currentFabricPieceViewModel,
                                        ISingleShapeViewModel currentShape,
                                        ITableItemGradingPointViewModel currentInsertPointLeft)
        {
            List<Key16> updatedPointsLeft = new List<Key16>();
            List<Key16> updatedPointsRight = new List<Key16>();
            // The changed shape is matched by the inner value of the fabric piece key, and without
            // a match nothing happens.
            ISingleShapeViewModel changedShape = changedShapes.FirstOrDefault(s => s.FabricPieceKey.Key == currentFabricPieceViewModel.Key.Key);
            if (changedShape == null)
                return;
            foreach (var shapeLine in changedShape.BaseShapeElementViewModel.TableItemShapeLineCollection)
            {
                if (shapeLine.TableItemGradingPointViewModel != null)
                {
                    var gradingPoint = shapeLine.TableItemGradingPointViewModel;
                    // Only points whose control id differs from variation are collected. They are
                    // split by main line location, and lines in neither half are ignored.
                    if (gradingPoint.ShapeTypeControlId != variation)
                    {
                        if (shapeLine.LineLocationForMainLine == LineLocation.LeftHalf)
                            updatedPointsLeft.Add(gradingPoint.Key);
                        if (shapeLine.LineLocationForMainLine == LineLocation.RightHalf)
                            updatedPointsRight.Add(gradingPoint.Key);
                    }
                }
            }
            // With no left points, nothing is inserted and the right-side position dependencies
            // are not restored either.
            if (!updatedPointsLeft.Any())
                return;
            ITableShapeLineViewModel changedShapeLines = changedShape.TableShapeLineViewModel;
            ITableShapeMarkViewModel changedShapeMarks = changedShape.TableShapeMarkViewModel;
            // Left-half grading points of the current shape, in collection order; they are not
            // sorted by SortIndex here.
            List<ITableItemGradingPointViewModel> currentPointListLeft = currentShape.BaseShapeElementViewModel.TableItemShapeLineCollection.Where(l => l.LineLocationForMainLine == LineLocation.LeftHalf && l.TableItemGradingPointViewModel != null).Select(l => l.TableItemGradingPointViewModel).ToList();

            ///Find the line behind which the points are inserted
            ITableItemShapeLineViewModel insertLineLeft = null;
            // The anchor is the point that UnlinkVariationPoints kept, when there is one.
            if (currentInsertPointLeft != null)
            {
                insertLineLeft = currentShape.BaseShapeElementViewModel.TableItemShapeLineCollection.First(l => l.TableItemGradingPointViewModel == currentInsertPointLeft);
            }
            else
            {
                // Otherwise control ids after variation are scanned in controlIds order. The first
                // one that has grading points in the current model supplies the anchor: the first
                // left point of this piece carrying that id. Example: with [A, B, C] and variation
                // A, B is tried first and then C.
                int variationIndex = controlIds.IndexOf(variation);
                foreach (var controlIdChanged in controlIds)
                {
                    if (controlIds.IndexOf(controlIdChanged) > variationIndex)
                    {
                        // The negated All means that at least one grading point in the current
                        // model has this control id.
                        if (!currentShapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.Items.All(g => g.ShapeTypeControlId != controlIdChanged))
                        {
                            foreach (var currentPointLeft in currentPointListLeft)
                            {
                                if (!currentFabricPieceViewModel.GetGradingPoints().All(g => g != currentPointLeft))
                                {
                                    if (currentShapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.Items.First(g => g == currentPointLeft).ShapeTypeControlId == controlIdChanged)
                                    {
                                        insertLineLeft = currentShape.BaseShapeElementViewModel.TableItemShapeLineCollection.First(l => l.TableItemGradingPointViewModel == currentPointLeft);
                                        break;
                                    }
                                }
                            }
                            // The scan stops at the first control id that yields an anchor.
                            if (insertLineLeft != null)
                                break;
                        }
                    }
                }
            }
            // Fallback anchor: the line of the last left point in the current shape.
            if (insertLineLeft == null)
            {
                insertLineLeft = currentShape.BaseShapeElementViewModel.TableItemShapeLineCollection.First(l => l.TableItemGradingPointViewModel == currentPointListLeft.Last());
            }
            if (insertLineLeft == null)
                return;

            foreach (var gradingPointKey in updatedPointsLeft)
            {
                // The source line in the changed shape is found by the inner value of the point
                // key.
                ITableItemShapeLineViewModel pointLeft = changedShapeLines.Items.First(l => l.GradingPointKey.Key == gradingPointKey.Key);
                // For a left-half line, the Y size is scaled by 2.5; otherwise the Y size is used
                // as it is.
                double insertY = pointLeft.LineLocationForMainLine == LineLocation.LeftHalf ? pointLeft.LineSizeYInCm * 2.5 : pointLeft.LineSizeYInCm;
                ITableItemGradingPointViewModel currentAddingPoint = null;
                bool isBehind = true;
                // A point that is already on the piece is reused. isBehind becomes false, so
                // CopyShapeLine keeps its position and marks.
                if (currentFabricPieceViewModel.GetGradingPoints().Any(g => g.Key.Key == gradingPointKey.Key))
                {
                    currentAddingPoint = currentFabricPieceViewModel.GetGradingPoints().First(g => g.Key == gradingPointKey);
                    isBehind = false;
                }
                else if (changedShapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.Items.First(g => g.Key == gradingPointKey).HasMirroringDependency)
                {
                    // For a point with a mirroring dependency, insertion before the anchor is
                    // tried with the flag true first and then false. The same flag is passed on to
                    // CreateGradingPointForShapeLine.
                    ITableItemGradingPointViewModel insertPoint = currentFabricPieceViewModel.GetGradingPoints().First(g => g.Key == insertLineLeft.GradingPointKey);
                    if (owner.GradingPointBusiness.CanBeInsertAnotherGradingPointBefore(insertPoint, true))
                    {
                        currentAddingPoint = owner.SingleShapeBusiness.CreateGradingPointForShapeLine(insertLineLeft, pointLeft.LineSizeXInCm, insertY, true, variation, gradingPointKey, default(Key16));
                    }
                    else if (owner.GradingPointBusiness.CanBeInsertAnotherGradingPointBefore(insertPoint, false))
                    {
                        currentAddingPoint = owner.SingleShapeBusiness.CreateGradingPointForShapeLine(insertLineLeft, pointLeft.LineSizeXInCm, insertY, false, variation, gradingPointKey, default(Key16));
                    }
                }
                else
                {
                    // Other new points only try the false flag. If that is not possible, the point
                    // is skipped and nothing below runs for it.
                    ITableItemGradingPointViewModel insertPoint = currentFabricPieceViewModel.GetGradingPoints().First(g => g.Key == insertLineLeft.GradingPointKey);
                    if (owner.GradingPointBusiness.CanBeInsertAnotherGradingPointBefore(insertPoint, false))
                    {
                        currentAddingPoint = owner.SingleShapeBusiness.CreateGradingPointForShapeLine(insertLineLeft, pointLeft.LineSizeXInCm, insertY, false, variation, gradingPointKey, default(Key16));
                    }
                }
                // Lines are copied for each size of the current model in which the piece has a
                // single shape.
                if (currentAddingPoint != null)
                {
                    foreach (var shapeSizeItem in currentShapeDataViewModel.Items)
                    {
                        ISingleShapeViewModel shape = currentFabricPieceViewModel.GetSingleShapeViewModel(shapeSizeItem);
                        // A size without a single shape for this piece is skipped.
                        ITableItemShapeLineViewModel currentShapeLineViewModel = shape == null ? null : shape.TableShapeLineViewModel.Items.First(l => l.GradingPointKey.Key == currentAddingPoint.Key.Key);
                        if (currentShapeLineViewModel != null)
                        {
                            // The changed shape's main lines of the same main line type become the
                            // segment that CopyShapeLine inserts after the current line.
                            var sameSegmentLines = changedShapeLines.Items.Where(l => l.IsMainLine && l.ShapeMainLineType == currentShapeLineViewModel.ShapeMainLineType);
                            CopyShapeLine(currentFabricPieceViewModel, shapeSizeItem, pointLeft, currentShapeLineViewModel, isBehind, sameSegmentLines);
                            // Each mark of the source line is applied through SetRefShapeLine to
                            // the first mark of the current line. If the current line has no mark,
                            // nothing happens.
                            foreach (Key16 changedShapeMarkKey in pointLeft.TableItemShapeMarkCollection.Select(m => m.Key))
                            {
                                ITableItemRefShapeMark refShapeMark = currentShapeLineViewModel.TableItemShapeMarkCollection.Select(m => m.DataItem).FirstOrDefault();
                                if (refShapeMark != null)
                                {
                                    ShapeLogic.SetRefShapeLine(changedShapeMarks.Items.First(m => m.Key == changedShapeMarkKey).DataItem, refShapeMark, false);
                                }
                            }
                            ///Mirrored points get the same lines on the mirrored side
                            if (currentAddingPoint.HasMirroringDependency)
                            {
                                // The line of the mirrored counterpart is looked up on both sides:
                                // for the new point in the current shape, and for the source point
                                // in the changed shape.
                                ITableItemShapeLineViewModel mirroredShapeLine = shape.TableShapeLineViewModel.Items.First(l => l.TableItemGradingPointViewModel == owner.GradingPointBusiness.GetMirroredGradingPoint(currentAddingPoint));
                                ITableItemShapeLineViewModel changedShapeLineMirrored = changedShapeLines.Items.First(l => l.TableItemGradingPointViewModel == owner.GradingPointBusiness.GetMirroredGradingPoint(changedShapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.Items.First(g => g.Key == gradingPointKey)));
                                // The mirrored side is copied with the segment of the changed
                                // mirrored line's main line type.
                                if (mirroredShapeLine != null && changedShapeLineMirrored != null)
                                {
                                    var mirroredSegmentLines = changedShapeLines.Items.Where(l => l.IsMainLine && l.ShapeMainLineType == changedShapeLineMirrored.ShapeMainLineType);
                                    CopyShapeLine(currentFabricPieceViewModel, shapeSizeItem, changedShapeLineMirrored, mirroredShapeLine, isBehind, mirroredSegmentLines);
                                }
                            }
                        }
                    }
                }
            }

            ///Restore position dependencies of all linked points
            foreach (var pointKey in updatedPointsLeft.Union(updatedPointsRight))
            {
                // The Union removes duplicate keys. For each point, the Position dependencies that
                // have a target key are rebuilt between the current copies of both points.
                ITableItemGradingPointViewModel changedPoint = changedShapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.Items.First(g => g.Key == pointKey);
                if (changedPoint != null)
                {
                    foreach (var gradingPointPositionDependency in changedPoint.GradingPointDependenciesCollection.Where(d => d.Kind == GradingPointDependendyKind.Position))
                    {
                        if (gradingPointPositionDependency.KindPositionGradingPoint.HasValue)
                        {
                            // The point list is read fresh from the piece, so points inserted
                            // earlier in this method are included.
                            List<ITableItemGradingPointViewModel> currentGradingPoints = currentFabricPieceViewModel.GetGradingPoints().ToList();
                            ITableItemGradingPointViewModel currentPoint = currentGradingPoints.FirstOrDefault(g => g.Key == changedPoint.Key);
                            ITableItemGradingPointViewModel linkedPoint = currentGradingPoints.FirstOrDefault(g => g.Key == gradingPointPositionDependency.KindPositionGradingPoint.Value);
                            if (currentPoint != null && linkedPoint != null)
                            {
                                // OnBothAxis leads to both joins. The horizontal case passes true
                                // and the vertical case passes false as the third argument.
                                if (gradingPointPositionDependency.Orientation == GradingPointDependencyOrientation.OnBothAxis || gradingPointPositionDependency.Orientation == GradingPointDependencyOrientation.OnHorizontalAxis)
                                {
                                    owner.GradingPointBusiness.JoinGradingPoints(currentPoint, linkedPoint, true, false);
                                }
                                if (gradingPointPositionDependency.Orientation == GradingPointDependencyOrientation.OnBothAxis || gradingPointPositionDependency.Orientation == GradingPointDependencyOrientation.OnVerticalAxis)
                                {
                                    owner.GradingPointBusiness.JoinGradingPoints(currentPoint, linkedPoint, false, false);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates a measurement in the current model with the source Description and Key, giving
        /// every size the source's base-size length and copying the control id. Nothing is created
        /// when the description or key is already present.
        /// </summary>
        private void CopyMeasurement(IShapeDataViewModel currentShapeDataViewModel, ITableItemMeasurementViewModel changedMeasurementViewModel)
        {
            if (currentShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items.Any(m => m.Description == changedMeasurementViewModel.Description) ||
                currentShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items.Any(m => m.Key.Key == changedMeasurementViewModel.Key.Key))
                return;
            ITableItemMeasurementViewModel measurement = ((Lanvemex.Vision.Business.MeasurementBusiness)owner.MeasurementBusiness).CreateNewMeasurement(currentShapeDataViewModel, changedMeasurementViewModel.Description, changedMeasurementViewModel.Key);
            foreach (var sizeSpecificValue in measurement.SizeSpecificMeasurementOrFormulaCollection)
            {
                // Only the base size is taken. For example, a base length of 42 cm in the source
                // gives 42 cm for every size of the copy.
                sizeSpecificValue.LengthInCm = changedMeasurementViewModel.SizeSpecificMeasurementOrFormulaCollection.FirstOrDefault(v => v.ShapeSizeViewModel.IsBase).LengthInCm;
            }
            measurement.ShapeTypeControlId = changedMeasurementViewModel.ShapeTypeControlId;
        }

        /// <summary>
        /// Measurements are copied before formulas, so formulas that reference them pass
        /// CopyFormula's measurement check. Items with no size-specific data entry are skipped.
        /// Only the formulas created are returned.
        /// </summary>
        private List<ITableItemFormulaViewModel> CopyFormulasAndMeasurements(IShapeDataViewModel currentShapeDataViewModel, IShapeDataViewModel changedShapeDataViewModel)
        {
            List<ITableItemFormulaViewModel> copiedFormulas = new List<ITableItemFormulaViewModel>();
            // Missing means no current measurement has the same inner key value.
            foreach (var measurement in changedShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items.Where(m => currentShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items.All(c => c.Key.Key != m.Key.Key)))
            {
                if (measurement.SizeSpecificMeasurementOrFormulaDataCollection.FirstOrDefault() != null)
                {
                    CopyMeasurement(currentShapeDataViewModel, measurement);
                }
            }
            // Where is evaluated item by item, so a formula already copied as a dependency earlier
            // in this loop no longer counts as missing.
            foreach (var formula in changedShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items.Where(f => currentShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items.All(c => c.Key.Key != f.Key.Key)))
            {
                if (formula.SizeSpecificMeasurementOrFormulaDataCollection.FirstOrDefault() != null)
                {
                    copiedFormulas.AddRange(CopyFormula(currentShapeDataViewModel, formula));
                }
            }
            return copiedFormulas;
        }

        /// <summary>
        /// Handles each current fabric piece that also exists by key in the changed model. It finds
        /// the last left point of the variation in the changed shape of changedShapeSize, and the
        /// target of that point's Position dependency as the right end. It then removes the current
        /// variation points, inserts the changed points, adopts the vertical reference key, and
        /// adjusts neck line types on the pieces keyed 0 or 1.
        /// </summary>
        private void RelinkVariation(IShapeDataViewModel currentShapeDataViewModel, IShapeDataViewModel changedShapeDataViewModel, IList<Guid> controlIds, Guid variation, IShapeSizeItemViewModel changedShapeSize)
        {
            // The current shape comes only from the selected size; the other sizes are reached
            // through the per-size loops in LinkGradingPoints.
            IShapeSizeItemViewModel currentShapeSize = currentShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
            foreach (var currentFabricPieceViewModel in currentShapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items)
            {
                if (currentFabricPieceViewModel != null)
                {
                    if (changedShapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items.Any(f => f.Key == currentFabricPieceViewModel.Key))
                    {
                        ISingleShapeViewModel currentShape = currentShapeSize.SingleShapeCollection.First(s => s.FabricPieceKey.Key == currentFabricPieceViewModel.Key.Key);
                        List<ITableItemGradingPointViewModel> changedPointsLeft = changedShapeSize.SingleShapeCollection.First(s => s.FabricPieceKey.Key == currentFabricPieceViewModel.Key.Key).BaseShapeElementViewModel.TableItemShapeLineCollection.Where(l => l.LineLocationForMainLine == LineLocation.LeftHalf && l.TableItemGradingPointViewModel != null).Select(l => l.TableItemGradingPointViewModel).ToList();
                        // This is the last point with the variation id in collection order. When
                        // there is none, the whole piece is skipped.
                        ITableItemGradingPointViewModel changedLastLeft = changedPointsLeft.LastOrDefault(g => g.ShapeTypeControlId == variation);
                        if (changedLastLeft != null)
                        {
                            ITableItemGradingPointViewModel changedPoint = changedShapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.Items.First(g => g.Key == changedLastLeft.Key);
                            ITableItemGradingPointViewModel changedLastRight = null;
                            if (changedPoint.GradingPointDependenciesCollection.Any())
                            {
                                // The first Position dependency with a target point gives the
                                // right-side end. If there is none, changedLastRight stays null,
                                // and UnlinkVariationPoints then keeps no right point.
                                var dependency = changedPoint.GradingPointDependenciesCollection.FirstOrDefault(d => d.Kind == GradingPointDependendyKind.Position && d.KindPositionGradingPoint.HasValue);
                                if (dependency != null)
                                {
                                    changedLastRight = dependency.KindPositionGradingPointViewModel;
                                }
                            }
                            ITableItemGradingPointViewModel currentInsertPointLeft;
                            UnlinkVariationPoints(variation, currentShape, currentFabricPieceViewModel, changedLastLeft, changedLastRight, out currentInsertPointLeft);
                            LinkGradingPoints(currentShapeDataViewModel, changedShapeDataViewModel, controlIds, variation, changedShapeSize.SingleShapeCollection, currentFabricPieceViewModel, currentShape, currentInsertPointLeft);
                            ///Set binding for reference points of vert line to different unique reference points
                            Key16 vertRefPointKey = changedShapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items.First(f => f.Key == currentFabricPieceViewModel.Key).VerticalReferenceGradingPointKey;
                            // The vertical reference key is adopted only when the piece has a
                            // grading point with that inner key value.
                            if (currentFabricPieceViewModel.GetGradingPoints().Any(g => g.Key.Key == vertRefPointKey.Key))
                            {
                                currentFabricPieceViewModel.VerticalReferenceGradingPointKey = vertRefPointKey;
                            }
                            #region Changed vert referenced points for turtle neck
                            var turtleNeckId = Guid.Parse(GlobalIds.MainLineTypeTurtleNeck);
                            var neckId = Guid.Parse(GlobalIds.MainLineTypeNeck);
                            if (variation == neckId)
                            {
                                // When the changed configuration holds the turtle neck value, on
                                // pieces keyed 0 or 1 every non-main line with Undefined type and
                                // sub-index 0 becomes TurtleNeck, in every size.
                                if (changedShapeDataViewModel.GradingDataViewModel.GradingConfigurationViewModel.GradingConfiguration.ShapeTypeControlValues.Any(k => k.Value == turtleNeckId))
                                {
                                    if ((currentFabricPieceViewModel.Key.Key == 0) ||
                                        (currentFabricPieceViewModel.Key.Key == 1))
                                    {
                                        foreach (var shapeSizeItem in currentShapeDataViewModel.Items)
                                        {
                                            var shape = currentFabricPieceViewModel.GetSingleShapeViewModel(shapeSizeItem);
                                            if (shape != null)
                                            {
                                                foreach (var item in shape.TableShapeLineViewModel.Items.Where(l => l.ShapeMainLineType == ShapeMainLineType.Undefined && l.SubIndex == 0 && !l.IsMainLine))
                                                {
                                                    ShapeLogic.SetShapeMainLineType(item, ShapeMainLineType.TurtleNeck);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // The code below runs only for pieces keyed 0 or 1, and continue moves
                            // on to the next fabric piece.
                            if ((currentFabricPieceViewModel.Key.Key != 0) &&
                                (currentFabricPieceViewModel.Key.Key != 1))
                                continue;
                            if (variation == neckId)
                            {
                                // The check reads the current configuration, which still holds the
                                // old value for this variation because RelinkChanging only
                                // replaces it after RelinkVariation returns. TurtleNeck lines at
                                // sub-index 0 whose point carries another non-empty control id are
                                // reset to Undefined.
                                if (currentShapeDataViewModel.GradingDataViewModel.GradingConfigurationViewModel.GradingConfiguration.ShapeTypeControlValues.Any(k => k.Value == turtleNeckId))
                                {
                                    foreach (var shapeSizeItem in currentShapeDataViewModel.Items)
                                    {
                                        var shape = currentFabricPieceViewModel.GetSingleShapeViewModel(shapeSizeItem);
                                        if (shape != null)
                                        {
                                            foreach (var item in shape.TableShapeLineViewModel.Items.Where(l => l.TableItemGradingPointViewModel != null &&
                                                                                                        l.ShapeMainLineType == ShapeMainLineType.TurtleNeck &&
                                                                                                        l.TableItemGradingPointViewModel.ShapeTypeControlId != neckId &&
                                                                                                        l.TableItemGradingPointViewModel.ShapeTypeControlId != Guid.Empty &&
                                                                                                        l.SubIndex == 0))
                                            {
                                                ShapeLogic.SetShapeMainLineType(item, ShapeMainLineType.Undefined);
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes, one at a time, the concrete dimensionings of every dimensioning whose control
        /// id equals variation. Both collections are snapshotted, so removals do not change what is
        /// being enumerated.
        /// </summary>
        private void ClearVariationData(IShapeDataViewModel currentShapeDataViewModel, Guid variation)
        {
            foreach (var dimensioning in currentShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items.ToList())
            {
                if (dimensioning.DataItem.ShapeTypeControlId == variation)
                {
                    foreach (var concreteDimensioning in dimensioning.ConcreteDimensioningCollection.ToList())
                    {
                        owner.MeasurementBusiness.RemoveConcreteDimensionings(new[] { concreteDimensioning });
                    }
                }
            }
        }

        /// <summary>
        /// Removes every fabric piece of the current model with this control id. The list is fixed
        /// before removal shrinks the table.
        /// </summary>
        private void DeleteFabricPieceGradingPoints(IShapeDataViewModel currentShapeDataViewModel, Guid variation)
        {
            foreach (var changedFabricPiece in currentShapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items.Where(f => f.ShapeTypeControlId == variation).ToList())
            {
                owner.FabricPieceBusiness.RemoveFabricPiece(changedFabricPiece);
            }
        }

        /// <summary>
        /// In the current shape, removes the left-half points from the first to the last point of
        /// the variation in SortIndex order, and then does the same on the right half. Points of
        /// other control ids that lie between those bounds are removed too. If the last point's key
        /// equals the changed side's last point, that point is kept, its Distance dependencies are
        /// re-added, and on the left it becomes the out anchor.
        /// </summary>
        private void UnlinkVariationPoints(Guid variation,
                                            ISingleShapeViewModel currentShape,
                                            ITableItemFabricPieceViewModel currentFabricPieceViewModel,
                                            ITableItemGradingPointViewModel changedLastLeft,
                                            ITableItemGradingPointViewModel changedLastRight,
                                            out ITableItemGradingPointViewModel currentInsertPointLeft)
        {
            // Sorted by SortIndex, so "first" and "last" follow the outline order rather than the
            // collection order.
            List<ITableItemGradingPointViewModel> currentPointsLeft = currentShape.BaseShapeElementViewModel.TableItemShapeLineCollection.Where(l => l.LineLocationForMainLine == LineLocation.LeftHalf && l.TableItemGradingPointViewModel != null).OrderBy(l => l.SortIndex).Select(l => l.TableItemGradingPointViewModel).ToList();
            ITableItemGradingPointViewModel currentFirstPointLeft = currentPointsLeft.FirstOrDefault(g => g.ShapeTypeControlId == variation);
            ITableItemGradingPointViewModel currentLastPointLeft = currentFirstPointLeft != null ? currentPointsLeft.Last(g => g.ShapeTypeControlId == variation) : null;
            // Example: if the current last variation point has inner key 7 and changedLastLeft
            // also has key 7, that point is the anchor; with any other key the anchor is null.
            currentInsertPointLeft = (currentLastPointLeft != null && currentLastPointLeft.Key.Key == changedLastLeft.Key.Key) ? currentLastPointLeft : null;

            if (currentFirstPointLeft != null)
            {
                bool isBehind = false;
                // isBehind switches on at the first variation point, and every point from there to
                // the last one is removed.
                foreach (var currentPointLeft in currentPointsLeft)
                {
                    if (currentPointLeft == currentFirstPointLeft)
                    {
                        isBehind = true;
                    }
                    if (isBehind)
                    {
                        // The kept point has each of its Distance dependencies passed to
                        // AddDependency again, and the left scan ends here.
                        if ((currentPointLeft == currentLastPointLeft) && (currentLastPointLeft.Key.Key == changedLastLeft.Key.Key))
                        {
                            foreach (var dependency in currentPointLeft.GradingPointDependenciesCollection.Where(d => d.Kind == GradingPointDependendyKind.Distance).ToList())
                            {
                                currentPointLeft.AddDependency(dependency.GradingPointDependencyData);
                            }
                            break;
                        }
                        owner.GradingPointBusiness.Remove(currentPointLeft, false);
                        if (currentPointLeft == currentLastPointLeft)
                            break;
                    }
                }

                owner.IgnoreMode = Ignore.None;
                foreach (var shape in currentFabricPieceViewModel.GetSingleShapeViewModels())
                {
                    owner.SingleShapeBusiness.UpdateShapeLine(shape, true, false, false, null);
                }
            }

            // The right half is handled in the same way, but with changedLastRight as the point
            // that may be kept.
            List<ITableItemGradingPointViewModel> currentPointsRight = currentShape.BaseShapeElementViewModel.TableItemShapeLineCollection.Where(l => l.LineLocationForMainLine == LineLocation.RightHalf && l.TableItemGradingPointViewModel != null).OrderBy(l => l.SortIndex).Select(l => l.TableItemGradingPointViewModel).ToList();
            ITableItemGradingPointViewModel currentFirstPointRight = currentPointsRight.FirstOrDefault(g => g.ShapeTypeControlId == variation);
            ITableItemGradingPointViewModel currentLastPointRight = currentFirstPointRight != null ? currentPointsRight.Last(g => g.ShapeTypeControlId == variation) : null;
            if (currentFirstPointRight != null)
            {
                bool isBehind = false;
                foreach (var currentPointRight in currentPointsRight)
                {
                    if (currentPointRight == currentFirstPointRight)
                    {
                        isBehind = true;
                    }
                    if (isBehind)
                    {
                        // With changedLastRight null, no right point is kept and the whole span is
                        // removed.
                        if ((currentPointRight == currentLastPointRight) && changedLastRight != null && (currentLastPointRight.Key.Key == changedLastRight.Key.Key))
                        {
                            foreach (var dependency in currentPointRight.GradingPointDependenciesCollection.Where(d => d.Kind == GradingPointDependendyKind.Distance).ToList())
                            {
                                currentPointRight.AddDependency(dependency.GradingPointDependencyData);
                            }
                            // return ends the method, because the right half is the last step.
                            return;
                        }
                        owner.GradingPointBusiness.Remove(currentPointRight, false);
                        if (currentPointRight == currentLastPointRight)
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Copies reference data, X/Y references and formulas from the changed line to the current
        /// line. When isBehind is set, the current line is positioned relative to the line before
        /// it with the same location and its marks are cleared. Then each line of changedShapeLines
        /// becomes a sub-line inserted after the current line in ShapeLineKeys; missing ones are
        /// created, and each is bound to its source data.
        /// </summary>
        private void CopyShapeLine(ITableItemFabricPieceViewModel fabricPiece,
                                    IShapeSizeItemViewModel shapeSizeItem,
                                    ITableItemShapeLineViewModel changedShapeLine,
                                    ITableItemShapeLineViewModel currentShapeLineViewModel,
                                    bool isBehind,
                                    IEnumerable<ITableItemShapeLineViewModel> changedShapeLines)
        {
            ShapeLogic.CopyRefShapeLine(changedShapeLine.DataItem, currentShapeLineViewModel.DataItem);
            currentShapeLineViewModel.XReference = changedShapeLine.XReference;
            currentShapeLineViewModel.YReference = changedShapeLine.YReference;
            ShapeLogic.CopyFormulas(changedShapeLine.Formulas, currentShapeLineViewModel.Formulas);
            if (isBehind)
            {
                // Lines with grading points on the same half, sorted by SortIndex, are then walked
                // backwards.
                var orderedShapeLines = fabricPiece.GetSingleShapeViewModel(shapeSizeItem).BaseShapeElementViewModel.TableItemShapeLineCollection.Where(l => l.TableItemGradingPointViewModel != null && l.LineLocationForMainLine == currentShapeLineViewModel.LineLocationForMainLine).OrderBy(l => l.SortIndex);
                bool isFound = false;
                // Walking backwards, the item after the current line is its predecessor in
                // SortIndex order. For example, a predecessor at (10, 20) with line sizes (2, -3)
                // places the current line at (12, 17). When the current line comes first, its
                // position is left unchanged.
                foreach (var shapeLine in orderedShapeLines.Reverse())
                {
                    if (isFound)
                    {
                        currentShapeLineViewModel.AbsolutePositionXInCm = shapeLine.AbsolutePositionInCm.X + changedShapeLine.LineSizeXInCm;
                        currentShapeLineViewModel.AbsolutePositionYInCm = shapeLine.AbsolutePositionInCm.Y + changedShapeLine.LineSizeYInCm;
                        owner.SingleShapeBusiness.UpdateShapeLineGeometry(currentShapeLineViewModel, false);
                        break;
                    }
                    if (shapeLine.Key.Key == currentShapeLineViewModel.Key.Key)
                    {
                        isFound = true;
                    }
                }
                // Marks are removed only from lines that were newly placed.
                foreach (var shapeMark in currentShapeLineViewModel.TableItemShapeMarkCollection.ToList())
                {
                    currentShapeLineViewModel.RemoveTableItemShapeMark(shapeMark);
                }
            }

            Key16 previousKey = currentShapeLineViewModel.Key;
            ISingleShapeViewModel shape = fabricPiece.GetSingleShapeViewModel(shapeSizeItem);
            IShapeElementViewModel shapeElement = shape.BaseShapeElementViewModel;
            foreach (var shapeLine in changedShapeLines)
            {
                // The subkey is built from the source line key, the current main line type and the
                // source sub-index.
                Key16 subkey = ShapeLogic.GetSubkey(shapeLine.Key, currentShapeLineViewModel.ShapeMainLineType, shapeLine.SubIndex);
                // An existing subkey line is reused. A missing one is created and spliced in right
                // after previousKey. Example: keys [a, L, b] with previousKey L and new s1 give
                // [a, L, s1, b], and then s2 gives [a, L, s1, s2, b]. If previousKey is not found,
                // IndexOf gives -1 and the key goes to the front.
                if (!shape.TableShapeLineViewModel.Items.Any(l => l.Key == subkey))
                {
                    ITableItemRefShapeLine refShapeLine = shape.TableShapeLineViewModel.CreateItem();
                    refShapeLine.Key = subkey;
                    shape.TableShapeLineViewModel.AddItem(refShapeLine);
                    shapeElement.ShapeLineKeys = shapeElement.ShapeLineKeys.Take(Array.IndexOf(shapeElement.ShapeLineKeys, previousKey) + 1).Concat(new[] { subkey }).Concat(shapeElement.ShapeLineKeys.Skip(Array.IndexOf(shapeElement.ShapeLineKeys, previousKey) + 1)).ToArray();
                }
                ITableItemShapeLineViewModel insertedShapeLine = shape.TableShapeLineViewModel.Items.First(l => l.Key == subkey);
                ShapeLogic.SetRefShapeLine(shapeLine.DataItem, insertedShapeLine.DataItem, false);
                // Each inserted sub-line becomes the anchor for the next, which keeps the segment
                // in its source order.
                previousKey = subkey;
            }
        }

        /// <summary>
        /// Updates formulas and measurements that exist in both models by key. For formulas,
        /// Guid.Empty selects all of them, and any other variation selects those with that control
        /// id. For measurements, only the control id must equal variation, so Guid.Empty matches
        /// only measurements whose id is empty.
        /// </summary>
        private void UpdateFormulasAndMeasurements(IShapeDataViewModel currentShapeDataViewModel, IShapeDataViewModel changedShapeDataViewModel, Guid variation)
        {
            foreach (var changedFormulaViewModel in changedShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items.Where(f => currentShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items.Any(c => c.Key == f.Key)))
            {
                if (changedFormulaViewModel.ShapeTypeControlId == variation || variation == Guid.Empty)
                {
                    ITableItemFormulaViewModel currentFormula = currentShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items.First(f => f.Key == changedFormulaViewModel.Key);
                    // The user-format expression text goes through SetFormulaExpression, whereas
                    // CopyFormula assigns FormulaExpression directly.
                    string content = changedFormulaViewModel.UserFormatFormulaExpression;
                    owner.MeasurementBusiness.SetFormulaExpression(currentFormula, content);
                }
            }
            foreach (var changedMeasurementViewModel in changedShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items.Where(m => currentShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items.Any(c => c.Key == m.Key)))
            {
                if (changedMeasurementViewModel.ShapeTypeControlId == variation)
                {
                    ITableItemMeasurementViewModel currentMeasurement = currentShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items.First(m => m.Key == changedMeasurementViewModel.Key);
                    // A measurement with no base-size entry is left as it is; otherwise every size
                    // of the current measurement is set to the base-size length.
                    if (changedMeasurementViewModel.SizeSpecificMeasurementOrFormulaCollection.FirstOrDefault(v => v.ShapeSizeViewModel.IsBase) != null)
                    {
                        foreach (var shapeSizeItem in currentShapeDataViewModel.Items)
                        {
                            owner.MeasurementBusiness.SetLengthInCm(currentMeasurement, shapeSizeItem, changedMeasurementViewModel.SizeSpecificMeasurementOrFormulaCollection.FirstOrDefault(v => v.ShapeSizeViewModel.IsBase).LengthInCm);
                        }
                    }
                }
            }
        }
    }
}
