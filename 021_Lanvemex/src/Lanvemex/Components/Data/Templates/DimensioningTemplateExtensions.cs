using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the reference-row templates (70 to 72) read their values from the hidden
    /// pools (<c>A.HUJ</c> for texts, <c>A.CUJ</c> for numbers) and write a shape's dimensionings:
    /// each hands on to the grading dimensioning table and its items; the settings the items hold
    /// nowhere are kept in the item's property bag (<see cref="TemplatePropertyBag"/>).
    /// </summary>
    internal static class DimensioningTemplateExtensions
    {
        internal static string Translate(this int offset) => A.HUJ.J(offset);

        internal static int DecodeInt32(this int offset) => A.CUJ.J(offset);

        internal static double DecodeValue(this int offset) => A.CUJ.acqt(offset);

        /// <summary>
        /// The shape the template fills.
        /// </summary>
        internal static IShapeData Get(this IShapeData shapeData) => shapeData;

        internal static void SetName(this IShapeData shapeData, string name) => shapeData.MetaData.Name = name;

        internal static ITableRefDimensioning GetTable(this IShapeData shapeData) => shapeData.Grading.TableDimensioning;

        internal static ITableItemRefDimensioning New(this ITableRefDimensioning table) => table.CreateItem();

        internal static ISizeSpecificDimensioningData New(this ITableItemRefDimensioning item) => item.CreateSizeSpecificDimensioningData();

        internal static IConcreteDimensioningData NewConcrete(this ITableItemRefDimensioning item) => item.CreateConcreteDimensioningData();

        internal static void Add(this ITableItemRefDimensioning item, ISizeSpecificDimensioningData data) => item.AddSizeSpecificDimensioningData(data);

        internal static void Add(this ITableItemRefDimensioning item, IConcreteDimensioningData data) => item.AddConcreteDimensioningData(data);

        internal static void SetID(this ISizeSpecificDimensioningData data, Guid id) => data.ShapeSizeId = id;

        internal static void SetFuncReference(this ITableItemRefDimensioning item, string formula) => item.FormulaReference = formula;

        internal static void SetAltText(this ITableItemRefDimensioning item, string text) => item.Description = text;

        internal static void SetUseReference(this ITableItemRefDimensioning item, bool value) => item.SetS("UseReference", value);

        internal static void SetHorAlignFunction(this ITableItemRefDimensioning item, string value) => item.SetS("HorAlignFunction", value);

        internal static void SetAltKey(this ITableItemRefDimensioning item, Key16? key) => item.SetS("AltKey", key);

        internal static void SetValue(this IConcreteDimensioningData data, double value) => data.Value = value;

        internal static void SetUseFunction(this IConcreteDimensioningData data, string value) => data.SetS("UseFunction", value);

        internal static void SetFuncText(this IConcreteDimensioningData data, string value) => data.SetS("FuncText", value);

        internal static void SetComment(this IConcreteDimensioningData data, double value) => data.SetS("Comment", value);
    }
}
