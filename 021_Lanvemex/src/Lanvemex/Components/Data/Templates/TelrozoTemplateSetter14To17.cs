/*
 * Fills a shape's parameters with fixed template content in four variants, each a sealed class
 * whose SetTemplateData runs the same three steps in order. It sets a list on the shape's misc
 * parameters, builds one measurement-table item and adds it, then builds one formula-table item
 * and adds it. Every literal is fetched at run time, texts through StringTable.Get and numbers
 * through IntBoolParser, so the integer arguments in the calls are lookup indices rather than the
 * data itself. The variants differ in the formula text, the number of used references and the
 * indices behind flags and values, while the list, key, text and id lookups are the same in all
 * four.
 */
using System;
using System.Runtime.InteropServices;
using A;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    // ReSharper disable once InconsistentNaming
    [Guid("578113d9-f756-493b-b246-6e97a0bd3cc6")]
    public sealed class TelrozoTemplateSetter14 : ITelrozoTemplateSetter
    {
        public TelrozoTemplateSetter14()
        {
        }

        /// <summary>
        /// Nothing here checks for items already in the tables, so every call runs AddItem once on
        /// the measurement table and once on the formula table for newly created items.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            {
                var miscParms = ShapeDataAccessor.GetParms(shapeData);
                // The text at index 135272 is parsed here as a list and later passed to new Guid
                // as the size-specific id of both items, so the same text must satisfy
                // ListParser.Parse and the Guid string format.
                MiscParmsAccessor.SetList(miscParms, ListParser.Parse(StringTable.Get(135272)));
            }
            {
                // The item is created from the table, fully configured, and only then passed to
                // AddItem; any new setter for this item belongs before that call.
                ITableRefMeasurement measTableRef = TableAccessor.GetMeasurementTable(ShapeDataAccessor.GetParms(shapeData));
                ITableItemRefMeasurement measTableItemRef = MeasurementTableAccessor.CreateItem(measTableRef);
                // Any nonzero int gives true: 1 and -1 both set the flag, and only 0 clears it.
                TableItemAccessor.SetMeasurementFlag(measTableItemRef, IntBoolParser.GetInt(122048) != 0);
                TableItemAccessor.SetList(measTableItemRef, ListParser.Parse(StringTable.Get(142490)));
                TableItemAccessor.SetKey(measTableItemRef, SpecParser.ParseKey(StringTable.Get(137875)));
                TableItemAccessor.SetText(measTableItemRef, StringTable.Get(137884));
                {
                    // The size-specific data is read from the item, given an id and a value, and
                    // handed back through SetSizeSpecificData before AddItem runs; the value comes
                    // from GetValue, unlike the flag, which uses GetInt.
                    ISizeSpecificMeasurementOrFormulaData sizeSpecificData = TableItemParmsAccessor.GetSizeSpecificData(measTableItemRef);
                    // new Guid throws FormatException when the text is not in a Guid format; the
                    // method would then stop before AddItem, with the misc list already set and
                    // the formula table not yet reached.
                    SizeData.SetMeasurementId(sizeSpecificData, new Guid(StringTable.Get(135272)));
                    SizeData.SetMeasurementValue(sizeSpecificData, IntBoolParser.GetValue(122052));
                    TableItemParmsAccessor.SetSizeSpecificData(measTableItemRef, sizeSpecificData);
                }
                TableAccessor.AddItem(measTableRef, measTableItemRef);
            }
            // The formula table is fetched once, outside the item block, and used both to create
            // the item and to add it.
            ITableRefFormula formulaTableRef = TableAccessor.GetFormulaTable(ShapeDataAccessor.GetParms(shapeData));
            {
                ITableItemRefFormula formulaTableItemRef = FormulaTableAccessor.CreateItem(formulaTableRef);
                FormulaTableItemAccessor.SetFormula(formulaTableItemRef, StringTable.Get(142563));
                // The array length comes from one lookup and each slot index from its own lookup.
                // An index outside 0 to length-1 throws IndexOutOfRangeException, and any slot no
                // assignment reaches keeps the element type's default: with length 3 and indices 0
                // and 2, slot 1 stays default, and with indices 1 and 1 the second entry
                // overwrites the first.
                UsedMeasurementOrFormulaReference[] usedEntries = new UsedMeasurementOrFormulaReference[IntBoolParser.GetInt(122060)];
                // Each entry pairs a bool, true for any nonzero int, with a Key16 built from an
                // int cast to ushort; in the default unchecked context the cast keeps the low 16
                // bits, so 70000 becomes 4464 and -1 becomes 65535.
                usedEntries[IntBoolParser.GetInt(122064)] = new UsedMeasurementOrFormulaReference(IntBoolParser.GetInt(122068) != 0, new Key16((ushort)IntBoolParser.GetInt(122072)));
                usedEntries[IntBoolParser.GetInt(122076)] = new UsedMeasurementOrFormulaReference(IntBoolParser.GetInt(122080) != 0, new Key16((ushort)IntBoolParser.GetInt(122084)));
                // The used references are attached before the list, key and text; after this the
                // formula item follows the same list, key, text and size-specific steps as the
                // measurement item.
                FormulaTableItemAccessor.SetUsedReferences(formulaTableItemRef, usedEntries);
                
                TableItemAccessor.SetList(formulaTableItemRef, ListParser.Parse(StringTable.Get(142490)));
                TableItemAccessor.SetKey(formulaTableItemRef, SpecParser.ParseKey(StringTable.Get(141074)));
                TableItemAccessor.SetText(formulaTableItemRef, StringTable.Get(141085));
                {
                    // The same get, change and set-back sequence as for the measurement item, with
                    // the same id text but its own value lookup.
                    ISizeSpecificMeasurementOrFormulaData sizeSpecificData = TableItemParmsAccessor.GetSizeSpecificData(formulaTableItemRef);
                    SizeData.SetMeasurementId(sizeSpecificData, new Guid(StringTable.Get(135272)));
                    SizeData.SetMeasurementValue(sizeSpecificData, IntBoolParser.GetValue(122088));
                    TableItemParmsAccessor.SetSizeSpecificData(formulaTableItemRef, sizeSpecificData);
                }
                // AddItem runs last, after every field of the formula item has been set.
                TableAccessor.AddItem(formulaTableRef, formulaTableItemRef);
            }
        }
    }

    // ReSharper disable once InconsistentNaming
    [Guid("59e31d3d-cbb5-4df7-9a8e-69bd1b383cf7")]
    public sealed class TelrozoTemplateSetter15 : ITelrozoTemplateSetter
    {
        public TelrozoTemplateSetter15()
        {
        }

        /// <summary>
        /// Same layout as TelrozoTemplateSetter14, but the formula uses one used reference instead of
        /// two. Every table index here is different, even where the structure matches.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            {
                var miscParms = ShapeDataAccessor.GetParms(shapeData);
                MiscParmsAccessor.SetList(miscParms, ListParser.Parse(StringTable.Get(135272)));
            }
            {
                ITableRefMeasurement measTableRef = TableAccessor.GetMeasurementTable(ShapeDataAccessor.GetParms(shapeData));
                ITableItemRefMeasurement measTableItemRef = MeasurementTableAccessor.CreateItem(measTableRef);
                // Only the flag and value lookup indices differ from the measurement item in
                // TelrozoTemplateSetter14; the list, key, text and id texts are the same.
                TableItemAccessor.SetMeasurementFlag(measTableItemRef, IntBoolParser.GetInt(122096) != 0);
                TableItemAccessor.SetList(measTableItemRef, ListParser.Parse(StringTable.Get(142490)));
                TableItemAccessor.SetKey(measTableItemRef, SpecParser.ParseKey(StringTable.Get(137875)));
                TableItemAccessor.SetText(measTableItemRef, StringTable.Get(137884));
                {
                    ISizeSpecificMeasurementOrFormulaData sizeSpecificData = TableItemParmsAccessor.GetSizeSpecificData(measTableItemRef);
                    SizeData.SetMeasurementId(sizeSpecificData, new Guid(StringTable.Get(135272)));
                    SizeData.SetMeasurementValue(sizeSpecificData, IntBoolParser.GetValue(122100));
                    TableItemParmsAccessor.SetSizeSpecificData(measTableItemRef, sizeSpecificData);
                }
                TableAccessor.AddItem(measTableRef, measTableItemRef);
            }
            ITableRefFormula formulaTableRef = TableAccessor.GetFormulaTable(ShapeDataAccessor.GetParms(shapeData));
            {
                ITableItemRefFormula formulaTableItemRef = FormulaTableAccessor.CreateItem(formulaTableRef);
                // The formula text comes from index 141041, the only text lookup in this method
                // that differs from TelrozoTemplateSetter14.
                FormulaTableItemAccessor.SetFormula(formulaTableItemRef, StringTable.Get(141041));
                // Both the length and the single slot index come from lookups; if the length is
                // greater than one, every slot except the assigned one keeps its default value.
                UsedMeasurementOrFormulaReference[] usedEntries = new UsedMeasurementOrFormulaReference[IntBoolParser.GetInt(122108)];
                usedEntries[IntBoolParser.GetInt(122112)] = new UsedMeasurementOrFormulaReference(IntBoolParser.GetInt(122116) != 0, new Key16((ushort)IntBoolParser.GetInt(122120)));
                FormulaTableItemAccessor.SetUsedReferences(formulaTableItemRef, usedEntries);
                
                TableItemAccessor.SetList(formulaTableItemRef, ListParser.Parse(StringTable.Get(142490)));
                TableItemAccessor.SetKey(formulaTableItemRef, SpecParser.ParseKey(StringTable.Get(141074)));
                TableItemAccessor.SetText(formulaTableItemRef, StringTable.Get(141085));
                {
                    ISizeSpecificMeasurementOrFormulaData sizeSpecificData = TableItemParmsAccessor.GetSizeSpecificData(formulaTableItemRef);
                    SizeData.SetMeasurementId(sizeSpecificData, new Guid(StringTable.Get(135272)));
                    SizeData.SetMeasurementValue(sizeSpecificData, IntBoolParser.GetValue(122124));
                    TableItemParmsAccessor.SetSizeSpecificData(formulaTableItemRef, sizeSpecificData);
                }
                TableAccessor.AddItem(formulaTableRef, formulaTableItemRef);
            }
        }
    }

    // ReSharper disable once InconsistentNaming
    [Guid("b0211b6e-4fb1-4927-aa18-ad7e6c9c7093")]
    public sealed class TelrozoTemplateSetter16 : ITelrozoTemplateSetter
    {
        public TelrozoTemplateSetter16()
        {
        }

        /// <summary>
        /// Same layout as TelrozoTemplateSetter14, with six used references for the formula.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            {
                var miscParms = ShapeDataAccessor.GetParms(shapeData);
                MiscParmsAccessor.SetList(miscParms, ListParser.Parse(StringTable.Get(135272)));
            }
            {
                ITableRefMeasurement measTableRef = TableAccessor.GetMeasurementTable(ShapeDataAccessor.GetParms(shapeData));
                ITableItemRefMeasurement measTableItemRef = MeasurementTableAccessor.CreateItem(measTableRef);
                // As in the other variants, the measurement item differs from
                // TelrozoTemplateSetter14 only in its flag and value lookups.
                TableItemAccessor.SetMeasurementFlag(measTableItemRef, IntBoolParser.GetInt(122132) != 0);
                TableItemAccessor.SetList(measTableItemRef, ListParser.Parse(StringTable.Get(142490)));
                TableItemAccessor.SetKey(measTableItemRef, SpecParser.ParseKey(StringTable.Get(137875)));
                TableItemAccessor.SetText(measTableItemRef, StringTable.Get(137884));
                {
                    ISizeSpecificMeasurementOrFormulaData sizeSpecificData = TableItemParmsAccessor.GetSizeSpecificData(measTableItemRef);
                    SizeData.SetMeasurementId(sizeSpecificData, new Guid(StringTable.Get(135272)));
                    SizeData.SetMeasurementValue(sizeSpecificData, IntBoolParser.GetValue(122136));
                    TableItemParmsAccessor.SetSizeSpecificData(measTableItemRef, sizeSpecificData);
                }
                TableAccessor.AddItem(measTableRef, measTableItemRef);
            }
            ITableRefFormula formulaTableRef = TableAccessor.GetFormulaTable(ShapeDataAccessor.GetParms(shapeData));
            {
                ITableItemRefFormula formulaTableItemRef = FormulaTableAccessor.CreateItem(formulaTableRef);
                FormulaTableItemAccessor.SetFormula(formulaTableItemRef, StringTable.Get(142608));
                // There are six assignments, each with its own index lookup. Six distinct entries
                // need a length of at least six and six different indices; otherwise a repeated
                // index overwrites an earlier entry, or an index past the end throws.
                UsedMeasurementOrFormulaReference[] usedEntries = new UsedMeasurementOrFormulaReference[IntBoolParser.GetInt(122144)];
                usedEntries[IntBoolParser.GetInt(122148)] = new UsedMeasurementOrFormulaReference(IntBoolParser.GetInt(122152) != 0, new Key16((ushort)IntBoolParser.GetInt(122156)));
                usedEntries[IntBoolParser.GetInt(122160)] = new UsedMeasurementOrFormulaReference(IntBoolParser.GetInt(122164) != 0, new Key16((ushort)IntBoolParser.GetInt(122168)));
                usedEntries[IntBoolParser.GetInt(122172)] = new UsedMeasurementOrFormulaReference(IntBoolParser.GetInt(122176) != 0, new Key16((ushort)IntBoolParser.GetInt(122180)));
                usedEntries[IntBoolParser.GetInt(122184)] = new UsedMeasurementOrFormulaReference(IntBoolParser.GetInt(122188) != 0, new Key16((ushort)IntBoolParser.GetInt(122192)));
                usedEntries[IntBoolParser.GetInt(122196)] = new UsedMeasurementOrFormulaReference(IntBoolParser.GetInt(122200) != 0, new Key16((ushort)IntBoolParser.GetInt(122204)));
                usedEntries[IntBoolParser.GetInt(122208)] = new UsedMeasurementOrFormulaReference(IntBoolParser.GetInt(122212) != 0, new Key16((ushort)IntBoolParser.GetInt(122216)));
                FormulaTableItemAccessor.SetUsedReferences(formulaTableItemRef, usedEntries);
                
                TableItemAccessor.SetList(formulaTableItemRef, ListParser.Parse(StringTable.Get(142490)));
                TableItemAccessor.SetKey(formulaTableItemRef, SpecParser.ParseKey(StringTable.Get(141074)));
                TableItemAccessor.SetText(formulaTableItemRef, StringTable.Get(141085));
                {
                    ISizeSpecificMeasurementOrFormulaData sizeSpecificData = TableItemParmsAccessor.GetSizeSpecificData(formulaTableItemRef);
                    SizeData.SetMeasurementId(sizeSpecificData, new Guid(StringTable.Get(135272)));
                    // The formula item's value lookup here is 122220, while its key, text and id
                    // texts match those of the other variants.
                    SizeData.SetMeasurementValue(sizeSpecificData, IntBoolParser.GetValue(122220));
                    TableItemParmsAccessor.SetSizeSpecificData(formulaTableItemRef, sizeSpecificData);
                }
                TableAccessor.AddItem(formulaTableRef, formulaTableItemRef);
            }
        }
    }

    // ReSharper disable once InconsistentNaming
    [Guid("e41ebfe6-b72b-40dd-90d8-366def4919cc")]
    public sealed class TelrozoTemplateSetter17 : ITelrozoTemplateSetter
    {
        public TelrozoTemplateSetter17()
        {
        }

        /// <summary>
        /// Same layout as TelrozoTemplateSetter14, with five used references for the formula.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            {
                var miscParms = ShapeDataAccessor.GetParms(shapeData);
                MiscParmsAccessor.SetList(miscParms, ListParser.Parse(StringTable.Get(135272)));
            }
            {
                ITableRefMeasurement measTableRef = TableAccessor.GetMeasurementTable(ShapeDataAccessor.GetParms(shapeData));
                ITableItemRefMeasurement measTableItemRef = MeasurementTableAccessor.CreateItem(measTableRef);
                // As in the other variants, the measurement item differs from
                // TelrozoTemplateSetter14 only in its flag and value lookups.
                TableItemAccessor.SetMeasurementFlag(measTableItemRef, IntBoolParser.GetInt(122228) != 0);
                TableItemAccessor.SetList(measTableItemRef, ListParser.Parse(StringTable.Get(142490)));
                TableItemAccessor.SetKey(measTableItemRef, SpecParser.ParseKey(StringTable.Get(137875)));
                TableItemAccessor.SetText(measTableItemRef, StringTable.Get(137884));
                {
                    ISizeSpecificMeasurementOrFormulaData sizeSpecificData = TableItemParmsAccessor.GetSizeSpecificData(measTableItemRef);
                    SizeData.SetMeasurementId(sizeSpecificData, new Guid(StringTable.Get(135272)));
                    SizeData.SetMeasurementValue(sizeSpecificData, IntBoolParser.GetValue(122232));
                    TableItemParmsAccessor.SetSizeSpecificData(measTableItemRef, sizeSpecificData);
                }
                TableAccessor.AddItem(measTableRef, measTableItemRef);
            }
            ITableRefFormula formulaTableRef = TableAccessor.GetFormulaTable(ShapeDataAccessor.GetParms(shapeData));
            {
                ITableItemRefFormula formulaTableItemRef = FormulaTableAccessor.CreateItem(formulaTableRef);
                FormulaTableItemAccessor.SetFormula(formulaTableItemRef, StringTable.Get(142742));
                // There are five assignments, each with its own index lookup, so five distinct
                // entries need a length of at least five and five different indices, by the same
                // rules as TelrozoTemplateSetter14.
                UsedMeasurementOrFormulaReference[] usedEntries = new UsedMeasurementOrFormulaReference[IntBoolParser.GetInt(122240)];
                usedEntries[IntBoolParser.GetInt(122244)] = new UsedMeasurementOrFormulaReference(IntBoolParser.GetInt(122248) != 0, new Key16((ushort)IntBoolParser.GetInt(122252)));
                usedEntries[IntBoolParser.GetInt(122256)] = new UsedMeasurementOrFormulaReference(IntBoolParser.GetInt(122260) != 0, new Key16((ushort)IntBoolParser.GetInt(122264)));
                usedEntries[IntBoolParser.GetInt(122268)] = new UsedMeasurementOrFormulaReference(IntBoolParser.GetInt(122272) != 0, new Key16((ushort)IntBoolParser.GetInt(122276)));
                usedEntries[IntBoolParser.GetInt(122280)] = new UsedMeasurementOrFormulaReference(IntBoolParser.GetInt(122284) != 0, new Key16((ushort)IntBoolParser.GetInt(122288)));
                usedEntries[IntBoolParser.GetInt(122292)] = new UsedMeasurementOrFormulaReference(IntBoolParser.GetInt(122296) != 0, new Key16((ushort)IntBoolParser.GetInt(122300)));
                FormulaTableItemAccessor.SetUsedReferences(formulaTableItemRef, usedEntries);
                
                TableItemAccessor.SetList(formulaTableItemRef, ListParser.Parse(StringTable.Get(142490)));
                TableItemAccessor.SetKey(formulaTableItemRef, SpecParser.ParseKey(StringTable.Get(141074)));
                TableItemAccessor.SetText(formulaTableItemRef, StringTable.Get(141085));
                {
                    ISizeSpecificMeasurementOrFormulaData sizeSpecificData = TableItemParmsAccessor.GetSizeSpecificData(formulaTableItemRef);
                    SizeData.SetMeasurementId(sizeSpecificData, new Guid(StringTable.Get(135272)));
                    SizeData.SetMeasurementValue(sizeSpecificData, IntBoolParser.GetValue(122304));
                    TableItemParmsAccessor.SetSizeSpecificData(formulaTableItemRef, sizeSpecificData);
                }
                // AddItem is called after the used references, list, key, text and size-specific
                // data are all in place.
                TableAccessor.AddItem(formulaTableRef, formulaTableItemRef);
            }
        }
    }
}
