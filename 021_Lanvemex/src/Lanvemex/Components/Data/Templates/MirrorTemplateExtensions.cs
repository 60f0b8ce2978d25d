using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the mirrored shape template (setter 54) writes its tables and shapes: a
    /// table's <c>AddTableItemRef(item)</c> adds the item its <c>AddTableItemRef()</c> created, a
    /// dimensioning's <c>AddDimensioningData()</c> creates a value and a point's
    /// <c>AddDependency(kind)</c> a dependency (the callers add them), a shape's offset goes to the
    /// property bag, an element's mirrored elements are its ordered key list
    /// (<see cref="TableDataTemplateExtensions.GetShapeElementInternalData"/>: a second element's
    /// display option replaces the key given, added where missing).
    /// </summary>
    internal static class MirrorTemplateExtensions
    {
        internal static bool AddTableItemRef<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static IConcreteDimensioningData AddDimensioningData(this ITableItemRefDimensioning item) => item.CreateConcreteDimensioningData();

        internal static IGradingPointDependencyRef AddDependency(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind) =>
            item.CreateDependency(kind);

        internal static void SetOffset(this ISingleShape shape, int x, int y) => shape.SetS("Offset", System.Tuple.Create(x, y));

        internal static void AddMirroredElement(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static void SetSecondElementDisplayOption(this IShapeElement element, Key16 key, Key16 replaced, bool addIfMissing) =>
            element.SetShapeElementInternalDataReplace(key, replaced, addIfMissing);
    }

    /// <summary>
    /// A shape line's colour buffer values that the template 54 sets: each keeps what is set.
    /// </summary>
    public sealed class ShapeLineColorBuffer
    {
        public int ColorCode { get; set; }

        public int Pitch { get; set; }

        public bool FilledShape { get; set; }

        public bool AddBorder { get; set; }
    }
}
