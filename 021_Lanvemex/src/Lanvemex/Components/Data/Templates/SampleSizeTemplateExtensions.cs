using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the sample size template (setter 37) writes its tables and shapes: a
    /// table's <c>AddRow(item)</c> adds the item its <c>Add()</c> created, a shape's measurement
    /// line visibility goes to the property bag, an element's line references are its ordered key
    /// list (<see cref="TableDataTemplateExtensions.GetShapeElementInternalData"/>: a curve's
    /// visibility replaces the key given, added where missing).
    /// </summary>
    internal static class SampleSizeTemplateExtensions
    {
        internal static bool AddRow<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static void SetVisibiltyMeasurementLines(this ISingleShape shape, byte lines, int visibility) =>
            shape.SetS("VisibiltyMeasurementLines", System.Tuple.Create(lines, visibility));

        internal static void AddLineRef(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static void SetCurveVisibility(this IShapeElement element, Key16 key, Key16 replaced, bool addIfMissing) =>
            element.SetShapeElementInternalDataReplace(key, replaced, addIfMissing);
    }
}
