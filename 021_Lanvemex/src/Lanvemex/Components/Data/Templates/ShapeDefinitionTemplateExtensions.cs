using System;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The visibility a template (setter 90) gives a shape with its basic information.
    /// </summary>
    public enum Visibility
    {
        ALWAYS
    }

    /// <summary>
    /// A visibility variable of a style line, which a template (setter 90) creates on the line and
    /// then gives its id; keeps what is set.
    /// </summary>
    public sealed class VisibilityVarRef
    {
        public int VarId { get; set; }
    }

    /// <summary>
    /// The forms in which the template 90 writes a shape: a table's <c>Create...Ref()</c> is its
    /// <c>CreateItem</c> and <c>Add...Ref</c>/<c>AddShapeItem</c> its <c>Add</c>; an item's data,
    /// origin and actual dimensioning are added as its size entry and concrete data, a grading
    /// point's dependency item as its dependency; a single shape made for a number or under another
    /// shape is a new single shape keeping that number or parent in the property bag
    /// (<see cref="TemplatePropertyBag"/>), its style connector is its shape line table, its shape
    /// element its base element, its basic information its input type (the rest in the bag); an
    /// element's variables and a line's visibility variables are lists in the bag.
    /// </summary>
    internal static class ShapeDefinitionTemplateExtensions
    {
        internal static T CreateSizeSpecificMeasurementOrFormulaRef<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        internal static T CreateMeasurementOrFormulaRef<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        internal static T CreateDimensioningRef<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        internal static T CreateGradingPointRef<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        internal static T CreateShapeItemRef<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        internal static void AddMeasurementOrFormulaRef<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static void AddDimensioningRef<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static void AddGradingPointRef<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static void AddShapeItem<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static void AddMeasurementOrFormulaData(this ITableItemRefMeasurementOrFormulaBase item, ISizeSpecificMeasurementOrFormulaData data) => item.AddSizeSpecificMeasurementOrFormulaData(data);

        internal static ISizeSpecificDimensioningData CreateSizeSpecificDimensioningRefData(this ITableItemRefDimensioning item) => item.CreateSizeSpecificDimensioningData();

        internal static void AddOriginAssociation(this ITableItemRefDimensioning item, ISizeSpecificDimensioningData data) => item.AddSizeSpecificDimensioningData(data);

        internal static void AddActualDimensioning(this ITableItemRefDimensioning item, IConcreteDimensioningData data) => item.AddConcreteDimensioningData(data);

        internal static IGradingPointDependencyRef CreateGradingPointsDependencyRefItem(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind) => item.CreateDependency(kind);

        internal static void AddGradingPointDependencyItem(this ITableItemRefGradingPoint item, IGradingPointDependencyRef dependency) => item.AddDependency(dependency);

        internal static ISingleShape CreateSingleShape(this IShapeData shapeData, int key)
        {
            var shape = shapeData.CreateSingleShape();
            shape.SetS("Key", key);
            return shape;
        }

        internal static ISingleShape CreateSingleShape(this IShapeData shapeData, ISingleShape parent)
        {
            var shape = shapeData.CreateSingleShape();
            shape.SetS("Parent", parent);
            return shape;
        }

        internal static ITableRefShapeLine CreateShapeStyleConnector(this ISingleShape shape) => shape.TableShapeLine;

        internal static void SetBasicInformation(this ISingleShape shape, int first, int second, Visibility visibility, ShapeInputType inputType, int color)
        {
            shape.ShapeInputType = inputType;
            shape.SetS("BasicInformation", Tuple.Create(first, second, visibility, color));
        }

        internal static IShapeElement CreateShapeElement(this ISingleShape shape) => shape.CreateBaseShapeElement();

        internal static void AddVar(this IShapeElement element, int id)
        {
            var vars = TemplatePropertyBag.Get(element, "Vars") as List<int> ?? new List<int>();
            vars.Add(id);
            element.SetS("Vars", vars);
        }

        /// <summary>
        /// Removes the variable from the element's list; the element id and the flag it is given
        /// with are kept beside it.
        /// </summary>
        internal static void RemoveVar(this IShapeElement element, Key16 id, Key16 elementId, bool value)
        {
            var vars = TemplatePropertyBag.Get(element, "Vars") as List<int> ?? new List<int>();
            vars.Remove(id.Key);
            element.SetS("Vars", vars);
            element.SetS("RemovedVar", Tuple.Create(id, elementId, value));
        }

        internal static VisibilityVarRef CreateVisibilityVarRef(this ITableItemRefShapeLine line)
        {
            var vars = TemplatePropertyBag.Get(line, "VisibilityVars") as List<VisibilityVarRef> ?? new List<VisibilityVarRef>();
            var var = new VisibilityVarRef();
            vars.Add(var);
            line.SetS("VisibilityVars", vars);
            return var;
        }
    }
}
