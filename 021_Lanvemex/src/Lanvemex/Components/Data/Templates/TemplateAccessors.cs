using System;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    // The accessors through which the pooled templates (TelrozoTemplateSetter14To17.cs: setters 14 to 17, TelrozoTemplateSetter18And19.cs: setters 18
    // and 19) read their values and write a shape's measurements, formulas and dimensionings.
    // The values come from the hidden pools (A.StringTable, A.CUJ); the rest hands on to the shape's
    // grading tables and their items, as the same steps of the pooled setters 132 and 133 do.

    /// <summary>
    /// The shape's grading data, which holds its tables and its template's size.
    /// </summary>
    internal static class ShapeDataAccessor
    {
        internal static IGradingData GetParms(IShapeData shapeData) => shapeData.Grading;
    }

    /// <summary>
    /// The template's size list, the size its entries are written for.
    /// </summary>
    internal static class MiscParmsAccessor
    {
        internal static void SetList(IGradingData parms, Guid list) => parms.SelectedShapeSizeId = list;
    }

    /// <summary>
    /// A stored size list or type key, which the callers also read as a size Guid.
    /// </summary>
    internal static class ListParser
    {
        internal static Guid Parse(string text) => new Guid(text);
    }

    internal static class SpecParser
    {
        internal static Key16 ParseKey(string text) => Key16.Parse(text);
    }

    /// <summary>
    /// The numbers of the constant pool: an integer (a flag) or a double.
    /// </summary>
    internal static class IntBoolParser
    {
        internal static int GetInt(int offset) => A.CUJ.J(offset);

        internal static double GetValue(int offset) => A.CUJ.acqt(offset);
    }

    internal static class TableAccessor
    {
        internal static ITableRefMeasurement GetMeasurementTable(IGradingData parms) => parms.TableMeasurement;

        internal static ITableRefFormula GetFormulaTable(IGradingData parms) => parms.TableFormula;

        internal static ITableRefDimensioning GetDimensioningTable(IGradingData parms) => parms.TableDimensioning;

        internal static void AddItem<T>(ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.AddItem(item);
    }

    internal static class MeasurementTableAccessor
    {
        internal static ITableItemRefMeasurement CreateItem(ITableRefMeasurement table) => table.CreateItem();
    }

    internal static class FormulaTableAccessor
    {
        internal static ITableItemRefFormula CreateItem(ITableRefFormula table) => table.CreateItem();
    }

    internal static class DimensioningTableAccessor
    {
        internal static ITableItemRefDimensioning CreateItem(ITableRefDimensioning table) => table.CreateItem();
    }

    /// <summary>
    /// An item's flag (whether it is used), type list, keys and text.
    /// </summary>
    internal static class TableItemAccessor
    {
        internal static void SetMeasurementFlag(ITableItemRefMeasurement item, bool active) => item.IsUsed = active;

        internal static void SetDimensioningFlag(ITableItemRefDimensioning item, bool active) => item.IsUsed = active;

        internal static void SetList(ITableItemRefMeasurementOrFormulaBase item, Guid list) => item.ShapeTypeControlId = list;

        internal static void SetDimensioningList(ITableItemRefDimensioning item, Guid list) => item.ShapeTypeControlId = list;

        internal static void SetKey(ITableItemRefBase item, Key16 key) => item.Key = key;

        internal static void SetText(ITableItemRefMeasurementOrFormulaBase item, string text) => item.Description = text;

        /// <summary>
        /// The reference key is the measurement the dimensioning shows, the optional key its formula.
        /// </summary>
        internal static void SetReferenceKey(ITableItemRefDimensioning item, Key16 key) => item.MeasurementKey = key;

        internal static void SetOptionalKey(ITableItemRefDimensioning item, Key16? key) => item.FormulaKey = key;
    }

    /// <summary>
    /// An item's size entry: the one it holds, or a new one, which <c>SetSizeSpecificData</c> adds.
    /// </summary>
    internal static class TableItemParmsAccessor
    {
        internal static ISizeSpecificMeasurementOrFormulaData GetSizeSpecificData(ITableItemRefMeasurementOrFormulaBase item) =>
            item.SizeSpecificMeasurementOrFormulaDataCollection.FirstOrDefault() ?? item.CreateSizeSpecificMeasurementOrFormulaData();

        internal static void SetSizeSpecificData(ITableItemRefMeasurementOrFormulaBase item, ISizeSpecificMeasurementOrFormulaData data)
        {
            if (!item.SizeSpecificMeasurementOrFormulaDataCollection.Contains(data))
            {
                item.AddSizeSpecificMeasurementOrFormulaData(data);
            }
        }
    }

    internal static class DimTableItemRefParmsAccessor
    {
        internal static ISizeSpecificDimensioningData GetSizeSpecificData(ITableItemRefDimensioning item) =>
            item.SizeSpecificDimensioningDataCollection.FirstOrDefault() ?? item.CreateSizeSpecificDimensioningData();

        internal static void SetSizeSpecificData(ITableItemRefDimensioning item, ISizeSpecificDimensioningData data)
        {
            if (!item.SizeSpecificDimensioningDataCollection.Contains(data))
            {
                item.AddSizeSpecificDimensioningData(data);
            }
        }

        internal static IConcreteDimensioningData CreateConcreteData(ITableItemRefDimensioning item) => item.CreateConcreteDimensioningData();

        internal static void AddConcreteData(ITableItemRefDimensioning item, IConcreteDimensioningData data) => item.AddConcreteDimensioningData(data);
    }

    internal static class SizeData
    {
        internal static void SetMeasurementId(ISizeSpecificMeasurementOrFormulaData data, Guid id) => data.ShapeSizeId = id;

        internal static void SetMeasurementValue(ISizeSpecificMeasurementOrFormulaData data, double value) => data.LengthInCm = value;

        internal static void SetDimensioningId(ISizeSpecificDimensioningData data, Guid id) => data.ShapeSizeId = id;
    }

    /// <summary>
    /// A range from one grading point to another, with its lower and upper tolerance.
    /// </summary>
    internal static class ConcreteDataAccessor
    {
        internal static void SetFirstKey(IConcreteDimensioningData data, Key16 key) => data.StartGradingPointKey = key;

        internal static void SetSecondKey(IConcreteDimensioningData data, Key16 key) => data.EndGradingPointKey = key;

        internal static void SetFirstValue(IConcreteDimensioningData data, double value) => data.ToleranceMinus = value;

        internal static void SetSecondValue(IConcreteDimensioningData data, double value) => data.TolerancePlus = value;
    }

    internal static class FormulaTableItemAccessor
    {
        internal static void SetFormula(ITableItemRefFormula item, string formula) => item.FormulaExpression = formula;

        internal static void SetUsedReferences(ITableItemRefFormula item, UsedMeasurementOrFormulaReference[] references) => item.UsedMeasurementOrFormula = references;
    }
}
