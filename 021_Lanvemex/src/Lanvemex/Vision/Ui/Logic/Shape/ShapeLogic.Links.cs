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
    /// Helper of ShapeLogic that takes over the linked data of a changed shape data into the
    /// current one. All table, shape and grading point changes go through the owner, so the owner's
    /// Ignore state decides how those changes are handled while this class works.
    /// </summary>
    internal sealed class ShapeLinkLogic
    {
        private readonly ShapeLogic owner;

        public ShapeLinkLogic(ShapeLogic owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Full takeover: replaces all fabric piece links, drops every fabric piece that belongs to
        /// a variation, copies and updates formulas and measurements, creates missing fabric pieces
        /// and dimensionings, then refreshes every shape. Does nothing if the changed data has no
        /// shape size or the current data has no current shape size.
        /// </summary>
        internal void LinkChanging(IShapeDataViewModel currentShapeDataViewModel, IShapeDataViewModel changedShapeDataViewModel)
        {
            IShapeSizeItemViewModel firstShapeSize = changedShapeDataViewModel.ShapeSizeItems.FirstOrDefault();
            if (firstShapeSize == null || currentShapeDataViewModel.PatternData.CurrentShapeSize == null)
                return;
            // Stays Ignore.All for the whole bulk rebuild and is reset to None only before the
            // shape updates at the end, so those updates run in normal mode.
            owner.Ignore = Ignore.All;
            ///Take over the links of the changed shape data
            currentShapeDataViewModel.PatternData.LinkTable.ReferencedShapeDataId = changedShapeDataViewModel.PatternData.LinkTable.ShapeDataId;
            // Iterates a copy so the removals below do not change the sequence being enumerated.
            // After this loop the current data keeps no link of its own.
            foreach (var fabricPiece in currentShapeDataViewModel.PatternData.LinkTable.FabricPieceLinks.ToList())
            {
                currentShapeDataViewModel.PatternData.LinkTable.FabricPieceIdDictionary.Remove(fabricPiece.Key);
            }
            // The indexer adds or overwrites, so a key that occurs more than once in the changed
            // links ends up with its last value.
            foreach (var fabricPiece in changedShapeDataViewModel.PatternData.LinkTable.FabricPieceLinks)
            {
                currentShapeDataViewModel.PatternData.LinkTable.FabricPieceIdDictionary[fabricPiece.Key] = fabricPiece.Value;
            }
            ///Delete all fabric pieces of variations
            foreach (var variation in currentShapeDataViewModel.PatternData.FabricPieceTable.Items.Where(f => f.VariationReference != Guid.Empty).Select(f => f.VariationReference).Distinct().ToList())
            {
                DeleteFabricPieceGradingPoints(currentShapeDataViewModel, variation);
            }
            // Copying runs before the update so that items new to the current data exist. The
            // update then only touches items that both sides share by key.
            CopyFormulasAndMeasurements(currentShapeDataViewModel, changedShapeDataViewModel);
            // Guid.Empty updates the content of every shared formula, but only those shared
            // measurements whose own VariationReference is Guid.Empty.
            UpdateFormulasAndMeasurements(currentShapeDataViewModel, changedShapeDataViewModel, Guid.Empty);
            // Pieces are created after formulas and measurements exist, and only added to the
            // owner once the whole list is built.
            foreach (var tableItemFabricPiece in CreateMissingFabricPieces(currentShapeDataViewModel, changedShapeDataViewModel, firstShapeSize).ToList())
            {
                owner.AddFabricPiece(tableItemFabricPiece);
            }
            // A null filter links the dimensionings of every fabric piece that exists in the
            // current data.
            LinkDimensionings(currentShapeDataViewModel, changedShapeDataViewModel, null);
            owner.Ignore = Ignore.None;
            // Refreshes every shape of every size, including those of the newly added pieces.
            foreach (var shape in currentShapeDataViewModel.PatternData.FabricPieceTable.Items.SelectMany(f => f.Shapes))
            {
                owner.ShapeLineLogic.UpdateShape(shape, true, false, false, null);
            }
        }

        /// <summary>
        /// Partial takeover for the variations in changedLinks. Only keys that the changed data
        /// also links as fabric pieces are processed, and each of those gets the new link value
        /// from changedLinks. controlIds gives the order of the variations and is used to find
        /// where new grading points are inserted.
        /// </summary>
        internal void RelinkChanging(IShapeDataViewModel currentShapeDataViewModel, IShapeDataViewModel changedShapeDataViewModel, Dictionary<Guid, Guid> changedLinks, IList<Guid> controlIds)
        {
            IShapeSizeItemViewModel firstShapeSize = changedShapeDataViewModel.ShapeSizeItems.FirstOrDefault();
            if (firstShapeSize == null || currentShapeDataViewModel.PatternData.CurrentShapeSize == null)
                return;
            owner.Ignore = Ignore.All;
            // Formulas new to the current data are calculated for each of their sizes and then all
            // formulas are recalculated, so the copied ones have values before points and
            // dimensionings refer to them.
            List<ITableItemFormulaViewModel> copiedFormulas = CopyFormulasAndMeasurements(currentShapeDataViewModel, changedShapeDataViewModel);
            foreach (var formula in copiedFormulas)
            {
                foreach (var sizeSpecificValue in formula.SizeSpecificValues)
                {
                    owner.TableLogic.CalculateFormula(formula, sizeSpecificValue.ShapeSize);
                }
            }
            // The full recalculation is skipped when nothing was copied.
            if (copiedFormulas.Any())
            {
                owner.TableLogic.RecalculateFormulas(currentShapeDataViewModel);
            }
            // Runs the copy again. Items already present are skipped by key, so only items still
            // missing are attempted, for example measurements that now exist for formulas skipped
            // in the first pass.
            CopyFormulasAndMeasurements(currentShapeDataViewModel, changedShapeDataViewModel);
            // Each variation is first cleared (its pieces and dimensionings), then its formulas
            // and measurements are updated, and then its points are relinked. The link entry is
            // replaced last.
            foreach (var variation in changedLinks.Keys.Where(v => changedShapeDataViewModel.PatternData.LinkTable.FabricPieceLinks.Any(l => l.Key == v)))
            {
                DeleteFabricPieceGradingPoints(currentShapeDataViewModel, variation);
                ClearVariationData(currentShapeDataViewModel, variation);
                UpdateFormulasAndMeasurements(currentShapeDataViewModel, changedShapeDataViewModel, variation);
                RelinkVariation(currentShapeDataViewModel, changedShapeDataViewModel, controlIds, variation, firstShapeSize);
                currentShapeDataViewModel.PatternData.LinkTable.FabricPieceIdDictionary.Remove(variation);
                currentShapeDataViewModel.PatternData.LinkTable.FabricPieceIdDictionary[variation] = changedLinks[variation];
            }
            // UnlinkVariationPoints resets Ignore to None while updating shapes, so Ignore.All has
            // to be set again before the next bulk changes.
            owner.Ignore = Ignore.All;
            // Snapshot taken before the pieces are created, so this list holds only pieces that
            // already existed.
            List<ITableItemFabricPieceViewModel> existingFabricPieces = currentShapeDataViewModel.PatternData.FabricPieceTable.Items.ToList();
            List<ITableItemFabricPieceViewModel> createdFabricPieces = CreateMissingFabricPieces(currentShapeDataViewModel, changedShapeDataViewModel, firstShapeSize);
            foreach (var tableItemFabricPiece in createdFabricPieces)
            {
                owner.AddFabricPiece(tableItemFabricPiece);
            }
            // Dimensionings of the created pieces are linked before any shape update. Those of the
            // existing pieces follow only after their shapes were refreshed with the relinked
            // points.
            LinkDimensionings(currentShapeDataViewModel, changedShapeDataViewModel, createdFabricPieces);
            owner.Ignore = Ignore.None;
            IShapeSizeItemViewModel currentShapeSize = currentShapeDataViewModel.PatternData.CurrentShapeSize;
            // Created pieces are skipped here; all shapes are refreshed at the end anyway.
            foreach (var fabricPiece in currentShapeDataViewModel.PatternData.FabricPieceTable.Items)
            {
                if (!createdFabricPieces.Contains(fabricPiece))
                {
                    owner.ShapeLineLogic.UpdateShape(fabricPiece.GetShape(currentShapeSize), true, false, false, null);
                }
            }
            LinkDimensionings(currentShapeDataViewModel, changedShapeDataViewModel, existingFabricPieces);
            owner.Ignore = Ignore.None;
            foreach (var shape in currentShapeDataViewModel.PatternData.FabricPieceTable.Items.SelectMany(f => f.Shapes))
            {
                owner.ShapeLineLogic.UpdateShape(shape, true, false, false, null);
            }
        }

        /// <summary>
        /// Copies each dimensioning of the changed data onto the fabric piece with the same key.
        /// With a non-null list, only pieces in that list are handled, and a dimensioning whose
        /// piece is missing in the current data is skipped. A concrete dimensioning is skipped when
        /// either end point, or its formula or measurement, is missing in the current data.
        /// </summary>
        private void LinkDimensionings(IShapeDataViewModel currentShapeDataViewModel, IShapeDataViewModel changedShapeDataViewModel, List<ITableItemFabricPieceViewModel> linkedFabricPieces = null)
        {
            foreach (var changedDimensioningViewModel in changedShapeDataViewModel.PatternData.DimensioningTable.Items)
            {
                ITableItemFabricPieceViewModel complementFabricPiece = currentShapeDataViewModel.PatternData.FabricPieceTable.Items.FirstOrDefault(f => f.Key == changedDimensioningViewModel.FabricPieceKey);
                if (linkedFabricPieces != null)
                {
                    if (!linkedFabricPieces.Contains(complementFabricPiece))
                        continue;
                }
                if (complementFabricPiece != null)
                {
                    var points = complementFabricPiece.GradingPoints.ToList();
                    bool isHorizontal = changedDimensioningViewModel.IsHorizontal;
                    ITableItemDimensioningViewModel createdDimensioning = null;
                    foreach (var concreteDimensioning in changedDimensioningViewModel.Dimensionings.ToList())
                    {
                        Key16 startPointKey = concreteDimensioning.StartPointKey;
                        Key16 endPointKey = concreteDimensioning.EndPointKey;
                        if (points.All(p => p.Key.Key != startPointKey.Key))
                            continue;
                        if (points.All(p => p.Key.Key != endPointKey.Key))
                            continue;
                        ITableItemGradingPointViewModel startPoint = points.First(p => p.Key == startPointKey);
                        ITableItemGradingPointViewModel endPoint = points.First(p => p.Key == endPointKey);
                        if (startPoint == null || endPoint == null)
                            continue;
                        ITableItemRefMeasurementOrFormulaBaseViewModel measurementOrFormula = null;
                        // When both keys are set, the measurement wins because it is assigned
                        // last. A key that is set but not found skips this concrete dimensioning.
                        if (changedDimensioningViewModel.FormulaKey.HasValue)
                        {
                            ITableItemFormulaViewModel formula = currentShapeDataViewModel.PatternData.FormulaTable.Items.FirstOrDefault(f => f.Key == changedDimensioningViewModel.FormulaKey.Value);
                            if (formula == null)
                                continue;
                            measurementOrFormula = formula;
                        }
                        if (changedDimensioningViewModel.MeasurementKey.HasValue)
                        {
                            ITableItemMeasurementViewModel measurement = currentShapeDataViewModel.PatternData.MeasurementTable.Items.FirstOrDefault(m => m.Key == changedDimensioningViewModel.MeasurementKey.Value);
                            if (measurement == null)
                                continue;
                            measurementOrFormula = measurement;
                        }
                        // Created only when the end point is one the grading point logic accepts
                        // for this start point and direction.
                        if (owner.GradingPointsLogic.GetDimensioningEndPoints(startPoint, isHorizontal).Contains(endPoint))
                        {
                            NewDimensioningParameter parameter = new NewDimensioningParameter
                            {
                                Reference = measurementOrFormula,
                                StartPoint = startPoint,
                                EndPoint = endPoint,
                                IsHorizontal = isHorizontal,
                                ViewType = concreteDimensioning.ViewType,
                                Offset = concreteDimensioning.Offset
                            };
                            createdDimensioning = owner.TableLogic.CreateDimensioning(parameter);
                        }
                    }
                    // Only the dimensioning created last gets the variation and the values. The
                    // value of the first size of the changed dimensioning goes to every size; for
                    // example, a changed first value of 12.5 sets 12.5 on all sizes of the created
                    // one.
                    if (createdDimensioning != null)
                    {
                        createdDimensioning.GetModel().VariationReference = changedDimensioningViewModel.GetModel().VariationReference;
                        double value = changedDimensioningViewModel.SizeSpecificDimensionings.First().Value;
                        foreach (var sizeDimensioning in createdDimensioning.SizeSpecificDimensionings)
                        {
                            owner.TableLogic.SetDimensioningValue(createdDimensioning, sizeDimensioning.ShapeSize, value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates every fabric piece of the changed data whose key is missing in the current data.
        /// The shape of the given size serves as the template. Pieces the logic cannot create
        /// (null) are left out, and nothing is added to the owner here.
        /// </summary>
        private List<ITableItemFabricPieceViewModel> CreateMissingFabricPieces(IShapeDataViewModel currentShapeDataViewModel, IShapeDataViewModel changedShapeDataViewModel, IShapeSizeItemViewModel shapeSizeItem)
        {
            List<ITableItemFabricPieceViewModel> createdFabricPieces = new List<ITableItemFabricPieceViewModel>();
            foreach (var changedFabricPieceViewModel in changedShapeDataViewModel.PatternData.FabricPieceTable.Items)
            {
                if (!currentShapeDataViewModel.PatternData.FabricPieceTable.Items.Any(f => f.Key == changedFabricPieceViewModel.Key))
                {
                    ISingleShape changedShape = changedFabricPieceViewModel.GetShape(shapeSizeItem).GetModel();
                    ITableItemFabricPieceViewModel fabricPiece = owner.FabricPieceLogic.CreateFabricPiece(currentShapeDataViewModel, changedFabricPieceViewModel, changedShape);
                    if (fabricPiece != null)
                    {
                        createdFabricPieces.Add(fabricPiece);
                    }
                }
            }
            return createdFabricPieces;
        }

        /// <summary>
        /// Copies one formula together with the formulas it references. The formula is skipped when
        /// its name or key already exists, or when a referenced measurement is missing in the
        /// current data or a referenced formula is missing in both data sets. Referenced formulas
        /// are copied first, so the list holds them before the formulas that use them. It can hold
        /// copied referenced formulas even when the formula itself was skipped later.
        /// </summary>
        private List<ITableItemFormulaViewModel> CopyFormula(IShapeDataViewModel currentShapeDataViewModel, ITableItemFormulaViewModel changedFormulaViewModel)
        {
            List<ITableItemFormulaViewModel> copiedFormulas = new List<ITableItemFormulaViewModel>();
            if (currentShapeDataViewModel.PatternData.FormulaTable.Items.Any(f => f.Name == changedFormulaViewModel.Name) ||
                currentShapeDataViewModel.PatternData.FormulaTable.Items.Any(f => f.Key == changedFormulaViewModel.Key))
                return copiedFormulas;
            ///Referenced measurements must exist, referenced formulas are copied first
            foreach (UsedMeasurementOrFormulaReference usedMeasurementOrFormulaReference in changedFormulaViewModel.UsedReferences)
            {
                if (usedMeasurementOrFormulaReference.IsMeasurement)
                {
                    if (!currentShapeDataViewModel.PatternData.MeasurementTable.Items.Any(m => m.Key == usedMeasurementOrFormulaReference.Key))
                        return copiedFormulas;
                }
                else if (!currentShapeDataViewModel.PatternData.FormulaTable.Items.Any(f => f.Key == usedMeasurementOrFormulaReference.Key))
                {
                    ITableItemFormulaViewModel referencedFormula = changedFormulaViewModel.ShapeDataViewModel.PatternData.FormulaTable.Items.FirstOrDefault(f => f.Key == usedMeasurementOrFormulaReference.Key);
                    if (referencedFormula != null)
                        copiedFormulas.AddRange(CopyFormula(currentShapeDataViewModel, referencedFormula));
                    else
                        return copiedFormulas;
                }
            }
            ITableItemFormulaViewModel formula = owner.TableLogic.CreateFormula(currentShapeDataViewModel, changedFormulaViewModel.Name, changedFormulaViewModel.Key);
            formula.Content = changedFormulaViewModel.Content;
            formula.VariationReference = changedFormulaViewModel.VariationReference;
            copiedFormulas.Add(formula);
            return copiedFormulas;
        }

        /// <summary>
        /// Inserts the grading points of the changed shape that are not controlled by this
        /// variation into the current shape behind an insert line, copies their lines, marks and
        /// mirrored lines for every size, and restores their position dependencies. Returns without
        /// change when the changed data has no shape for this piece or no such left point exists.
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
            ISingleShapeViewModel changedShape = changedShapes.FirstOrDefault(s => s.FabricPieceKey.Key == currentFabricPieceViewModel.Key.Key);
            if (changedShape == null)
                return;
            foreach (var shapeLine in changedShape.Element.ShapeLines)
            {
                if (shapeLine.GradingPoint != null)
                {
                    var gradingPoint = shapeLine.GradingPoint;
                    if (gradingPoint.ControlIdReference != variation)
                    {
                        if (shapeLine.Side == ShapeLineSide.Left)
                            updatedPointsLeft.Add(gradingPoint.Key);
                        if (shapeLine.Side == ShapeLineSide.Right)
                            updatedPointsRight.Add(gradingPoint.Key);
                    }
                }
            }
            if (!updatedPointsLeft.Any())
                return;
            ITableShapeLineViewModel changedShapeLines = changedShape.ShapeLineTable;
            ITableShapeMarkViewModel changedShapeMarks = changedShape.ShapeMarkTable;
            List<ITableItemGradingPointViewModel> currentPointListLeft = currentShape.Element.ShapeLines.Where(l => l.Side == ShapeLineSide.Left && l.GradingPoint != null).Select(l => l.GradingPoint).ToList();

            ///Find the line behind which the points are inserted
            ITableItemShapeLineViewModel insertLineLeft = null;
            // Insert line choice: the given insert point if there is one. Otherwise, the first
            // left point of this piece whose control id comes later than the variation in
            // controlIds, searched in controlIds order. Otherwise, the last left point of the
            // current shape.
            if (currentInsertPointLeft != null)
            {
                insertLineLeft = currentShape.Element.ShapeLines.First(l => l.GradingPoint == currentInsertPointLeft);
            }
            else
            {
                int variationIndex = controlIds.IndexOf(variation);
                foreach (var controlIdChanged in controlIds)
                {
                    if (controlIds.IndexOf(controlIdChanged) > variationIndex)
                    {
                        if (!currentShapeDataViewModel.PatternData.GradingPointTable.Items.All(g => g.ControlIdReference != controlIdChanged))
                        {
                            foreach (var currentPointLeft in currentPointListLeft)
                            {
                                if (!currentFabricPieceViewModel.GradingPoints.All(g => g != currentPointLeft))
                                {
                                    if (currentShapeDataViewModel.PatternData.GradingPointTable.Items.First(g => g == currentPointLeft).ControlIdReference == controlIdChanged)
                                    {
                                        insertLineLeft = currentShape.Element.ShapeLines.First(l => l.GradingPoint == currentPointLeft);
                                        break;
                                    }
                                }
                            }
                            if (insertLineLeft != null)
                                break;
                        }
                    }
                }
            }
            if (insertLineLeft == null)
            {
                insertLineLeft = currentShape.Element.ShapeLines.First(l => l.GradingPoint == currentPointListLeft.Last());
            }
            if (insertLineLeft == null)
                return;

            foreach (var gradingPointKey in updatedPointsLeft)
            {
                ITableItemShapeLineViewModel pointLeft = changedShapeLines.Items.First(l => l.PointKey.Key == gradingPointKey.Key);
                // Left side distances are scaled by 2.5 for the insert position; for example,
                // DistanceY 4 gives 10. Right side distances are used unchanged.
                double insertY = pointLeft.Side == ShapeLineSide.Left ? pointLeft.DistanceY * 2.5 : pointLeft.DistanceY;
                ITableItemGradingPointViewModel currentAddingPoint = null;
                bool isBehind = true;
                // A point that already exists in the piece is reused and keeps its position
                // (isBehind false). New points are placed relative to the point in front of them.
                if (currentFabricPieceViewModel.GradingPoints.Any(g => g.Key.Key == gradingPointKey.Key))
                {
                    currentAddingPoint = currentFabricPieceViewModel.GradingPoints.First(g => g.Key == gradingPointKey);
                    isBehind = false;
                }
                else if (changedShapeDataViewModel.PatternData.GradingPointTable.Items.First(g => g.Key == gradingPointKey).IsMirrored)
                {
                    ITableItemGradingPointViewModel insertPoint = currentFabricPieceViewModel.GradingPoints.First(g => g.Key == insertLineLeft.PointKey);
                    if (owner.GradingPointsLogic.IsLinkedPoint(insertPoint, true))
                    {
                        currentAddingPoint = owner.ShapeLineLogic.CreateGradingPoint(insertLineLeft, insertY, pointLeft.DistanceX, true, variation, gradingPointKey, default(Key16));
                    }
                    else if (owner.GradingPointsLogic.IsLinkedPoint(insertPoint, false))
                    {
                        currentAddingPoint = owner.ShapeLineLogic.CreateGradingPoint(insertLineLeft, insertY, pointLeft.DistanceX, false, variation, gradingPointKey, default(Key16));
                    }
                }
                else
                {
                    ITableItemGradingPointViewModel insertPoint = currentFabricPieceViewModel.GradingPoints.First(g => g.Key == insertLineLeft.PointKey);
                    if (owner.GradingPointsLogic.IsLinkedPoint(insertPoint, false))
                    {
                        currentAddingPoint = owner.ShapeLineLogic.CreateGradingPoint(insertLineLeft, insertY, pointLeft.DistanceX, false, variation, gradingPointKey, default(Key16));
                    }
                }
                // Lines are copied for every size of the current data; sizes without a shape for
                // this piece are skipped.
                if (currentAddingPoint != null)
                {
                    foreach (var shapeSizeItem in currentShapeDataViewModel.ShapeSizeItems)
                    {
                        ISingleShapeViewModel shape = currentFabricPieceViewModel.GetShape(shapeSizeItem);
                        ITableItemShapeLineViewModel currentShapeLineViewModel = shape == null ? null : shape.ShapeLineTable.Items.First(l => l.PointKey.Key == currentAddingPoint.Key.Key);
                        if (currentShapeLineViewModel != null)
                        {
                            // Takes the changed main lines of the same segment type, so the sub
                            // lines of the segment are rebuilt behind the point.
                            var sameSegmentLines = changedShapeLines.Items.Where(l => l.IsMainLine && l.SegmentType == currentShapeLineViewModel.SegmentType);
                            CopyShapeLine(currentFabricPieceViewModel, shapeSizeItem, pointLeft, currentShapeLineViewModel, isBehind, sameSegmentLines);
                            foreach (Key16 changedShapeMarkKey in pointLeft.ShapeMarkKeys)
                            {
                                ITableItemRefShapeMark refShapeMark = currentShapeLineViewModel.GetModel().ShapeMark;
                                if (refShapeMark != null)
                                {
                                    ShapeLogic.SetRefShapeLine(changedShapeMarks.Items.First(m => m.Key == changedShapeMarkKey).GetModel(), refShapeMark, false);
                                }
                            }
                            ///Mirrored points get the same lines on the mirrored side
                            if (currentAddingPoint.IsMirrored)
                            {
                                ITableItemShapeLineViewModel mirroredShapeLine = shape.ShapeLineTable.Items.First(l => l.GradingPoint == owner.GradingPointsLogic.GetMirroredPoint(currentAddingPoint));
                                ITableItemShapeLineViewModel changedShapeLineMirrored = changedShapeLines.Items.First(l => l.GradingPoint == owner.GradingPointsLogic.GetMirroredPoint(changedShapeDataViewModel.PatternData.GradingPointTable.Items.First(g => g.Key == gradingPointKey)));
                                if (mirroredShapeLine != null && changedShapeLineMirrored != null)
                                {
                                    var mirroredSegmentLines = changedShapeLines.Items.Where(l => l.IsMainLine && l.SegmentType == changedShapeLineMirrored.SegmentType);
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
                ITableItemGradingPointViewModel changedPoint = changedShapeDataViewModel.PatternData.GradingPointTable.Items.First(g => g.Key == pointKey);
                if (changedPoint != null)
                {
                    foreach (var gradingPointPositionDependency in changedPoint.Dependencies.Where(d => d.Kind == GradingPointDependencyKind.Position))
                    {
                        if (gradingPointPositionDependency.LinkedPointKey.HasValue)
                        {
                            List<ITableItemGradingPointViewModel> currentGradingPoints = currentFabricPieceViewModel.GradingPoints.ToList();
                            ITableItemGradingPointViewModel currentPoint = currentGradingPoints.FirstOrDefault(g => g.Key == changedPoint.Key);
                            ITableItemGradingPointViewModel linkedPoint = currentGradingPoints.FirstOrDefault(g => g.Key == gradingPointPositionDependency.LinkedPointKey.Value);
                            if (currentPoint != null && linkedPoint != null)
                            {
                                // X and XZ set the dependency with the first flag true; Y and Z
                                // set it with the flag false.
                                if (gradingPointPositionDependency.Dependency == GradingPointDependency.XZ || gradingPointPositionDependency.Dependency == GradingPointDependency.X)
                                {
                                    owner.GradingPointsLogic.SetDependency(currentPoint, linkedPoint, true, false);
                                }
                                if (gradingPointPositionDependency.Dependency == GradingPointDependency.Z || gradingPointPositionDependency.Dependency == GradingPointDependency.Y)
                                {
                                    owner.GradingPointsLogic.SetDependency(currentPoint, linkedPoint, false, false);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void CopyMeasurement(IShapeDataViewModel currentShapeDataViewModel, ITableItemMeasurementViewModel changedMeasurementViewModel)
        {
            if (currentShapeDataViewModel.PatternData.MeasurementTable.Items.Any(m => m.Name == changedMeasurementViewModel.Name) ||
                currentShapeDataViewModel.PatternData.MeasurementTable.Items.Any(m => m.Key.Key == changedMeasurementViewModel.Key.Key))
                return;
            ITableItemMeasurementViewModel measurement = owner.TableLogic.CreateMeasurement(currentShapeDataViewModel, changedMeasurementViewModel.Name, changedMeasurementViewModel.Key);
            foreach (var sizeSpecificValue in measurement.SizeSpecificValues)
            {
                sizeSpecificValue.Value = changedMeasurementViewModel.BaseSizeValue.Value;
            }
            measurement.VariationReference = changedMeasurementViewModel.VariationReference;
        }

        private List<ITableItemFormulaViewModel> CopyFormulasAndMeasurements(IShapeDataViewModel currentShapeDataViewModel, IShapeDataViewModel changedShapeDataViewModel)
        {
            List<ITableItemFormulaViewModel> copiedFormulas = new List<ITableItemFormulaViewModel>();
            foreach (var measurement in changedShapeDataViewModel.PatternData.MeasurementTable.Items.Where(m => currentShapeDataViewModel.PatternData.MeasurementTable.Items.All(c => c.Key.Key != m.Key.Key)))
            {
                if (measurement.SizeSpecificData.FirstOrDefault() != null)
                {
                    CopyMeasurement(currentShapeDataViewModel, measurement);
                }
            }
            foreach (var formula in changedShapeDataViewModel.PatternData.FormulaTable.Items.Where(f => currentShapeDataViewModel.PatternData.FormulaTable.Items.All(c => c.Key.Key != f.Key.Key)))
            {
                if (formula.SizeSpecificData.FirstOrDefault() != null)
                {
                    copiedFormulas.AddRange(CopyFormula(currentShapeDataViewModel, formula));
                }
            }
            return copiedFormulas;
        }

        /// <summary>
        /// Relinks one variation on every fabric piece that both data sets share. The last left
        /// point of the variation in the changed first size is the anchor. When the changed data
        /// has no such point, the piece is left unchanged.
        /// </summary>
        private void RelinkVariation(IShapeDataViewModel currentShapeDataViewModel, IShapeDataViewModel changedShapeDataViewModel, IList<Guid> controlIds, Guid variation, IShapeSizeItemViewModel changedShapeSize)
        {
            IShapeSizeItemViewModel currentShapeSize = currentShapeDataViewModel.PatternData.CurrentShapeSize;
            foreach (var currentFabricPieceViewModel in currentShapeDataViewModel.PatternData.FabricPieceTable.Items)
            {
                if (currentFabricPieceViewModel != null)
                {
                    if (changedShapeDataViewModel.PatternData.FabricPieceTable.Items.Any(f => f.Key == currentFabricPieceViewModel.Key))
                    {
                        ISingleShapeViewModel currentShape = currentShapeSize.Shapes.First(s => s.FabricPieceKey.Key == currentFabricPieceViewModel.Key.Key);
                        List<ITableItemGradingPointViewModel> changedPointsLeft = changedShapeSize.Shapes.First(s => s.FabricPieceKey.Key == currentFabricPieceViewModel.Key.Key).Element.ShapeLines.Where(l => l.Side == ShapeLineSide.Left && l.GradingPoint != null).Select(l => l.GradingPoint).ToList();
                        ITableItemGradingPointViewModel changedLastLeft = changedPointsLeft.LastOrDefault(g => g.ControlIdReference == variation);
                        if (changedLastLeft != null)
                        {
                            ITableItemGradingPointViewModel changedPoint = changedShapeDataViewModel.PatternData.GradingPointTable.Items.First(g => g.Key == changedLastLeft.Key);
                            ITableItemGradingPointViewModel changedLastRight = null;
                            if (changedPoint.HasDependencies)
                            {
                                // The right side anchor is the point linked by the first linked
                                // position dependency. It stays null if there is none.
                                var dependency = changedPoint.Dependencies.FirstOrDefault(d => d.Kind == GradingPointDependencyKind.Position && d.IsLinked);
                                if (dependency != null)
                                {
                                    changedLastRight = dependency.LinkedPoint;
                                }
                            }
                            ITableItemGradingPointViewModel currentInsertPointLeft;
                            UnlinkVariationPoints(variation, currentShape, currentFabricPieceViewModel, changedLastLeft, changedLastRight, out currentInsertPointLeft);
                            LinkGradingPoints(currentShapeDataViewModel, changedShapeDataViewModel, controlIds, variation, changedShapeSize.Shapes, currentFabricPieceViewModel, currentShape, currentInsertPointLeft);
                            ///Set binding for reference points of vert line to different unique reference points
                            Key16 vertRefPointKey = changedShapeDataViewModel.PatternData.FabricPieceTable.Items.First(f => f.Key == currentFabricPieceViewModel.Key).RefPointKey;
                            if (currentFabricPieceViewModel.GradingPoints.Any(g => g.Key.Key == vertRefPointKey.Key))
                            {
                                currentFabricPieceViewModel.SetRefVertPoint(vertRefPointKey);
                            }
                            #region Changed vert referenced points for turtle neck
                            // The turtle-neck handling applies only to the neck variation and only
                            // to pieces with key 0 and 1.
                            var turtleNeckId = Guid.Parse(GlobalIds.MainLineTypeTurtleNeck);
                            var neckId = Guid.Parse(GlobalIds.MainLineTypeNeck);
                            if (variation == neckId)
                            {
                                // When the changed data links a turtle neck, plain sub lines
                                // without a type at sub index 0 are marked as turtle neck in every
                                // size.
                                if (changedShapeDataViewModel.PatternData.LinkTable.FabricPieceLinks.Any(k => k.Value == turtleNeckId))
                                {
                                    if ((currentFabricPieceViewModel.Key.Key == 0) ||
                                        (currentFabricPieceViewModel.Key.Key == 1))
                                    {
                                        foreach (var shapeSizeItem in currentShapeDataViewModel.ShapeSizeItems)
                                        {
                                            var shape = currentFabricPieceViewModel.GetShape(shapeSizeItem);
                                            if (shape != null)
                                            {
                                                foreach (var item in shape.ShapeLineTable.Items.Where(l => l.MainLineType == ShapeMainLineType.Undefined && l.SubIndex == 0 && !l.IsMainLine))
                                                {
                                                    ShapeLogic.SetShapeMainLineType(item, ShapeMainLineType.TurtleNeck);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Pieces other than 0 and 1 go on to the next piece here.
                            if ((currentFabricPieceViewModel.Key.Key != 0) &&
                                (currentFabricPieceViewModel.Key.Key != 1))
                                continue;
                            if (variation == neckId)
                            {
                                // When the current data links a turtle neck, turtle-neck lines
                                // whose point belongs to another, non-empty control id are reset
                                // to Undefined.
                                if (currentShapeDataViewModel.PatternData.LinkTable.FabricPieceLinks.Any(k => k.Value == turtleNeckId))
                                {
                                    foreach (var shapeSizeItem in currentShapeDataViewModel.ShapeSizeItems)
                                    {
                                        var shape = currentFabricPieceViewModel.GetShape(shapeSizeItem);
                                        if (shape != null)
                                        {
                                            foreach (var item in shape.ShapeLineTable.Items.Where(l => l.HasGradingPoint &&
                                                                                                        l.MainLineType == ShapeMainLineType.TurtleNeck &&
                                                                                                        l.GradingPoint.ControlIdReference != neckId &&
                                                                                                        l.GradingPoint.ControlIdReference != Guid.Empty &&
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
        /// Removes every concrete dimensioning whose dimensioning belongs to the variation. Both
        /// lists are copied first because the removal changes them.
        /// </summary>
        private void ClearVariationData(IShapeDataViewModel currentShapeDataViewModel, Guid variation)
        {
            foreach (var dimensioning in currentShapeDataViewModel.PatternData.DimensioningTable.Items.ToList())
            {
                if (dimensioning.GetModel().VariationReference == variation)
                {
                    foreach (var concreteDimensioning in dimensioning.Dimensionings.ToList())
                    {
                        owner.TableLogic.RemoveDimensioning(concreteDimensioning, false, false);
                    }
                }
            }
        }

        /// <summary>
        /// Removes whole fabric pieces of the variation, not only their grading points. ToList
        /// because the removal changes the table.
        /// </summary>
        private void DeleteFabricPieceGradingPoints(IShapeDataViewModel currentShapeDataViewModel, Guid variation)
        {
            foreach (var changedFabricPiece in currentShapeDataViewModel.PatternData.FabricPieceTable.Items.Where(f => f.VariationReference == variation).ToList())
            {
                owner.FabricPieceLogic.RemoveFabricPiece(changedFabricPiece);
            }
        }

        /// <summary>
        /// Unlinks the points of the variation on each side, in row order from its first to its
        /// last point. If the last point has the same key as the changed anchor, it is kept, its
        /// distance dependencies are restored, and the left one is returned as the insert point;
        /// otherwise the insert point is null. Ignore is left at None after the left side is
        /// handled.
        /// </summary>
        private void UnlinkVariationPoints(Guid variation,
                                            ISingleShapeViewModel currentShape,
                                            ITableItemFabricPieceViewModel currentFabricPieceViewModel,
                                            ITableItemGradingPointViewModel changedLastLeft,
                                            ITableItemGradingPointViewModel changedLastRight,
                                            out ITableItemGradingPointViewModel currentInsertPointLeft)
        {
            List<ITableItemGradingPointViewModel> currentPointsLeft = currentShape.Element.ShapeLines.Where(l => l.Side == ShapeLineSide.Left && l.GradingPoint != null).OrderBy(l => l.RowIndex).Select(l => l.GradingPoint).ToList();
            ITableItemGradingPointViewModel currentFirstPointLeft = currentPointsLeft.FirstOrDefault(g => g.ControlIdReference == variation);
            ITableItemGradingPointViewModel currentLastPointLeft = currentFirstPointLeft != null ? currentPointsLeft.Last(g => g.ControlIdReference == variation) : null;
            currentInsertPointLeft = (currentLastPointLeft != null && currentLastPointLeft.Key.Key == changedLastLeft.Key.Key) ? currentLastPointLeft : null;

            if (currentFirstPointLeft != null)
            {
                bool isBehind = false;
                foreach (var currentPointLeft in currentPointsLeft)
                {
                    if (currentPointLeft == currentFirstPointLeft)
                    {
                        isBehind = true;
                    }
                    if (isBehind)
                    {
                        if ((currentPointLeft == currentLastPointLeft) && (currentLastPointLeft.Key.Key == changedLastLeft.Key.Key))
                        {
                            foreach (var dependency in currentPointLeft.Dependencies.Where(d => d.Kind == GradingPointDependencyKind.Distance).ToList())
                            {
                                owner.GradingPointsLogic.RestoreLinkDependency(currentPointLeft, dependency.GetModel(), false);
                            }
                            break;
                        }
                        owner.GradingPointsLogic.UnlinkGradingPoint(currentPointLeft, false, false);
                        if (currentPointLeft == currentLastPointLeft)
                            break;
                    }
                }

                // Shapes are refreshed between the left and right pass, so the right points are
                // read from the updated shape.
                owner.Ignore = Ignore.None;
                foreach (var shape in currentFabricPieceViewModel.Shapes)
                {
                    owner.ShapeLineLogic.UpdateShape(shape, true, false, false, null);
                }
            }

            List<ITableItemGradingPointViewModel> currentPointsRight = currentShape.Element.ShapeLines.Where(l => l.Side == ShapeLineSide.Right && l.GradingPoint != null).OrderBy(l => l.RowIndex).Select(l => l.GradingPoint).ToList();
            ITableItemGradingPointViewModel currentFirstPointRight = currentPointsRight.FirstOrDefault(g => g.ControlIdReference == variation);
            ITableItemGradingPointViewModel currentLastPointRight = currentFirstPointRight != null ? currentPointsRight.Last(g => g.ControlIdReference == variation) : null;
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
                        if ((currentPointRight == currentLastPointRight) && (currentLastPointRight.Key.Key == changedLastRight.Key.Key))
                        {
                            foreach (var dependency in currentPointRight.Dependencies.Where(d => d.Kind == GradingPointDependencyKind.Distance).ToList())
                            {
                                owner.GradingPointsLogic.RestoreLinkDependency(currentPointRight, dependency.GetModel(), false);
                            }
                            return;
                        }
                        owner.GradingPointsLogic.UnlinkGradingPoint(currentPointRight, false, false);
                        if (currentPointRight == currentLastPointRight)
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the reference, references and formulas of a changed line onto a current line,
        /// then rebuilds the sub lines of its segment after it. With isBehind, the line is placed
        /// at the end of the line in front of it plus the changed distances, and its shape marks
        /// are removed.
        /// </summary>
        private void CopyShapeLine(ITableItemFabricPieceViewModel fabricPiece,
                                    IShapeSizeItemViewModel shapeSizeItem,
                                    ITableItemShapeLineViewModel changedShapeLine,
                                    ITableItemShapeLineViewModel currentShapeLineViewModel,
                                    bool isBehind,
                                    IEnumerable<ITableItemShapeLineViewModel> changedShapeLines)
        {
            ShapeLogic.CopyRefShapeLine(changedShapeLine.GetModel(), currentShapeLineViewModel.GetModel());
            currentShapeLineViewModel.XReference = changedShapeLine.XReference;
            currentShapeLineViewModel.YReference = changedShapeLine.YReference;
            ShapeLogic.CopyFormulas(changedShapeLine.Formulas, currentShapeLineViewModel.Formulas);
            if (isBehind)
            {
                var orderedShapeLines = fabricPiece.GetShape(shapeSizeItem).Element.ShapeLines.Where(l => l.HasGradingPoint && l.Side == currentShapeLineViewModel.Side).OrderBy(l => l.RowIndex);
                bool isFound = false;
                // Walks backwards; the line met right after the current one is the one before it
                // in row order. For example, a previous end of (10, 20) and distances (3, -2) put
                // the line at (13, 18). The first line of the side gets no new position.
                foreach (var shapeLine in orderedShapeLines.Reverse())
                {
                    if (isFound)
                    {
                        currentShapeLineViewModel.GetModel().X = shapeLine.EndPoint.X + changedShapeLine.DistanceX;
                        currentShapeLineViewModel.GetModel().Y = shapeLine.EndPoint.Y + changedShapeLine.DistanceY;
                        owner.ShapeLineLogic.UpdateShapeLine(currentShapeLineViewModel, false);
                        break;
                    }
                    if (shapeLine.Key.Key == currentShapeLineViewModel.Key.Key)
                    {
                        isFound = true;
                    }
                }
                foreach (var shapeMark in currentShapeLineViewModel.ShapeMarks.ToList())
                {
                    currentShapeLineViewModel.GetModel().RemoveShapeMark(shapeMark.Key);
                }
            }

            // Each missing sub line is created and inserted after the one before it, starting at
            // the current line, so the sub lines keep the order of the changed segment.
            Key16 previousKey = currentShapeLineViewModel.Key;
            ISingleShapeViewModel shape = fabricPiece.GetShape(shapeSizeItem);
            IShapeElementViewModel shapeElement = shape.Element;
            foreach (var shapeLine in changedShapeLines)
            {
                Key16 subkey = ShapeLogic.GetSubkey(shapeLine.Key, currentShapeLineViewModel.SegmentType, shapeLine.SegmentIndex);
                if (!shape.ShapeLineTable.Items.Any(l => l.Key == subkey))
                {
                    ITableItemRefShapeLine refShapeLine = shape.ShapeLineTable.CreateRefShapeLine();
                    refShapeLine.Key = subkey;
                    shape.ShapeLineTable.Add(refShapeLine);
                    shapeElement.LineOrder.Insert(subkey, previousKey, false);
                }
                ITableItemShapeLineViewModel insertedShapeLine = shape.ShapeLineTable.Items.First(l => l.Key == subkey);
                ShapeLogic.SetRefShapeLine(shapeLine.GetModel(), insertedShapeLine.GetModel(), false);
                previousKey = subkey;
            }
        }

        /// <summary>
        /// Sets formulas and measurements that exist in both data sets to the changed values. With
        /// Guid.Empty, every shared formula is updated; otherwise only those of the variation.
        /// Formula content has its references resolved against the current reference table. A
        /// measurement takes its base size value for every size and is left as it is when that
        /// value is null.
        /// </summary>
        private void UpdateFormulasAndMeasurements(IShapeDataViewModel currentShapeDataViewModel, IShapeDataViewModel changedShapeDataViewModel, Guid variation)
        {
            foreach (var changedFormulaViewModel in changedShapeDataViewModel.PatternData.FormulaTable.Items.Where(f => currentShapeDataViewModel.PatternData.FormulaTable.Items.Any(c => c.Key == f.Key)))
            {
                if (changedFormulaViewModel.VariationReference == variation || variation == Guid.Empty)
                {
                    ITableItemFormulaViewModel currentFormula = currentShapeDataViewModel.PatternData.FormulaTable.Items.First(f => f.Key == changedFormulaViewModel.Key);
                    string content = FormulaText.ResolveReferences(changedFormulaViewModel.Content, currentShapeDataViewModel.PatternData.ReferenceTable.Items);
                    owner.TableLogic.SetFormulaContent(currentFormula, content);
                }
            }
            foreach (var changedMeasurementViewModel in changedShapeDataViewModel.PatternData.MeasurementTable.Items.Where(m => currentShapeDataViewModel.PatternData.MeasurementTable.Items.Any(c => c.Key == m.Key)))
            {
                if (changedMeasurementViewModel.VariationReference == variation)
                {
                    ITableItemMeasurementViewModel currentMeasurement = currentShapeDataViewModel.PatternData.MeasurementTable.Items.First(m => m.Key == changedMeasurementViewModel.Key);
                    if (changedMeasurementViewModel.BaseSizeValue != null)
                    {
                        foreach (var shapeSizeItem in currentShapeDataViewModel.ShapeSizeItems)
                        {
                            owner.TableLogic.SetMeasurementValue(currentMeasurement, shapeSizeItem, changedMeasurementViewModel.BaseSizeValue.Value);
                        }
                    }
                }
            }
        }
    }
}
