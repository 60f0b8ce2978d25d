using System;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The steps through which the templates that keep their values in the hidden pools (132, 133)
    /// write a new shape's dimensionings: the values are read from the constant and string pools
    /// (<c>A.CUJ</c>/<c>A.HUJ</c>), the rest hands on to the grading tables and their items.
    /// </summary>
    internal static class TelrozoTemplateSetter
    {
        internal static string GetString(int offset) => A.HUJ.J(offset);

        internal static int GetInt32(int offset) => A.CUJ.J(offset);

        internal static double GetDouble(int offset) => A.CUJ.acqt(offset);

        internal static Key16 ParseKey16(string text) => Key16.Parse(text);

        /// <summary>
        /// Parses a template or type key: the callers read the same text as a size Guid.
        /// </summary>
        internal static Guid ParseKey(string text) => new Guid(text);

        internal static IGradingData GetTables(IShapeData shapeData) => shapeData.Grading;

        /// <summary>
        /// The template's key is the size its entries are written for.
        /// </summary>
        internal static void SetTemplateKey(IGradingData tables, Guid key) => tables.SelectedShapeSizeId = key;

        internal static ITableRefDimensioning GetRefDimensioning(IGradingData tables) => tables.TableDimensioning;

        internal static ITableItemRefDimensioning CreateItem(ITableRefDimensioning table) => table.CreateItem();

        internal static void AddItem(ITableRefDimensioning table, ITableItemRefDimensioning item) => table.AddItem(item);

        internal static void SetActive(ITableItemRefDimensioning item, bool active) => item.IsUsed = active;

        internal static void SetKey(ITableItemRefDimensioning item, Key16 key) => item.Key = key;

        internal static void SetTypeKey(ITableItemRefDimensioning item, Guid key) => item.ShapeTypeControlId = key;

        /// <summary>
        /// The reference key is the measurement the dimensioning shows, the optional key its formula.
        /// </summary>
        internal static void SetReferenceKey(ITableItemRefDimensioning item, Key16 key) => item.MeasurementKey = key;

        internal static void SetOptionalKey(ITableItemRefDimensioning item, Key16 key) => item.FormulaKey = key;

        internal static ISizeSpecificDimensioningData CreateSizeSpecificData(ITableItemRefDimensioning item) => item.CreateSizeSpecificDimensioningData();

        internal static void SetSizeId(ISizeSpecificDimensioningData data, Guid id) => data.ShapeSizeId = id;

        internal static void SetSizeSpecificData(ITableItemRefDimensioning item, ISizeSpecificDimensioningData data) => item.AddSizeSpecificDimensioningData(data);

        internal static IConcreteDimensioningData CreateConcreteData(ITableItemRefDimensioning item) => item.CreateConcreteDimensioningData();

        internal static void AddConcreteData(ITableItemRefDimensioning item, IConcreteDimensioningData data) => item.AddConcreteDimensioningData(data);

        /// <summary>
        /// A range runs from one grading point to another, with its lower and upper tolerance.
        /// </summary>
        internal static void SetFromKey(IConcreteDimensioningData data, Key16 key) => data.StartGradingPointKey = key;

        internal static void SetToKey(IConcreteDimensioningData data, Key16 key) => data.EndGradingPointKey = key;

        internal static void SetLowerValue(IConcreteDimensioningData data, double value) => data.ToleranceMinus = value;

        internal static void SetUpperValue(IConcreteDimensioningData data, double value) => data.TolerancePlus = value;
    }
}
