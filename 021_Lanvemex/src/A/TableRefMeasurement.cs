/*
 * Loads a versioned XML measurement table and spreads its entries over three tables. Measurement
 * entries go into this table, formula entries into the presenter's formula table, and dimensioning
 * entries into the presenter's dimensioning table. Dimensionings are linked by key to a
 * measurement or formula added earlier in the same load. After loading, every formula's
 * "(M<number>)" markers are checked against this table's keys: markers with no matching
 * measurement are rewritten to "(F<number>)", and the formula's used-reference list is rebuilt.
 * GetNextFreeMainKey finds the first unused key for new measurements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;

namespace A
{
    /// <summary>
    /// Holds measurement items. While reading XML it also fills the presenter's formula and
    /// dimensioning tables, and it skips both when Presenter is null.
    /// </summary>
    [NoApplicationDifference]
    internal sealed class TableRefMeasurement : TableRefCollection<
        Lanvemex.Components.Data.PatternData.Tables.ITableItemRefMeasurement>, Lanvemex.Components.Data.PatternData.Tables.ITableRefMeasurement
    {
        /// <summary>
        /// ReadXML loads only this version. Any other version is reported, and the method returns
        /// true without loading anything.
        /// </summary>
        private const int SupportedVersion = 1;
        /// <summary>
        /// Upper bound of the sub-key search in GetNextFreeMainKey, so at most 255 keys are tried.
        /// </summary>
        private const ushort MaxSubKey = 255;

        /// <summary>
        /// The presenter may be null. ReadXML and ValidateItems check for that and then touch only
        /// this table.
        /// </summary>
        public TableRefMeasurement(ITableDataPresenter ITableDataPresenter) : base(ITableDataPresenter)
        {
        }

        /// <summary>
        /// The new item is not in the table yet, so callers must pass it to Add.
        /// </summary>
        public override Lanvemex.Components.Data.PatternData.Tables.ITableItemRefMeasurement CreateItem()
        {
            return new TableItemRefMeasurement(null);
        }

        /// <summary>
        /// Like the parameterless overload, this only builds the item and does not add it to the
        /// table.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.Tables.ITableItemRefMeasurement CreateItem(Lanvemex.Components.Data.Key16 key, string description, bool isPrintOut)
        {
            var item = new TableItemRefMeasurement(null);
            item.Key = key;
            item.Description = description;
            item.IsPrintOut = isPrintOut;
            return item;
        }

        public override Lanvemex.Components.Data.PatternData.Tables.TableKind Kind
        {
            get
            {
                return Lanvemex.Components.Data.PatternData.Tables.TableKind.Measurement;
            }
        }

        /// <summary>
        /// Returns false when the version is missing or any element fails to parse. Returns true on
        /// success and on an unsupported version. Throws InvalidOperationException when a
        /// dimensioning refers to a key that is neither a measurement nor a formula.
        /// </summary>
        public bool ReadXML(XElement element, bool beforeCrypt)
        {
            int? version = global::Lanvemex.Vision.ControlDataVersionExtensions.ReadVersion(element, JZD.V);

            if (!version.HasValue)
            {
                // A missing version is reported with the element name as both source and message.
                FileReport.AddError(element.Name.LocalName, element.Name.LocalName, ErrorType.Parsing, false);
                return false;
            }

            if (version.Value != SupportedVersion)
            {
                FileReport.AddError(element.Name.LocalName, "Unsupported version.", ErrorType.Parsing, false);
                return true;
            }

            var measurements = new List<FTD>();
            // Descendants walks every nested level, not only direct children. All elements are
            // parsed before any table is changed, so a parse failure returns false with nothing
            // added.
            foreach (XElement view in element.Descendants().ToList())
            {
                FTD fTD = new FTD();
                if (!fTD.ReadXML(view))
                {
                    return false;
                }
                measurements.Add(fTD);
            }
            // Fetched once and reused, both for adding formulas and for resolving dimensioning
            // keys later in the loop.
            ITableRefFormula tableRefFormula = (Presenter != null) ? Presenter.Tables.TableOfRef<ITableRefFormula>(Lanvemex.Components.Data.PatternData.Tables.TableKind.Formula) : null;

            // Measurements and formulas are loaded before the dimensionings that refer to them.
            foreach (FTD data in measurements.OrderBy(x => !x.BIsMeasurement))
            {
                if (data.BIsMeasurement)
                {
                    // Formula entries are dropped without an error when there is no formula table.
                    if (data.BIsFormula)
                    {
                        if (tableRefFormula != null)
                        {
                            ITableItemRefFormula iTableItemRefFormula = tableRefFormula.CreateItem();
                            iTableItemRefFormula.Key = data.BBlockId;
                            iTableItemRefFormula.Description = data.BDescription;
                            iTableItemRefFormula.FormulaExpression = data.BFormulaText;
                            foreach (SingleShapeCorrection current in data.BSizeCorrections)
                            {
                                ISizeSpecificMeasurementOrFormulaData iSizeSpecificMeasurementOrFormulaData = iTableItemRefFormula.CreateSizeSpecificMeasurementOrFormulaData();
                                iSizeSpecificMeasurementOrFormulaData.ShapeSizeId = current.SizeValue.ShapeSizeId;
                                iSizeSpecificMeasurementOrFormulaData.LengthInCm = current.SizeValue.Value;
                                iTableItemRefFormula.AddSizeSpecificMeasurementOrFormulaData(iSizeSpecificMeasurementOrFormulaData);
                            }
                            tableRefFormula.Add(iTableItemRefFormula);
                        }
                    }
                    else
                    {
                        ITableItemRefMeasurement iTableItemRefMeasurement = CreateItem();
                        iTableItemRefMeasurement.Key = data.BBlockId;
                        iTableItemRefMeasurement.Description = data.BDescription;
                        // Print flag and defined measurement overwrite the new item's defaults
                        // only when the XML supplied them.
                        bool? isPrintOut = data.BIsPrintOut;
                        if (isPrintOut.HasValue)
                        {
                            iTableItemRefMeasurement.IsPrintOut = isPrintOut.Value;
                        }
                        double? definedMeasurement = data.BDefinedMeasurement;
                        if (definedMeasurement.HasValue)
                        {
                            iTableItemRefMeasurement.DefinedMeasurement = definedMeasurement.Value;
                        }
                        foreach (SingleShapeCorrection current in data.BSizeCorrections)
                        {
                            ISizeSpecificMeasurementOrFormulaData iSizeSpecificMeasurementOrFormulaData = iTableItemRefMeasurement.CreateSizeSpecificMeasurementOrFormulaData();
                            iSizeSpecificMeasurementOrFormulaData.ShapeSizeId = current.SizeValue.ShapeSizeId;
                            iSizeSpecificMeasurementOrFormulaData.LengthInCm = current.SizeValue.Value;
                            iTableItemRefMeasurement.AddSizeSpecificMeasurementOrFormulaData(iSizeSpecificMeasurementOrFormulaData);
                        }
                        Add(iTableItemRefMeasurement);
                    }
                }
                else
                {
                    // Dimensioning entries are dropped without an error when no dimensioning table
                    // is available.
                    ITableRefDimensioning tableRefDimensioning = (Presenter != null) ? Presenter.Tables.TableOfRef<ITableRefDimensioning>(Lanvemex.Components.Data.PatternData.Tables.TableKind.Dimensioning) : null;
                    if (tableRefDimensioning != null)
                    {
                        ITableItemRefDimensioning iTableItemRefDimensioning = tableRefDimensioning.CreateItem();
                        iTableItemRefDimensioning.Key = data.BBlockId;
                        iTableItemRefDimensioning.DimensioningType = data.BDimensioningType;
                        bool? isVisible = data.BIsVisible;
                        if (isVisible.HasValue)
                        {
                            // The stored value is the inverse of the read one: BIsVisible true
                            // gives IsHidden false.
                            iTableItemRefDimensioning.IsHidden = !isVisible.Value;
                        }
                        Key16 mainItemKey = Key16.Empty.CreateKey(data.BBlockId, data.BBlended);
                        // This table is searched first, so a key that exists both as a measurement
                        // and as a formula is linked as a measurement.
                        if (Enumerable.Any<ITableItemRefMeasurement>(this, (ITableItemRefMeasurement x) => x.Key.Equals(mainItemKey)))
                        {
                            iTableItemRefDimensioning.MeasurementKey = mainItemKey;
                        }
                        else
                        {
                            if (tableRefFormula == null || !Enumerable.Any<ITableItemRefFormula>(tableRefFormula, (ITableItemRefFormula x) => x.Key.Equals(mainItemKey)))
                            {
                                // The exception leaves ReadXML after earlier items were already
                                // added to the tables.
                                throw new InvalidOperationException("Dimensioning item with invalid main key.");
                            }
                            iTableItemRefDimensioning.FormulaKey = mainItemKey;
                        }
                        foreach (SingleShapeCorrection current in data.BSizeCorrections)
                        {
                            ISizeSpecificDimensioningData iSizeSpecificDimensioningData = iTableItemRefDimensioning.CreateSizeSpecificDimensioningData();
                            iSizeSpecificDimensioningData.ShapeSizeId = current.SizeValue.ShapeSizeId;
                            iSizeSpecificDimensioningData.CorrectionInCm = current.DimensioningCorrection.CorrectionInLinearUnit;
                            iSizeSpecificDimensioningData.CorrectionInStitches = (short)current.DimensioningCorrection.CorrectionInStitchUnit;
                            iTableItemRefDimensioning.AddSizeSpecificDimensioningData(iSizeSpecificDimensioningData);
                        }
                        // Only the first concrete dimension is flagged master. With three entries
                        // the flags are true, false, false.
                        bool bIsFormulaMixingFirstValue = true;
                        foreach (ConcreteDimension current in data.BConcreteDimensions)
                        {
                            var iConcreteDimensioningData = iTableItemRefDimensioning.CreateConcreteDimensioningData();
                            iConcreteDimensioningData.StartGradingPointKey = current.StartEndPair.Start;
                            iConcreteDimensioningData.EndGradingPointKey = current.StartEndPair.End;
                            iConcreteDimensioningData.Offset = current.Offset;
                            iConcreteDimensioningData.Factor = current.Factor;
                            iConcreteDimensioningData.IsMasterDimension = bIsFormulaMixingFirstValue;
                            iTableItemRefDimensioning.AddConcreteDimensioningData(iConcreteDimensioningData);
                            bIsFormulaMixingFirstValue = false;
                        }
                        tableRefDimensioning.Add(iTableItemRefDimensioning);
                    }
                }
            }

            // Runs after every measurement has been added, so ContainsKey in ValidateItems sees
            // the complete key set.
            ValidateItems();
            return true;
        }

        void ValidateItems()
        {
            // With no presenter or no formula table, nothing is validated.
            var refFormulas = Presenter != null ? Presenter.Tables.TableOfRef<ITableRefFormula>(Lanvemex.Components.Data.PatternData.Tables.TableKind.Formula) : null;

            if (refFormulas != null)
            {
                foreach (ITableItemRefFormula item in refFormulas)
                {
                    var usedReferences = new List<UsedMeasurementOrFormulaReference>();

                    var formulaText = item.FormulaExpression;
                    // Matches text such as "(M12)", where group 1 captures "M12". Markers already
                    // written as "(F…)" do not match and are left unchanged.
                    var referencePattern = new Regex(Regex.Escape("(") + @"(M\d+)" + Regex.Escape(")"));
                    foreach (string v in from Match match in referencePattern.Matches(formulaText)
                                         select match.Groups[1].Value)
                    {
                        if (v.Substring(0, 1)[0] == 'M')
                        {
                            var description = v.Remove(0, 1);
                            // The digits after "M" become the key number. More than 65535 makes
                            // ushort.Parse throw OverflowException.
                            Key16 newKey = new Key16(ushort.Parse(description));

                            string oldText = "(M" + description + ")";
                            string wantedDescription;
                            // Example: in "(M3)+(M7)" where key 3 is a measurement and key 7 is
                            // not, the text becomes "(M3)+(F7)", with references (true, 3) and
                            // (false, 7).
                            if (ContainsKey(newKey))
                            {
                                wantedDescription = "(M" + description + ")";
                                usedReferences.Add(
                                    new UsedMeasurementOrFormulaReference(true,
                                    newKey
                                ));
                            }
                            else
                            {
                                wantedDescription = "(F" + description + ")";
                                usedReferences.Add(
                                    new UsedMeasurementOrFormulaReference(false,
                                    newKey
                                ));
                            }

                            // Replace changes every occurrence at once. Matches come from the
                            // original text, so a marker that appears twice is still added to the
                            // list twice.
                            formulaText = formulaText.Replace(oldText, wantedDescription);
                        }
                    }

                    item.FormulaExpression = formulaText;
                    // The used references are rebuilt from the rewritten text, so the list always
                    // matches the "(M…)" or "(F…)" markers now in FormulaExpression.
                    item.UsedMeasurementOrFormula = usedReferences.ToArray();
                }
            }

        }

        /// <summary>
        /// Searches sub keys 1 to 255 for the first key not yet in this table. It returns
        /// Key16.Empty when all of them are taken, so callers must treat Empty as "no free key".
        /// </summary>
        public Lanvemex.Components.Data.Key16 GetNextFreeMainKey()
        {
            // Each candidate is built from the previous candidate and the loop index. The first
            // candidate ContainsKey reports as absent is returned.
            var nextKey = Key16.Empty;
            for (ushort index = 1; index <= MaxSubKey; index++)
            {
                nextKey = Key16.Empty.CreateKey(nextKey, index);
                bool flag = !ContainsKey(nextKey);
                if (flag)
                {
                    return nextKey;
                }
            }
            return Key16.Empty;
        }

        /// <summary>
        /// Explicitly numbered 0 to 21. V is the value ReadXML passes to ReadVersion.
        /// </summary>
        internal enum JZD
        {
            D        = 0,
            Is       = 1,
            H        = 2,
            F        = 3,
            I        = 4,
            Gv       = 5,
            Gt       = 6,
            L        = 7,
            S        = 8,
            Ssc      = 9,
            P        = 10,
            Sp       = 11,
            Ep       = 12,
            Of       = 13,
            Of2      = 14,
            K        = 15,
            C        = 16,
            Ha       = 17,
            Fa       = 18,
            b        = 19,
            v        = 20,
            V        = 21
        }
    }
}
