/*
 * Gives the template a fixed set of calls for writing a shape, and forwards each call to the shape
 * model. A call whose value has a matching model member assigns that member directly. Every other
 * call passes a string key and the value to SetS. Table rows follow a create, fill, insert order:
 * AddTableItemRef or AddGradingPointDependency returns an object, the setters fill it, and
 * InsertTableItemRef or InsertDependency attaches it. Attachments and connections are list-valued:
 * each call reads the list back from TemplatePropertyBag and grows it by one element.
 */
using System;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the template 53 writes a shape: its header (<c>ShapeInformation()</c>) is
    /// the shape data, whose dimensioning and grading point tables are the grading's; a table's
    /// <c>AddTableItemRef()</c> creates an item that the template fills and <c>InsertTableItemRef</c>
    /// adds; a dimensioning's designation and concrete value are added as its size entry and
    /// concrete data, their points are the value's start and end grading points; a grading point
    /// dependency made with its kind is added as the point's dependency, the point it names being
    /// its position point; a shape position on a size is a single shape of that size; a text key
    /// given to an item is its identifier; the curve, location and main line type of a segment are
    /// its main line's. The ids, codes, ranges, values, stretches, angles, attachments and
    /// connections no member holds are kept in the property bag
    /// (<see cref="TemplatePropertyBag"/>).
    /// </summary>
    internal static class ShapeInformationTemplateExtensions
    {
        /// <summary>
        /// Returns the same instance unchanged, so header writes and body writes reach one shape
        /// data object.
        /// </summary>
        internal static IShapeData ShapeInformation(this IShapeData shapeData) => shapeData;

        /// <summary>
        /// Stores the id under the "ShapeId" key. The IShapeSize overload further down assigns
        /// LanvemexShapeSizeId instead, and the receiver's static type decides which overload runs.
        /// </summary>
        internal static void SetShapeId(this IShapeData shapeData, Key16 id) => shapeData.SetS("ShapeId", id);

        internal static ITableRefDimensioning DimensioningTable(this IShapeData shapeData) => shapeData.Grading.TableDimensioning;

        internal static ITableRefGradingPoint GradingPointTable(this IShapeData shapeData) => shapeData.Grading.TableGradingPoint;

        /// <summary>
        /// Each call makes another single shape for the given size. Nothing here checks whether
        /// that size already has one.
        /// </summary>
        internal static ISingleShape AddShapePosition(this IShapeData shapeData, IShapeSize size) => shapeData.CreateSingleShape(size);

        /// <summary>
        /// Only calls CreateItem. Attaching the filled item is left to InsertTableItemRef, so the
        /// template uses the two in that order.
        /// </summary>
        internal static T AddTableItemRef<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        internal static void InsertTableItemRef<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static void SetAdditionCode(this ITableItemRefBase item, Key16 code) => item.SetS("AdditionCode", code);

        internal static void SetCalculationRuleId(this ITableItemRefBase item, Key16 id) => item.SetS("CalculationRuleId", id);

        internal static void SetIsIndividuallyGraded(this ITableItemRefDimensioning item, bool value) => item.SetS("IsIndividuallyGraded", value);

        /// <summary>
        /// Converts the key with ToString and assigns the text to Identifier. The shape line
        /// overload of SetDescription instead stores the Key16 itself under "Description".
        /// </summary>
        internal static void SetDescription(this ITableItemRefDimensioning item, Key16 key) => item.Identifier = key.ToString();

        internal static void SetRange(this ITableItemRefDimensioning item, Key16 key) => item.SetS("Range", key);

        internal static void SetRangeEnd(this ITableItemRefDimensioning item, Key16 key) => item.SetS("RangeEnd", key);

        /// <summary>
        /// Despite the Set prefix, each call passes one more size-specific data object to
        /// AddSizeSpecificDimensioningData. This mirrors InsertDimensioningConcreteData for
        /// concrete data.
        /// </summary>
        internal static void SetDimensioningConcreteData(this ITableItemRefDimensioning item, ISizeSpecificDimensioningData data) => item.AddSizeSpecificDimensioningData(data);

        internal static void InsertDimensioningConcreteData(this ITableItemRefDimensioning item, IConcreteDimensioningData data) => item.AddConcreteDimensioningData(data);

        internal static void SetUniqueId(this ISizeSpecificDimensioningData data, Key16 id) => data.SetS("UniqueId", id);

        /// <summary>
        /// Value0 goes onto the size-specific data, while Value1 and Value2 below go onto the
        /// concrete data. The three values therefore end up on two different objects.
        /// </summary>
        internal static void SetValue0(this ISizeSpecificDimensioningData data, decimal value) => data.SetS("Value0", value);

        internal static void SetXGradingValue(this ISizeSpecificDimensioningData data, int value) => data.SetS("XGradingValue", value);

        internal static void SetDimensioningPoint1Id(this IConcreteDimensioningData data, Key16 key) => data.StartGradingPointKey = key;

        internal static void SetDimensioningPoint2Id(this IConcreteDimensioningData data, Key16 key) => data.EndGradingPointKey = key;

        internal static void SetValue1(this IConcreteDimensioningData data, decimal value) => data.SetS("Value1", value);

        internal static void SetValue2(this IConcreteDimensioningData data, decimal value) => data.SetS("Value2", value);

        /// <summary>
        /// The kind is fixed when the dependency is created, and no extension here changes it
        /// later. Orientation and the referenced point are set on the returned object before
        /// InsertDependency attaches it.
        /// </summary>
        internal static IGradingPointDependencyRef AddGradingPointDependency(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind) => item.CreateDependency(kind);

        internal static void InsertDependency(this ITableItemRefGradingPoint item, IGradingPointDependencyRef dependency) => item.AddDependency(dependency);

        internal static void SetDescription(this ITableItemRefGradingPoint item, Key16 key) => item.Identifier = key.ToString();

        internal static void SetOrientation(this IGradingPointDependencyRef dependency, GradingPointDependencyOrientation orientation) => dependency.Orientation = orientation;

        internal static void SetGradingPointId(this IGradingPointDependencyRef dependency, Key16 key) => dependency.KindPositionGradingPoint = key;

        internal static void SetBaseSize(this IShapeSize size, bool isBase) => size.IsBase = isBase;

        internal static void SetShapeId(this IShapeSize size, Key16 id) => size.LanvemexShapeSizeId = id;

        /// <summary>
        /// Keeps both integers in one Tuple in argument order. For example, first = 1 and second =
        /// 2 give (1, 2), so Item1 is first and Item2 is second.
        /// </summary>
        internal static void SetShapePositionRelativeToDimPoints(this ISingleShape shape, int first, int second) => shape.SetS("ShapePositionRelativeToDimPoints", Tuple.Create(first, second));

        internal static void SetShapeElementId(this ISingleShape shape, Key16 id) => shape.SetS("ShapeElementId", id);

        internal static void AddAttachment(this IShapeElement element, Key16 key)
        {
            // If nothing is stored under "Attachments", or the stored value is not a List<Key16>,
            // the as cast yields null and a fresh empty list is used.
            var keys = TemplatePropertyBag.Get(element, "Attachments") as List<Key16> ?? new List<Key16>();
            // There is no duplicate check: adding the same key twice leaves it in the list twice.
            keys.Add(key);
            // Writes the list back under the same key, which is what stores the fresh list on the
            // first call.
            element.SetS("Attachments", keys);
        }

        internal static void SetConnection(this IShapeElement element, Key16 key, ShapePoint point, bool value)
        {
            // Uses the same read-or-create step as AddAttachment, but with a list of (key, point,
            // flag) tuples.
            var connections = TemplatePropertyBag.Get(element, "Connections") as List<Tuple<Key16, ShapePoint, bool>> ?? new List<Tuple<Key16, ShapePoint, bool>>();
            // This appends rather than replaces. Calling it for key k with true and then with
            // false leaves two tuples, (k, p, true) and (k, p, false).
            connections.Add(Tuple.Create(key, point, value));
            element.SetS("Connections", connections);
        }

        internal static void SetShapeCurveType(this ITableItemRefShapeLine line, ShapeCurveType curveType) => line.ShapeCurveTypeForMainLine = curveType;

        internal static void SetShapeMainLineType(this ITableItemRefShapeLine line, ShapeMainLineType mainLineType) => line.ShapeMainLineType = mainLineType;

        /// <summary>
        /// From here on, each line value is stored under the method name without "Set", such as
        /// "StretchFirst" or "IsFixed". A reader must use exactly those keys.
        /// </summary>
        internal static void SetStretchFirst(this ITableItemRefShapeLine line, int value) => line.SetS("StretchFirst", value);

        internal static void SetStretchLast(this ITableItemRefShapeLine line, int value) => line.SetS("StretchLast", value);

        internal static void SetGradingAccuracy(this ITableItemRefShapeLine line, int value) => line.SetS("GradingAccuracy", value);

        internal static void SetFirstAngle(this ITableItemRefShapeLine line, int value) => line.SetS("FirstAngle", value);

        internal static void SetLastAngle(this ITableItemRefShapeLine line, int value) => line.SetS("LastAngle", value);

        /// <summary>
        /// LineFirst and LineLast are decimals, while the stretch, accuracy and angle values are
        /// ints. Line values can keep fractions, but angles are whole numbers only.
        /// </summary>
        internal static void SetLineFirst(this ITableItemRefShapeLine line, decimal value) => line.SetS("LineFirst", value);

        internal static void SetLineLast(this ITableItemRefShapeLine line, decimal value) => line.SetS("LineLast", value);

        internal static void SetLineBetaFirst(this ITableItemRefShapeLine line, int value) => line.SetS("LineBetaFirst", value);

        internal static void SetGradingPointId(this ITableItemRefShapeLine line, Key16 key) => line.SetS("GradingPointId", key);

        internal static void SetDescription(this ITableItemRefShapeLine line, Key16 key) => line.SetS("Description", key);

        internal static void SetRemark(this ITableItemRefShapeLine line, Key16 key) => line.SetS("Remark", key);

        internal static void SetCommonPoint(this ITableItemRefShapeLine line, Key16 key) => line.SetS("CommonPoint", key);

        internal static void SetIsHorizontal(this ITableItemRefShapeLine line, bool value) => line.SetS("IsHorizontal", value);

        internal static void SetIsFixed(this ITableItemRefShapeLine line, bool value) => line.SetS("IsFixed", value);
    }
}
