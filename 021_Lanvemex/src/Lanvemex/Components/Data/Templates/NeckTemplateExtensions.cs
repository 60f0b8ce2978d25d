using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the basic-data template 56 writes its tables and shapes: an item's
    /// <c>NewSizeSpecificValue()</c>/<c>SetSizeSpecificValue</c> create and add its size entry, a
    /// dimensioning's <c>SetConcreteDimensioning</c> adds its concrete entry, a grading point's
    /// <c>AddDependencyRefs</c> its dependency; a size made under a key is named by it, a shape made
    /// for a size a single shape of it, its line and mark tables its own; a shape's grading point
    /// binding goes to the property bag, and an element's exchanged key takes the other's place in
    /// its key list.
    /// </summary>
    internal static class NeckTemplateExtensions
    {
        internal static ISizeSpecificMeasurementOrFormulaData NewSizeSpecificValue(this ITableItemRefMeasurementOrFormulaBase item) =>
            item.CreateSizeSpecificMeasurementOrFormulaData();

        internal static void SetSizeSpecificValue(this ITableItemRefMeasurementOrFormulaBase item, ISizeSpecificMeasurementOrFormulaData data) =>
            item.AddSizeSpecificMeasurementOrFormulaData(data);

        internal static ISizeSpecificDimensioningData NewSizeSpecificValue(this ITableItemRefDimensioning item) => item.CreateSizeSpecificDimensioningData();

        internal static void SetSizeSpecificValue(this ITableItemRefDimensioning item, ISizeSpecificDimensioningData data) =>
            item.AddSizeSpecificDimensioningData(data);

        internal static void SetConcreteDimensioning(this ITableItemRefDimensioning item, IConcreteDimensioningData data) => item.AddConcreteDimensioningData(data);

        internal static void AddDependencyRefs(this ITableItemRefGradingPoint item, IGradingPointDependencyRef dependency) => item.AddDependency(dependency);

        internal static IShapeSize NewShapeSize(this IShapeData shapeData, Key16 key) => shapeData.CreateShapeSize(key.ToString());

        internal static ISingleShape NewSingleShape(this IShapeData shapeData, IShapeSize size) => shapeData.CreateSingleShape(size);

        internal static void SetGradingPointBinding(this ISingleShape shape, int slot, int handle) => shape.SetS("GradingPointBinding" + slot, handle);

        internal static ITableRefShapeLine AccessShapeLines(this ISingleShape shape) => shape.TableShapeLine;

        internal static ITableRefShapeMark AccessShapeMarks(this ISingleShape shape) => shape.TableShapeMark;

        internal static void Exchange(this IShapeElement element, Key16 key, Key16 other, bool addIfMissing) =>
            element.SetShapeElementInternalDataReplace(key, other, addIfMissing);
    }
}
