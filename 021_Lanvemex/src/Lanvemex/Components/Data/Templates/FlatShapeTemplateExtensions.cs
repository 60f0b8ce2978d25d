using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the flat shape template (setter 57) writes its tables and shapes: a
    /// table's <c>NewItemRef()</c> creates an item (the table's <c>Add</c> adds it), an item's
    /// <c>Get...</c>/<c>Set...</c> size entry (<see cref="SetupTemplateExtensions"/> adds it) and dependency create and add them, a flat shape is a
    /// single shape of the size, its default views go to the property bag, an element's points are
    /// its ordered key list (<see cref="TableDataTemplateExtensions.GetShapeElementInternalData"/>:
    /// a point updated replaces the key given, added where missing).
    /// </summary>
    internal static class FlatShapeTemplateExtensions
    {
        internal static T NewItemRef<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        internal static ISizeSpecificDimensioningData GetSizeSpecificDimensioningData(this ITableItemRefDimensioning item) =>
            item.CreateSizeSpecificDimensioningData();

        internal static IGradingPointDependencyRef GetGradingPointDependencyRef(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind) =>
            item.CreateDependency(kind);

        internal static void SetGradingPointDependencyRef(this ITableItemRefGradingPoint item, IGradingPointDependencyRef dependency) =>
            item.AddDependency(dependency);

        internal static ISingleShape NewFlatShape(this IShapeData shapeData, IShapeSize size) => shapeData.CreateSingleShape(size);

        internal static void SetDefaultViews(this ISingleShape shape, int first, int second) =>
            shape.SetS("DefaultViews", System.Tuple.Create(first, second));

        internal static void AddPoint(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static void UpdatePoint(this IShapeElement element, Key16 key, Key16 replaced, bool addIfMissing) =>
            element.SetShapeElementInternalDataReplace(key, replaced, addIfMissing);
    }

    /// <summary>
    /// A shape line's extrusion direction angles that the template 57 sets: each keeps what is set.
    /// </summary>
    public sealed class ShapeLineExtrusionDirectionPoints
    {
        public double InclusionAngle { get; set; }

        public bool IsInclusionAngleActive { get; set; }

        public double SedAngle { get; set; }

        public bool IsSedAngleActive { get; set; }
    }
}
