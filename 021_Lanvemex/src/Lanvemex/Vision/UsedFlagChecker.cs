using System.Collections.Generic;
using System.Linq;

namespace A {
    internal sealed partial class VIV : Lanvemex.Components.Business.IUsedFlagChecker {
        /// <summary>
        /// Rebuilds the used sets for one shape from scratch, then writes IsUsed on every table row
        /// of the kinds handled below. Dimensioning items with no concrete values are removed from
        /// the shape as a side effect.
        /// </summary>
        public void CheckGradingShapeData(Lanvemex.Components.ViewModelFactory.IShapeDataViewModel shapeDataViewModel)
        {
            // auz and ava are cleared under their own locks; avb is replaced per kind without a
            // lock, so this method is not meant to run alongside another reader of avb.
            lock (this.auz)
            {
                this.auz.Clear();
            }
            lock (this.ava)
            {
                this.ava.Clear();
            }
            // Every kind in aut gets a fresh empty set, so the lookups below never miss a key and
            // rows of a kind nothing refers to end up marked unused rather than keeping a stale
            // flag.
            foreach (var tableKind in this.aut)
            this.avb[tableKind] = new HashSet<Lanvemex.Components.Data.Key16>();
            var gradingDataViewModel = shapeDataViewModel.GradingDataViewModel;
            var formulaKind = Lanvemex.Components.Data.PatternData.Tables.TableKind.Formula;
            foreach (var knittingRange in gradingDataViewModel.TableKnittingRangeViewModel.DataTable)
            {
                // A range's height refers to a measurement or to a formula; its stitch density,
                // stitch lengths and yarn colours are referenced rows of their tables. An empty
                // key (zero) refers to nothing.
                if (knittingRange.HeightByMeasurementKey.HasValue)
                    Add(Lanvemex.Components.Data.PatternData.Tables.TableKind.Measurement2, knittingRange.HeightByMeasurementKey.Value);
                if (knittingRange.HeightByFormulaKey.HasValue)
                    Add(formulaKind, knittingRange.HeightByFormulaKey.Value);
                Add(Lanvemex.Components.Data.PatternData.Tables.TableKind.StitchDensity, knittingRange.StitchDensityKey);
                Add(Lanvemex.Components.Data.PatternData.Tables.TableKind.StitchLength, knittingRange.StitchLengthFrontKey);
                Add(Lanvemex.Components.Data.PatternData.Tables.TableKind.StitchLength, knittingRange.StitchLengthRearKey);
                Add(Lanvemex.Components.Data.PatternData.Tables.TableKind.Color, knittingRange.YarnColorKey);
                Add(Lanvemex.Components.Data.PatternData.Tables.TableKind.Color, knittingRange.AdditionalYarnColor1Key);
                Add(Lanvemex.Components.Data.PatternData.Tables.TableKind.Color, knittingRange.AdditionalYarnColor2Key);
                Add(Lanvemex.Components.Data.PatternData.Tables.TableKind.Color, knittingRange.AdditionalYarnColor3Key);
            }
            // ToList takes a copy first, as the table may change while it is walked.
            foreach (var concreteDimensioning in gradingDataViewModel.TableDimensioningViewModel.DataTable.ToList())
            {
                // Only one reference is recorded: the measurement reference wins, and the formula
                // reference is looked at only when no measurement reference exists.
                if (concreteDimensioning.MeasurementKey.HasValue)
                {
                    Add(Lanvemex.Components.Data.PatternData.Tables.TableKind.Measurement2, concreteDimensioning.MeasurementKey.Value);
                }
                else if (concreteDimensioning.FormulaKey.HasValue)
                {
                    Add(formulaKind, concreteDimensioning.FormulaKey.Value);
                }
            }
            // Formulas add the keys they reference, split by kind: measurement references go to
            // the measurement set, everything else to the formula set. The formula's own row
            // is not added here.
            foreach (var formula in gradingDataViewModel.TableFormulaViewModel.DataTable)
            {
                var referenceEnumerator = formula.UsedMeasurementOrFormula ?? new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference[0];
                for (var index = 0; index < referenceEnumerator.Length; index++)
                {
                    var usedMeasurementOrFormulaReference = referenceEnumerator[index];
                    if (usedMeasurementOrFormulaReference.IsMeasurement)
                    {
                        Add(Lanvemex.Components.Data.PatternData.Tables.TableKind.Measurement2, usedMeasurementOrFormulaReference.TableItemKey);
                    }
                    else
                    {
                        Add(formulaKind, usedMeasurementOrFormulaReference.TableItemKey);
                    }
                }
            }
            foreach (var itemFabricPieces in gradingDataViewModel.TableFabricPieceViewModel.DataTable)
            {
                Add(Lanvemex.Components.Data.PatternData.Tables.TableKind.StitchDensity, itemFabricPieces.StitchDensityPatternKey);
                Add(Lanvemex.Components.Data.PatternData.Tables.TableKind.StitchDensity, itemFabricPieces.StitchDensityStartKey);
                Add(Lanvemex.Components.Data.PatternData.Tables.TableKind.StitchDensity, itemFabricPieces.DisplayedStitchDensityKey);
                Add(Lanvemex.Components.Data.PatternData.Tables.TableKind.StitchLength, itemFabricPieces.LinkingRowStitchLengthKey);
            }
            // Yarns are matched by their own row against the keys that yarn assignment items
            // referenced.
            var yarnToColorAssignments = shapeDataViewModel.TableYarnToColorAssignmentViewModel.DataTable;
            if (yarnToColorAssignments != null)
            {
                foreach (var itemYarnAssignmentItem in yarnToColorAssignments)
                {
                    Add(Lanvemex.Components.Data.PatternData.Tables.TableKind.Yarn, itemYarnAssignmentItem.YarnKey);
                }
            }

            // Only the tables named here get their flags written; kinds that collect keys for no
            // table of the shape leave IsUsed unchanged.
            this.J(shapeDataViewModel.TableStitchLengthViewModel.DataTable, this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.StitchLength]);
            this.J(gradingDataViewModel.TableStitchDensityViewModel.DataTable, this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.StitchDensity]);
            // The same formula list is both a source of references and a target here, so a
            // formula used only by another formula is still marked used.
            this.J(gradingDataViewModel.TableFormulaViewModel.DataTable, this.avb[formulaKind]);
            this.J(gradingDataViewModel.TableMeasurementViewModel.DataTable, this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.Measurement2]);
            this.J(shapeDataViewModel.TableYarnViewModel.DataTable, this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.Yarn]);
            this.J(shapeDataViewModel.TableColorViewModel.DataTable, this.avb[Lanvemex.Components.Data.PatternData.Tables.TableKind.Color]);
        }

        /// <summary>
        /// Records one referenced key of a grading shape; key zero means unset and is never
        /// recorded.
        /// </summary>
        private void Add(Lanvemex.Components.Data.PatternData.Tables.TableKind tableKind, Lanvemex.Components.Data.Key16 key)
        {
            if (key.Key != 0)
                this.avb[tableKind].Add(key);
        }
    }
}
