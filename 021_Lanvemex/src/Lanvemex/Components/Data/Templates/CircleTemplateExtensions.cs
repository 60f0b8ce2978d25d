using System;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the template 82 writes its circle shapes: <c>New...()</c> on a table or
    /// item creates the item or entry that <c>Set...</c>/<c>Add</c> adds; a new shape size gets its
    /// name and base flag, a shape appended to a size is a single shape of it, the shape line table
    /// of a shape is its <see cref="ISingleShape.TableShapeLine"/>; an element's shape points are
    /// its ordered key list (<see cref="TableDataTemplateExtensions.SetShapeElementInternalDataAdd"/>);
    /// a shape's UI data and a line's reference dimension go to the property bag.
    /// </summary>
    internal static class CircleTemplateExtensions
    {
        internal static ITableItemRefDimensioning NewTableItemRefDimensioning(this ITableRefDimensioning table) => table.CreateItem();

        internal static ISizeSpecificDimensioningData NewSizeSpecificDimensioningData(this ITableItemRefDimensioning item) => item.CreateSizeSpecificDimensioningData();

        internal static void SetSizeSpecificDimensioning(this ITableItemRefDimensioning item, ISizeSpecificDimensioningData data) => item.AddSizeSpecificDimensioningData(data);

        internal static IConcreteDimensioningData NewConcreteDimensioningData(this ITableItemRefDimensioning item) => item.CreateConcreteDimensioningData();

        internal static void SetItemSizeData(this ITableItemRefDimensioning item, IConcreteDimensioningData data) => item.AddConcreteDimensioningData(data);

        internal static ITableItemRefGradingPoint NewTableItemRefGradingPoint(this ITableRefGradingPoint table) => table.CreateItem();

        internal static IGradingPointDependencyRef NewGradingPointDependencyRef(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind) => item.CreateDependency(kind);

        internal static void SetDependency(this ITableItemRefGradingPoint item, IGradingPointDependencyRef dependency) => item.AddDependency(dependency);

        internal static IShapeSize NewShapeSize(this IShapeData shapeData, string name, bool isBase)
        {
            var size = shapeData.CreateShapeSize(name);
            size.IsBase = isBase;
            return size;
        }

        internal static ISingleShape AppendInitialShape(this IShapeData shapeData, IShapeSize size) => shapeData.CreateSingleShape(size);

        internal static void AddUiData(this ISingleShape shape, int first, int second) => shape.SetS("UiData", Tuple.Create(first, second));

        internal static void AddShapePoint(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static void InsertShapePoint(this IShapeElement element, Key16 key, Key16 replaced, bool addIfMissing) =>
            element.SetShapeElementInternalDataReplace(key, replaced, addIfMissing);

        internal static ITableRefShapeLine NewTableRefShapeLine(this ISingleShape shape) => shape.TableShapeLine;

        internal static ITableItemRefShapeLine NewTableItemRefShapeLine(this ITableRefShapeLine table) => table.CreateItem();

        internal static void SetRefDimension(this ITableItemRefShapeLine line, int dimensioningId, int edgeId) =>
            line.SetS("RefDimension", Tuple.Create(dimensioningId, edgeId));
    }
}
