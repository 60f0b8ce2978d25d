using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the table templates (setters 34, 38, 60, 97, 99, 100 and 115) reach a shape's tables and create
    /// their items' entries: <c>Set&lt;T&gt;()</c> is the shape's grading table (a single shape's shape
    /// line table) of that type, an item's <c>AddNew()</c> creates a size entry that the template
    /// fills and adds; a new size (<c>AddNew("ShapeSizes")</c>) and a new single shape are created
    /// and added; a part added under a key (<c>AddNew(key)</c>) is the single shape's base element,
    /// the shape keeping the key; its element looked up by its code is that base element; its data,
    /// macro parameter and an element's internal keys (kept in order, replaced in place) are kept in
    /// the property bag (<see cref="TemplatePropertyBag"/>), as are a line's start and end stamps;
    /// millimetres and degrees are the numbers given; <c>Create()</c> creates an item of a table or
    /// a size of the shape, a point created on a single shape joins its <c>Elements</c>; a
    /// dimensioning's hint text is its comment.
    /// </summary>
    internal static class TableDataTemplateExtensions
    {
        internal static T Set<T>(this IShapeData shapeData) where T : ITableRefBase
        {
            var grading = shapeData.Grading;
            return new ITableRefBase[]
            {
                grading.TableMeasurement, grading.TableFormula, grading.TableDimensioning, grading.TableGradingPoint,
            }.OfType<T>().First();
        }

        internal static ISizeSpecificMeasurementOrFormulaData AddNew(this ITableItemRefMeasurementOrFormulaBase item) => item.CreateSizeSpecificMeasurementOrFormulaData();

        internal static T Set<T>(this ISingleShape shape) where T : ITableRefBase => new ITableRefBase[] { shape.TableShapeLine }.OfType<T>().First();

        internal static ISizeSpecificDimensioningData AddNew(this ITableItemRefDimensioning item) => item.CreateSizeSpecificDimensioningData();

        internal static IShapeSize AddNew(this IShapeData shapeData, string collection) => shapeData.CreateShapeSize();

        internal static IEnumerable<ISingleShape> GetSingleShapes(this IShapeData shapeData, IShapeSize size) => size.SingleShapes;

        internal static ISingleShape AddNewSingleShape(this IShapeData shapeData, IShapeSize size) => shapeData.CreateSingleShape(size);

        internal static IShapeElement AddNew(this ISingleShape shape, int key)
        {
            shape.ShapeKey = key;
            return shape.CreateBaseShapeElement();
        }

        internal static IShapeElement GetShapeElement(this ISingleShape shape, int code) => shape.BaseShapeElement;

        internal static void SetSingleShapeData(this ISingleShape shape, Guid id, uint first, uint second) => shape.SetS("SingleShapeData", Tuple.Create(id, first, second));

        internal static void SetShapeElementInputType(this ISingleShape shape, ShapeInputType inputType) => shape.ShapeInputType = inputType;

        internal static void SetShapeElementMacroNameGuidParameter(this ISingleShape shape, Guid id) => shape.SetS("ShapeElementMacroNameGuidParameter", id);

        internal static void SetShapeMirrorType(this IShapeElement element, ShapeMirrorType mirrorType) => element.MirrorType = mirrorType;

        internal static IEnumerable<Key16> GetShapeElementInternalData(this IShapeElement element) =>
            TemplatePropertyBag.Get(element, "ShapeElementInternalData") as List<Key16> ?? new List<Key16>();

        internal static void SetShapeElementInternalDataAdd(this IShapeElement element, Key16 key)
        {
            var keys = (List<Key16>)element.GetShapeElementInternalData();
            keys.Add(key);
            element.SetS("ShapeElementInternalData", keys);
        }

        /// <summary>
        /// Puts the key in the place of the replaced one; where the element holds no such key, the
        /// key is added when <paramref name="addIfMissing"/> is set.
        /// </summary>
        internal static void SetShapeElementInternalDataReplace(this IShapeElement element, Key16 key, Key16 replaced, bool addIfMissing)
        {
            var keys = (List<Key16>)element.GetShapeElementInternalData();
            var index = keys.IndexOf(replaced);
            if (index >= 0)
            {
                keys[index] = key;
            }
            else if (addIfMissing)
            {
                keys.Add(key);
            }

            element.SetS("ShapeElementInternalData", keys);
        }

        internal static T Create<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        internal static IShapeSize Create(this IShapeData shapeData) => shapeData.CreateShapeSize();

        internal static void Create(this ISingleShape shape, int id, int key, InputType inputType) => shape.Elements.Add(new ShapePoint(id, key, inputType));

        internal static void SetHintText(this ITableItemRefDimensioning item, string text) => item.Comment = text;

        internal static void SetMainLine(this ITableItemRefShapeLine line, ShapeMainLineType mainLineType) => line.ShapeMainLineType = mainLineType;

        internal static void SetLocation(this ITableItemRefShapeLine line, LineLocation location) => line.LineLocationForMainLine = location;

        internal static void SetStartLineStamp(this ITableItemRefShapeLine line, int first, int second, int third) => line.SetS("StartLineStamp", Tuple.Create(first, second, third));

        internal static void SetEndLineStamp(this ITableItemRefShapeLine line, int first, int second, int third) => line.SetS("EndLineStamp", Tuple.Create(first, second, third));

        // The segment template 60's forms: an item, entry or dependency added by Add...() is created
        // and added; a shape's elements (and its tolerance elements) are all its elements, its base
        // element created where it has none; an element's reference and tolerance element keys are
        // its internal keys (as setter 99's).

        internal static ITableItemRefDimensioning AddTableItemRefDimensioning(this ITableRefDimensioning table) => table.AddCreated(table.CreateItem());

        internal static ITableItemRefGradingPoint AddTableItemRefGradingPoint(this ITableRefGradingPoint table) => table.AddCreated(table.CreateItem());

        internal static ITableItemRefShapeLine AddTableItemRefShapeLine(this ITableRefShapeLine table) => table.AddCreated(table.CreateItem());

        private static T AddCreated<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase
        {
            table.Add(item);
            return item;
        }

        internal static ISizeSpecificDimensioningData AddSizeSpecificDimensioningData(this ITableItemRefDimensioning item)
        {
            var data = item.CreateSizeSpecificDimensioningData();
            item.AddSizeSpecificDimensioningData(data);
            WaistRiseTemplateExtensions.RecordOwner(data, item);
            return data;
        }

        internal static IConcreteDimensioningData AddConcreteDimensioning(this ITableItemRefDimensioning item)
        {
            var data = item.CreateConcreteDimensioningData();
            item.AddConcreteDimensioningData(data);
            return data;
        }

        internal static IGradingPointDependencyRef AddGradingPointDependencyRef(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind)
        {
            var dependency = item.CreateDependency(kind);
            item.AddDependency(dependency);
            return dependency;
        }

        internal static IShapeSize AddShapeSize(this IShapeData shapeData, string name) => shapeData.CreateShapeSize(name);

        internal static IEnumerable<ISingleShape> Shapes(this IShapeSize size) => size.SingleShapes;

        internal static ISingleShape AddSingleShape(this IShapeData shapeData, IShapeSize size) => shapeData.CreateSingleShape(size);

        internal static IEnumerable<IShapeElement> ShapeElements(this ISingleShape shape)
        {
            if (shape.BaseShapeElement == null)
            {
                shape.CreateBaseShapeElement();
            }

            return shape.AllShapeElements;
        }

        internal static IEnumerable<IShapeElement> ToleranceShapeElements(this ISingleShape shape) => shape.ShapeElements();

        internal static ITableRefShapeLine TableRefShapeLine(this ISingleShape shape) => shape.TableShapeLine;

        internal static void AddReferenceShapeElement(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static IEnumerable<Key16> ToleranceShapeElements(this IShapeElement element) => element.GetShapeElementInternalData();

        internal static void CreateToleranceElement(this IShapeElement element, Key16 key, Key16 replaced, bool addIfMissing) => element.SetShapeElementInternalDataReplace(key, replaced, addIfMissing);

        // The segment template 38's forms: its tables are the grading's, a table's item made by
        // Add...() is only created (the template adds it with AddTableItem); an element's index
        // points and segment keys are its internal keys (as setter 99's); a shape's relative
        // offset is kept in the property bag.

        internal static ITableRefDimensioning AddDimensioningTableRef(this IGradingData grading) => grading.TableDimensioning;

        internal static ITableRefGradingPoint AddGradingPointTableRef(this IGradingData grading) => grading.TableGradingPoint;

        internal static ITableItemRefDimensioning AddDimensioningTableItemRef(this ITableRefDimensioning table) => table.CreateItem();

        internal static ITableItemRefGradingPoint AddGradingPointTableItemRef(this ITableRefGradingPoint table) => table.CreateItem();

        internal static ITableItemRefShapeLine AddSegmentDescriptor(this ITableRefShapeLine table) => table.CreateItem();

        internal static void AddIndexPoint(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static IEnumerable<Key16> GetAllSegmentRefKeys(this IShapeElement element) => element.GetShapeElementInternalData();

        internal static void UpdateSegmentDescriptorValue(this IShapeElement element, Key16 key, Key16 replaced, bool addIfMissing) => element.SetShapeElementInternalDataReplace(key, replaced, addIfMissing);

        internal static void SetRelativeOffset(this ISingleShape shape, int x, int y) => shape.SetS("RelativeOffset", Tuple.Create(x, y));

        // The segment template 34's forms: the template's earlier data that it removes are the
        // dimensionings with an entry for its size; an element's basic shape part keys are its
        // internal keys (as setter 99's); a shape's mounting point and a line's token list are kept
        // in the property bag.

        internal static void RemoveTemplateData(this IGradingData grading, Guid sizeId)
        {
            var table = grading.TableDimensioning;
            foreach (var item in table.Where(i => i.SizeSpecificDimensioningDataCollection.Any(d => d.ShapeSizeId == sizeId)).ToList())
            {
                table.Remove(item);
            }
        }

        internal static void AddBasicShapePartKey(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static void SetBasicShapePartKeyAccomodated(this IShapeElement element, Key16 key, Key16 replaced, bool addIfMissing) => element.SetShapeElementInternalDataReplace(key, replaced, addIfMissing);

        internal static void NewShapeMountingPoint(this ISingleShape shape, int key, int index) => shape.SetS("ShapeMountingPoint" + key, index);

        internal static ShapeLineTokenList GetTokenList(this ITableItemRefShapeLine line)
        {
            if (!(TemplatePropertyBag.Get(line, "TokenList") is ShapeLineTokenList tokens))
            {
                tokens = new ShapeLineTokenList();
                line.SetS("TokenList", tokens);
            }

            return tokens;
        }

        // The segment template 115's forms: a line added by AddNewRefShapeLine() is created and
        // added; an element's control points and layer ids are its internal keys (as setter 99's);
        // a shape's input operation thickness is kept in the property bag.

        internal static ITableItemRefShapeLine AddNewRefShapeLine(this ITableRefShapeLine table) => table.AddCreated(table.CreateItem());

        internal static void AddNewControlPoint(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static void SetOperationThickness(this IShapeElement element, Key16 key, Key16 replaced, bool addIfMissing) => element.SetShapeElementInternalDataReplace(key, replaced, addIfMissing);

        internal static void SetInputOperationThickness(this ISingleShape shape, int first, int second) => shape.SetS("InputOperationThickness", Tuple.Create(first, second));

        internal static Key16 AsKey16(this int value) => new Key16((ushort)value);

        internal static double AsMillimeter(this int value) => value;

        internal static double AsAngle(this int value) => value;
    }
}
