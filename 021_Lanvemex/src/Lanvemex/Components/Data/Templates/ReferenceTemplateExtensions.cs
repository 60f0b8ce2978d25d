using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the template 30 writes its reference rows and shapes: a table's
    /// <c>AddRowItem()</c> creates an item and <c>AddRowItem(item)</c>/<c>SetRowItem(item)</c> add it;
    /// a dimensioning's weight data is its size entry and its concrete data its value, each created
    /// by <c>Add...()</c> and added by <c>Set...</c>; a grading point's dependency is made with its
    /// kind, orientation and the id of the point it refers to; a shape's element added is its base
    /// element, its line table is its <see cref="ISingleShape.TableShapeLine"/>, its reference ids go
    /// to the property bag; an element's coordinates are its ordered key list.
    /// </summary>
    internal static class ReferenceTemplateExtensions
    {
        internal static T AddRowItem<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        internal static void AddRowItem<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static void SetRowItem<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static ISizeSpecificDimensioningData AddWeightDimensioningData(this ITableItemRefDimensioning item) => item.CreateSizeSpecificDimensioningData();

        internal static void SetWeightDimensioningData(this ITableItemRefDimensioning item, ISizeSpecificDimensioningData data) => item.AddSizeSpecificDimensioningData(data);

        internal static IConcreteDimensioningData AddConcreteDimensioningData(this ITableItemRefDimensioning item) => item.CreateConcreteDimensioningData();

        internal static void SetConcreteDimensioningData(this ITableItemRefDimensioning item, IConcreteDimensioningData data) => item.AddConcreteDimensioningData(data);

        internal static IGradingPointDependencyRef AddDependency(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind, GradingPointDependencyOrientation orientation, Guid pointId)
        {
            var dependency = item.CreateDependency(kind);
            dependency.Orientation = orientation;
            dependency.ReferencedPointId = pointId;
            return dependency;
        }

        internal static void ReferenceId(this ISingleShape shape, params int[] ids) => shape.SetS("ReferenceId", ids);

        internal static IShapeElement AddElement(this ISingleShape shape) => shape.CreateBaseShapeElement();

        internal static ITableRefShapeLine AccessShapeLineElementDefinition(this ISingleShape shape) => shape.TableShapeLine;

        internal static void AddCoordinate(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static void AddOrRemoveCoordinate(this IShapeElement element, Key16 key, Key16 replaced, bool addIfMissing) =>
            element.SetShapeElementInternalDataReplace(key, replaced, addIfMissing);
    }
}
