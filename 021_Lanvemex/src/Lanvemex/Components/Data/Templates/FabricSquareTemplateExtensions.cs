using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the fabric square template (setter 22) writes its tables and shapes: a
    /// table's <c>Add...TableItem()</c> creates an item (added by <c>AddTableItem(item)</c>); a
    /// measurement's or formula's reference row is a size entry it creates and adds, a dimensioning's
    /// reference row a size entry it creates (assigned back), its storage a size entry it creates and
    /// adds, its value sets the concrete entries; a grading point's applied dependency is created and
    /// added; a size-dependent shape is a new shape size, a shape dependent on it a single shape of
    /// that size of the kind given; a line shape's line element is its base element, its priority
    /// keys the element's ordered key list, its line and mark data rows its shape line and shape
    /// mark tables' items (created and added).
    /// </summary>
    internal static class FabricSquareTemplateExtensions
    {
        internal static ISizeSpecificMeasurementOrFormulaData AddReferenceMeasurementOrFormula(this ITableItemRefMeasurementOrFormulaBase item) =>
            item.AppendSizeSpecificMeasurementOrFormulaData();

        internal static ITableItemRefFormula AddFormulaTextTableItem(this ITableRefFormula table) => table.CreateItem();

        internal static ITableItemRefDimensioning AddDimensionTableItem(this ITableRefDimensioning table) => table.CreateItem();

        internal static ISizeSpecificDimensioningData AddReferenceData(this ITableItemRefDimensioning item) => item.CreateSizeSpecificDimensioningData();

        internal static ISizeSpecificDimensioningData AddDimensionStorage(this ITableItemRefDimensioning item) => item.Append();

        internal static IGradingPointDependencyRef ApplyGradingPointDependendy(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind)
        {
            var dependency = item.CreateDependency(kind);
            item.AddDependency(dependency);
            return dependency;
        }

        internal static void ApplyShapeTELROZOKey(this ITableItemRefFabricPiece item, SingleShapeKind kind) => item.ShapeKind = kind;

        internal static void SetMetaData(this IShapeData shapeData, string key, CustomMetaData value) => shapeData.MetaData.SetCustomMetaData(key, value);

        internal static IShapeSize AddSizeDependendShape(this IShapeData shapeData, string name) => shapeData.CreateShapeSize(name);

        internal static ISingleShape AddSingleShapeDependendOnSize(this IShapeData shapeData, IShapeSize size, SingleShapeKind kind)
        {
            var shape = shapeData.CreateSingleShape(size);
            shape.Type = kind;
            return shape;
        }

        internal static IShapeElement AddLineElement(this ISingleShape shape) => shape.CreateBaseShapeElement();

        internal static void ApplyKeyAsPriority(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static ITableItemRefShapeLine AddLineData(this ISingleShape shape)
        {
            var line = shape.TableShapeLine.CreateItem();
            shape.TableShapeLine.Add(line);
            return line;
        }

        internal static ITableItemRefShapeMark AddMarkData(this ISingleShape shape)
        {
            var mark = shape.TableShapeMark.CreateItem();
            shape.TableShapeMark.Add(mark);
            return mark;
        }

        internal static ITableItemRefShapeMark AddMarkData(this ISingleShape shape, Key16 key)
        {
            var mark = shape.TableShapeMark.CreateItem();
            mark.Key = key;
            shape.TableShapeMark.Add(mark);
            return mark;
        }
    }

    /// <summary>
    /// The keys under which a template (setter 22) keeps its shape's custom meta data: each key is
    /// its own name.
    /// </summary>
    internal static class StandardMetaDataIdentifier
    {
        internal const string LegacyShape = "LegacyShape";
    }
}
