using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the line shape template (setter 59) writes its tables and shapes: a
    /// table's <c>AddItem()</c> creates an item (its <c>SetItem</c> adds it), an item's
    /// <c>AddSizeSpecific()</c>/<c>AddConcrete()</c> create an entry and a value and
    /// <c>SetSizeSpecific</c>/<c>SetConcrete</c> add them (a point's <c>SetDependency</c> is the circle template's), a line shape
    /// is a single shape of the size, its initial values go to the property bag, an element's end
    /// nodes are its ordered key list (<see cref="TableDataTemplateExtensions.GetShapeElementInternalData"/>:
    /// one cleared is taken out, a connection replaces the key given).
    /// </summary>
    internal static class LineShapeTemplateExtensions
    {
        internal static T AddItem<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        internal static ISizeSpecificDimensioningData AddSizeSpecific(this ITableItemRefDimensioning item) => item.CreateSizeSpecificDimensioningData();

        internal static void SetSizeSpecific(this ITableItemRefDimensioning item, ISizeSpecificDimensioningData data) => item.SetSizeSpecificDimensioningData(data);

        internal static IConcreteDimensioningData AddConcrete(this ITableItemRefDimensioning item) => item.CreateConcreteDimensioningData();

        internal static void SetConcrete(this ITableItemRefDimensioning item, IConcreteDimensioningData data) => item.AddConcreteDimensioningData(data);

        internal static ISingleShape AddLine(this IShapeData shapeData, IShapeSize size) => shapeData.CreateSingleShape(size);

        internal static void Initialize(this ISingleShape shape, int first, int second) => shape.SetS("Initialize", System.Tuple.Create(first, second));

        internal static void ClearEnode(this IShapeElement element, Key16 key)
        {
            var keys = (List<Key16>)element.GetShapeElementInternalData();
            keys.Remove(key);
            element.SetS("ShapeElementInternalData", keys);
        }

        internal static IEnumerable<Key16> GetItems(this IShapeElement element) => element.GetShapeElementInternalData();

        internal static void SetEnodeConnection(this IShapeElement element, Key16 key, Key16 replaced, bool addIfMissing) =>
            element.SetShapeElementInternalDataReplace(key, replaced, addIfMissing);
    }
}
