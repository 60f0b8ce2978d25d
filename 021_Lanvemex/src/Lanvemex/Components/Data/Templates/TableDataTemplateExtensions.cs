using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the table templates (setters 99 and 100) reach a shape's tables and create
    /// their items' entries: <c>Set&lt;T&gt;()</c> is the shape's grading table (a single shape's shape
    /// line table) of that type, an item's <c>AddNew()</c> creates a size entry that the template
    /// fills and adds; a new size (<c>AddNew("ShapeSizes")</c>) and a new single shape are created
    /// and added; a part added under a key (<c>AddNew(key)</c>) is the single shape's base element,
    /// the shape keeping the key; its element looked up by its code is that base element; its data,
    /// macro parameter and an element's internal keys (kept in order, replaced in place) are kept in
    /// the property bag (<see cref="TemplatePropertyBag"/>); millimetres and degrees are the numbers
    /// given.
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

        internal static Key16 AsKey16(this int value) => new Key16((ushort)value);

        internal static double AsMillimeter(this int value) => value;

        internal static double AsAngle(this int value) => value;
    }
}
