using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the recurve template (setter 134) writes its rows and shapes, beside the
    /// ones it shares with the other templates: a measurement's or formula's size entries
    /// (<c>Data.Value.SizeSpecificData</c>) are created and added as a dimensioning's are; an
    /// element's used points are its ordered key list (<c>AddUsedPoint</c> appends a key,
    /// <c>SetUsedAtPoints</c> puts a key in the place of the one given, else adds it when the flag
    /// is set).
    /// </summary>
    internal static class RecurveTemplateExtensions
    {
        internal static ISizeSpecificMeasurementOrFormulaData CreateSizeSpecificData(this ITableItemRefMeasurementOrFormulaBase item) =>
            item.CreateSizeSpecificMeasurementOrFormulaData();

        internal static void AddSizeData(this ITableItemRefMeasurementOrFormulaBase item, ISizeSpecificMeasurementOrFormulaData data) =>
            item.AddSizeSpecificMeasurementOrFormulaData(data);

        internal static void AddUsedPoint(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static void SetUsedAtPoints(this IShapeElement element, Key16 key, Key16 replaced, bool addIfMissing) =>
            element.SetShapeElementInternalDataReplace(key, replaced, addIfMissing);
    }
}
