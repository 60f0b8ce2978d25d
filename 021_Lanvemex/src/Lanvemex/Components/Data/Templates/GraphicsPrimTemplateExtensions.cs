using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the graphics primitive template (setter 98) writes its tables and shapes:
    /// a size entry's <c>AddConcreteDimensioningData()</c> creates a value on the entry's
    /// dimensioning and adds it (the entry made by the shared
    /// <see cref="TableDataTemplateExtensions.AddSizeSpecificDimensioningData(ITableItemRefDimensioning)"/>,
    /// which records its dimensioning), a table's <c>AddGradingPointRef()</c> creates a point, a
    /// graphics primitive shape is a single shape of the size, its control point goes to the
    /// property bag, an element's main line tags are its ordered key list
    /// (<see cref="TableDataTemplateExtensions.GetShapeElementInternalData"/>: set as a whole, a
    /// tag's type replaces the key given), a line's key 8 line data line is the line itself.
    /// </summary>
    internal static class GraphicsPrimTemplateExtensions
    {
        internal static IConcreteDimensioningData AddConcreteDimensioningData(this ISizeSpecificDimensioningData data)
        {
            var item = WaistRiseTemplateExtensions.Owner(data);
            var concrete = item.CreateConcreteDimensioningData();
            item.AddConcreteDimensioningData(concrete);
            return concrete;
        }

        internal static T AddGradingPointRef<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        internal static ISingleShape AddGraphicsPrimShape(this IShapeData shapeData, IShapeSize size) => shapeData.CreateSingleShape(size);

        internal static void AddSpecificControlPoint(this ISingleShape shape, string first, string second) =>
            shape.SetS("SpecificControlPoint", System.Tuple.Create(first, second));

        internal static IEnumerable<Key16> GetAllMainLineTags(this IShapeElement element) => element.GetShapeElementInternalData();

        internal static IEnumerable<Key16> GetAllMainLineTags(this ISingleShape shape) =>
            shape.BaseShapeElement?.GetShapeElementInternalData() ?? Enumerable.Empty<Key16>();

        internal static void SetMainLineTags(this IShapeElement element, Key16[] tags) => element.SetS("ShapeElementInternalData", tags.ToList());

        internal static void SetMainLineTagType(this IShapeElement element, Key16 key, Key16 replaced, bool addIfMissing) =>
            element.SetShapeElementInternalDataReplace(key, replaced, addIfMissing);

        internal static ITableItemRefShapeLine GetKey8LineDataLine(this ITableItemRefShapeLine line) => line;
    }

    /// <summary>
    /// The reads of the template 98's texts from the hidden string pool (its
    /// <c>GemStrFunc.fnGemStr</c>, given a pool offset): they hand on to <c>A.HUJ</c>.
    /// </summary>
    internal static class GemStrFunc
    {
        internal static string fnGemStr(int offset) => A.HUJ.J(offset);
    }
}
