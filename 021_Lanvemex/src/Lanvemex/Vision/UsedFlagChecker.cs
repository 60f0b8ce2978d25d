/*
 * Recomputes the IsUsed flags of a shape data view model's tables in one pass. It first rebuilds
 * one set of referenced keys per table kind, plus a set of pattern element keys, by walking
 * knitting ranges, dimensionings, formulas, fabric pieces, shape elements, shape lines, shape
 * marks, colours and yarn assignments. It then overwrites the flag of every item in each table
 * whose kind has a case in the switch, according to whether that kind's set holds the item's key.
 * Dimensionings with no concrete entries are removed from their table along the way. The sets are
 * fields that are reset at the start of each call, so they hold only the latest call's results.
 */
using System.Collections.Generic;
using System.Linq;

namespace A {
    internal sealed partial class UsedFlagChecker : Lanvemex.Components.Business.IUsedFlagChecker {
        /// <summary>
        /// All collection happens before any flag is written, because each flag is taken from a
        /// complete set. An item's flag becomes false whenever no walked reference names its key,
        /// so a true value left by an earlier call does not survive.
        /// </summary>
        public void CheckGradingShapeData(Lanvemex.Components.ViewModelFactory.IShapeDataViewModel shapeDataViewModel)
        {
            // Each set is cleared inside a lock on that set. auz is only cleared here, while ava
            // is refilled with pattern element keys further down.
            lock (this.auz)
            {
                this.auz.Clear();
            }
            lock (this.ava)
            {
                this.ava.Clear();
            }
            // A fresh empty set is made for each kind listed in aut. The Add calls below look up
            // their set by kind, so every kind they use (KnittingRangeType, Formula, Measurement2,
            // RefColourPattern, YarnToColorAssignment) has to be in aut.
            foreach (var tableKind in this.aut)
            this.avb[tableKind] = new HashSet<Lanvemex.Components.Data.Key16>();
            foreach (var knittingRange in shapeDataViewModel.GradingDataViewModel.TableKnittingRangeViewModel.Items)
            {
                // A knitting range counts as used when it reports at least one usage. Its key goes
                // into its own kind's set, not into the Formula set.
                if (System.Linq.Enumerable.Any(knittingRange.GetKnittingRangeUsages()))
                    this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.KnittingRangeType].Add(knittingRange.Key);
                // Each formula-or-I field is skipped when it holds Key16.Empty, the value for no
                // reference, so Empty never lands in the Formula set through these checks.
                if (knittingRange.StartRowFormulaOrI != Lanvemex.Components.Data.Key16.Empty)
                    this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.Formula].Add(knittingRange.StartRowFormulaOrI);
                if (knittingRange.EndRowFormulaOrI != Lanvemex.Components.Data.Key16.Empty)
                    this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.Formula].Add(knittingRange.EndRowFormulaOrI);
                if (knittingRange.StitchChangeCountFormulaOrI != Lanvemex.Components.Data.Key16.Empty)
                    this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.Formula].Add(knittingRange.StitchChangeCountFormulaOrI);
                // This field and StitchInterval are nullable keys, so both a null and an Empty
                // value are skipped.
                if (knittingRange.StitchCountUnknownOrCountTo.HasValue)
                {
                    if (knittingRange.StitchCountUnknownOrCountTo.Value != Lanvemex.Components.Data.Key16.Empty)
                        this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.Formula].Add(knittingRange.StitchCountUnknownOrCountTo.Value);
                }
                if (knittingRange.StitchInterval.HasValue)
                {
                    if (knittingRange.StitchInterval.Value != Lanvemex.Components.Data.Key16.Empty)
                        this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.Formula].Add(knittingRange.StitchInterval.Value);
                }
                if (knittingRange.StitchIntervalFormulaOrI != Lanvemex.Components.Data.Key16.Empty)
                    this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.Formula].Add(knittingRange.StitchIntervalFormulaOrI);
                if (knittingRange.RangeNeedleOpertationFormulaOrI != Lanvemex.Components.Data.Key16.Empty)
                    this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.Formula].Add(knittingRange.RangeNeedleOpertationFormulaOrI);
                if (knittingRange.StitchPositionFromFormulaOrI != Lanvemex.Components.Data.Key16.Empty)
                    this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.Formula].Add(knittingRange.StitchPositionFromFormulaOrI);
                if (knittingRange.StitchPositionToFormulaOrI != Lanvemex.Components.Data.Key16.Empty)
                    this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.Formula].Add(knittingRange.StitchPositionToFormulaOrI);
            }
            // ToList takes a snapshot, so RemoveItem can change the table while the loop walks the
            // copy.
            foreach (var concreteDimensioning in shapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.Items.ToList())
            {
                // A dimensioning with no concrete entries is removed and contributes nothing.
                // Otherwise FormulaKey wins: the countable or virtual stitches reference is
                // recorded only when FormulaKey is null, so at most one key per dimensioning
                // reaches the Formula set.
                if (!System.Linq.Enumerable.Any(concreteDimensioning.ConcreteDimensioningCollection))
                {
                    shapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.RemoveItem(concreteDimensioning);
                }
                else if (concreteDimensioning.FormulaKey.HasValue)
                {
                    this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.Formula].Add(concreteDimensioning.FormulaKey.Value);
                }
                else if (concreteDimensioning.CountableOrVirtualStitchesFormulaOrIReference.HasValue)
                {
                    this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.Formula].Add(concreteDimensioning.CountableOrVirtualStitchesFormulaOrIReference.Value);
                }
            }
            // References are read from every formula regardless of its own flag, so a formula
            // named only by an unused formula is still marked used. Example: if F1 lists M3 and
            // F2, then M3 enters the Measurement2 set and F2 enters the Formula set.
            foreach (var formula in shapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items)
            {
                var referenceEnumerator = formula.UsedMeasurementOrFormula;
                for (var index = 0; index < referenceEnumerator.Length; index++)
                {
                    var usedMeasurementOrFormulaReference = referenceEnumerator[index];
                    if (usedMeasurementOrFormulaReference.IsMeasurement)
                    {
                        this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.Measurement2].Add(usedMeasurementOrFormulaReference.TableItemKey);
                    }
                    else
                    {
                        this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.Formula].Add(usedMeasurementOrFormulaReference.TableItemKey);
                    }
                }
            }
            // Each non-empty per-piece reference (row repeat, stitch repeat, stitches, width,
            // circumference) marks the formula it names as used.
            foreach (var itemFabricPieces in shapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items)
            {
                if (itemFabricPieces.RowRepeatI != Lanvemex.Components.Data.Key16.Empty)
                    this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.Formula].Add(itemFabricPieces.RowRepeatI);
                if (itemFabricPieces.StitchRepeatI != Lanvemex.Components.Data.Key16.Empty)
                    this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.Formula].Add(itemFabricPieces.StitchRepeatI);
                if (itemFabricPieces.StitchesI != Lanvemex.Components.Data.Key16.Empty)
                    this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.Formula].Add(itemFabricPieces.StitchesI);
                if (itemFabricPieces.WidthI != Lanvemex.Components.Data.Key16.Empty)
                    this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.Formula].Add(itemFabricPieces.WidthI);
                if (itemFabricPieces.CircumferenceI != Lanvemex.Components.Data.Key16.Empty)
                    this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.Formula].Add(itemFabricPieces.CircumferenceI);
            }
            // SelectMany flattens the shape collections of all sizes, so a reference from a shape
            // of any size counts.
            foreach (var shape in System.Linq.Enumerable.SelectMany(shapeDataViewModel.Items, size => size.SingleShapeCollection))
            {
                foreach (var element in shape.ShapeElementViewModelCollection)
                {
                    // Only references held as a key are recorded, converted to Key16 for ava.
                    // Empty references and non-empty ones that are not keys are ignored, so the
                    // pattern elements they point to are not marked used through them.
                    if (!element.GetPatternElementKeyOrId().IsEmpty)
                    {
                        if (element.GetPatternElementKeyOrId().IsKey)
                        {
                            this.ava.Add(element.GetPatternElementKeyOrId().Key.AsKey16());
                        }
                    }
                    if (element.FormulaOrIReferenceX != Lanvemex.Components.Data.Key16.Empty)
                        this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.Formula].Add(element.FormulaOrIReferenceX);
                    if (element.FormulaOrIReferenceY != Lanvemex.Components.Data.Key16.Empty)
                        this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.Formula].Add(element.FormulaOrIReferenceY);
                }
                // Shape lines add their circumference and mirroring references to the Formula set,
                // skipping Empty ones.
                foreach (var itemShapeLine in shape.TableShapeLineViewModel.Items)
                {
                    if (itemShapeLine.CircumferenceI != Lanvemex.Components.Data.Key16.Empty)
                        this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.Formula].Add(itemShapeLine.CircumferenceI);
                    if (itemShapeLine.MirroringXI != Lanvemex.Components.Data.Key16.Empty)
                        this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.Formula].Add(itemShapeLine.MirroringXI);
                }
                foreach (var itemShapeMark in shape.TableShapeMarkViewModel.Items)
                {
                    // Marks follow the same rule as shape elements: only key references reach ava.
                    if (!itemShapeMark.GetPatternElementKeyOrId().IsEmpty)
                    {
                        if (itemShapeMark.GetPatternElementKeyOrId().IsKey)
                        {
                            this.ava.Add(itemShapeMark.GetPatternElementKeyOrId().Key.AsKey16());
                        }
                    }
                }
            }
            // Only patterned colours that have pattern data add keys. Each non-empty internal key
            // goes to the RefColourPattern set, which no case in the switch below reads.
            foreach (var itemColorData in shapeDataViewModel.TableColorViewModel.Items)
            {
                if (itemColorData.ColorType == Lanvemex.Components.Data.PatternData.Tables.TableColorTypes.Patterned)
                {
                    if (itemColorData.GetPatternData() != null)
                    {
                        foreach (var key in itemColorData.GetPatternData().InternalKeys)
                        {
                            if (key != Lanvemex.Components.Data.Key16.Empty)
                                this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.RefColourPattern].Add(key);
                        }
                    }
                }
            }
            // The yarn key of each assignment item is stored under YarnToColorAssignment. The
            // switch matches that set against the yarn table, so a yarn is used when any
            // assignment names it.
            foreach (var itemYarnAssignmentItem in shapeDataViewModel.TableYarnToColorAssignmentViewModel.Items)
            {
                if (itemYarnAssignmentItem.YarnKey != Lanvemex.Components.Data.Key16.Empty)
                    this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.YarnToColorAssignment].Add(itemYarnAssignmentItem.YarnKey);
            }

            // Flags are assigned rather than only set to true, so every item in a handled table
            // ends up true exactly when its key is in the set. Kinds in avb that have no case
            // change nothing.
            foreach (var keyValuePair in this.avb)
            {
                var tableKind = keyValuePair.Key;
                switch (tableKind)
                {
                    case Lanvemex.Components.Data.PatternData.Tables.TableKind.StitchLength:
                        foreach (var stitchLength in shapeDataViewModel.ShapeData.TableStitchLength)
                        {
                            stitchLength.IsUsed = keyValuePair.Value.Contains(stitchLength.Key);
                        }
                        break;
                    case Lanvemex.Components.Data.PatternData.Tables.TableKind.StitchDensity:
                        foreach (var stitchDensity in shapeDataViewModel.GradingDataViewModel.TableStitchDensityViewModel.Items)
                        {
                            stitchDensity.IsUsed = keyValuePair.Value.Contains(stitchDensity.Key);
                        }
                        break;
                    case Lanvemex.Components.Data.PatternData.Tables.TableKind.Formula:
                        foreach (var formula in shapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.Items)
                        {
                            formula.IsUsed = keyValuePair.Value.Contains(formula.Key);
                        }
                        break;
                    case Lanvemex.Components.Data.PatternData.Tables.TableKind.Measurement2:
                        foreach (var measurement in shapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.Items)
                        {
                            measurement.IsUsed = keyValuePair.Value.Contains(measurement.Key);
                        }
                        break;
                    case Lanvemex.Components.Data.PatternData.Tables.TableKind.KnittingRangeType:
                        foreach (var knittingRange in shapeDataViewModel.GradingDataViewModel.TableKnittingRangeViewModel.Items)
                        {
                            knittingRange.IsUsed = keyValuePair.Value.Contains(knittingRange.Key);
                        }
                        break;
                    // The Color set decides the flags of both the colour items and the
                    // yarn-to-colour assignment items, each matched by its own Key.
                    case Lanvemex.Components.Data.PatternData.Tables.TableKind.Color:
                        foreach (var itemColorData in shapeDataViewModel.TableColorViewModel.Items)
                        {
                            itemColorData.IsUsed = keyValuePair.Value.Contains(itemColorData.Key);
                        }
                        foreach (var itemYarnAssignmentItem in shapeDataViewModel.TableYarnToColorAssignmentViewModel.Items)
                        {
                            itemYarnAssignmentItem.IsUsed = keyValuePair.Value.Contains(itemYarnAssignmentItem.Key);
                        }
                        break;
                    // In this case the set holds yarn keys gathered from the assignment items, and
                    // the flags are written to the yarn table, not to the assignment items.
                    case Lanvemex.Components.Data.PatternData.Tables.TableKind.YarnToColorAssignment:
                        foreach (var yarn in shapeDataViewModel.ShapeData.TableYarn)
                        {
                            yarn.IsUsed = keyValuePair.Value.Contains(yarn.Key);
                        }
                        break;
                }
            }
            // Pattern elements are flagged from ava by matching their metadata key. An element
            // that is referenced only by a non-key reference stays unused.
            foreach (var patternElement in shapeDataViewModel.PatternElementViewModel.Items)
            {
                patternElement.PatternElement.MetaData.IsUsed = this.ava.Contains(patternElement.PatternElement.MetaData.Key);
            }
        }
    }
}
