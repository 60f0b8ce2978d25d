/*
 * Thin extension methods that let the body feature template use its own verbs while the work is
 * passed to members of the shape data, tables and elements, or to the property bag. Settings no
 * member holds are written with SetS under a fixed string key. The list and dictionary settings
 * (Fcn, Flags, CellValues) are read back with TemplatePropertyBag.Get, extended and written again,
 * so repeated calls add to them. Several methods are the same call under different names, chosen
 * only to match the template's wording.
 */
using System;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the body feature template (setter 80) and setter 6 write their shapes: a
    /// shape's curve constraints and default values, an element's function entries and flags and a
    /// line's dependency and points go to the property bag; an element's proportional points and
    /// indent markings are its ordered key list
    /// (<see cref="TableDataTemplateExtensions.GetShapeElementInternalData"/>), a point added or
    /// linked to it goes before its anchor (<see cref="GradeClassTemplateExtensions.Insert"/>); a
    /// row set back on its table (<c>SetRecord</c>) is added to it, a shape added to a size is a
    /// single shape of it.
    /// </summary>
    internal static class BodyFeatureTemplateExtensions
    {
        /// <summary>
        /// The two ints are stored as one Tuple under a single key, so anything reading it must
        /// unpack Item1 and Item2.
        /// </summary>
        internal static void SetConstraintsOfTwoPoint2DCurve(this ISingleShape shape, int first, int second) =>
            shape.SetS("ConstraintsOfTwoPoint2DCurve", Tuple.Create(first, second));

        internal static void AddFcn(this IShapeElement element, int fcn)
        {
            // This is a read-modify-write. If nothing is stored, or the stored value is not a
            // List<int>, the as-cast gives null and a fresh list starts holding only this entry.
            // Calls with 3 and then 7 leave [3, 7].
            var entries = TemplatePropertyBag.Get(element, "Fcn") as List<int> ?? new List<int>();
            entries.Add(fcn);
            element.SetS("Fcn", entries);
        }

        /// <summary>
        /// Returns the element's internal key data as it is, with no filtering or copying done
        /// here.
        /// </summary>
        internal static IEnumerable<Key16> Get3DProportionalPoints(this IShapeElement element) => element.GetShapeElementInternalData();

        /// <summary>
        /// Add3DProportionalPointToLinesTable, AddCell and LinkIndentMarking are all the same
        /// Insert call. The key, the anchor and addIfMissing are passed through unchanged.
        /// </summary>
        internal static void Add3DProportionalPointToLinesTable(this IShapeElement element, Key16 key, Key16 anchor, bool addIfMissing) =>
            element.Insert(key, anchor, addIfMissing);

        /// <summary>
        /// Only the int line number is stored here; no line is looked up or checked.
        /// </summary>
        internal static void DependOnShapeLine(this ITableItemRefShapeLine line, int shapeLine) => line.SetS("DependOnShapeLine", shapeLine);

        internal static void NewPoints(this ITableItemRefShapeLine line, AxisReference start, AxisReference end) =>
            line.SetS("Points", Tuple.Create(start, end));

        /// <summary>
        /// SetRecord returns table.Add's bool unchanged, exactly as AddData&lt;T&gt; does below.
        /// </summary>
        internal static bool SetRecord<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static ISingleShape AddShape(this IShapeData shapeData, IShapeSize size) => shapeData.CreateSingleShape(size);

        internal static void CreateDefaultValues(this ISingleShape shape, int first, int second) =>
            shape.SetS("DefaultValues", Tuple.Create(first, second));

        internal static void AddFlag(this IShapeElement element, Key16 flag)
        {
            // Same read-modify-write as AddFcn. Duplicates are kept, so adding the same flag twice
            // stores it twice.
            var flags = TemplatePropertyBag.Get(element, "Flags") as List<Key16> ?? new List<Key16>();
            flags.Add(flag);
            element.SetS("Flags", flags);
        }

        /// <summary>
        /// GetTableData returns its own argument, so calls chained after it act on shapeData
        /// itself.
        /// </summary>
        internal static IShapeData GetTableData(this IShapeData shapeData) => shapeData;

        /// <summary>
        /// The two AddNew overloads are chosen by their receiver. On IShapeData, AddNew goes
        /// through Set&lt;T&gt; for a table type. On a table, it only calls CreateItem, and adding
        /// the item is a separate call such as SetRecord or AddData.
        /// </summary>
        internal static T AddNew<T>(this IShapeData shapeData) where T : ITableRefBase => shapeData.Set<T>();

        internal static T AddNew<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        internal static ISizeSpecificDimensioningData NewSpecificDimension(this ITableItemRefDimensioning item) => item.CreateSizeSpecificDimensioningData();

        internal static void AddSizeSpecificDimension(this ITableItemRefDimensioning item, ISizeSpecificDimensioningData data) => item.AddSizeSpecificDimensioningData(data);

        internal static IConcreteDimensioningData NewDimensionData(this ITableItemRefDimensioning item) => item.CreateConcreteDimensioningData();

        internal static void AddDimensionData(this ITableItemRefDimensioning item, IConcreteDimensioningData data) => item.AddConcreteDimensioningData(data);

        /// <summary>
        /// NewDependency only creates the dependency. Unlike AddRule, it sets no orientation or
        /// point and does not call AddDependency.
        /// </summary>
        internal static IGradingPointDependencyRef NewDependency(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind) => item.CreateDependency(kind);

        internal static IShapeElement AddShapeElement(this ISingleShape shape) => shape.CreateBaseShapeElement();

        /// <summary>
        /// The size and the direction are stored as one pair under "Size".
        /// </summary>
        internal static void SetSize(this ISingleShape shape, int size, int direction) => shape.SetS("Size", Tuple.Create(size, direction));

        internal static void AddLineStyle(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static void SetLineStyleValid(this IShapeElement element, Key16 key, Key16 replaced, bool addIfMissing) =>
            element.SetShapeElementInternalDataReplace(key, replaced, addIfMissing);

        /// <summary>
        /// This and RefGradingPoint go through shapeData.Grading on every call. A null Grading
        /// throws NullReferenceException.
        /// </summary>
        internal static ITableRefDimensioning RefDimensioning(this IShapeData shapeData) => shapeData.Grading.TableDimensioning;

        internal static ITableRefGradingPoint RefGradingPoint(this IShapeData shapeData) => shapeData.Grading.TableGradingPoint;

        /// <summary>
        /// Despite its name, GetShapeLineName returns the shape's whole line table.
        /// </summary>
        internal static ITableRefShapeLine GetShapeLineName(this ISingleShape shape) => shape.TableShapeLine;

        /// <summary>
        /// A new item of the table, which keeps the Guid it is fetched by (template 55).
        /// </summary>
        internal static T GetNumber<T>(this ITableRefBase<T> table, Guid number) where T : ITableItemRefBase
        {
            // No lookup is done here. The Guid is only stored under "Number" in the new item's
            // property bag.
            var item = table.CreateItem();
            item.SetS("Number", number);
            return item;
        }

        internal static bool AddData<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static IConcreteDimensioningData DimensioningData(this ITableItemRefDimensioning item) => item.CreateConcreteDimensioningData();

        internal static void AddData(this ITableItemRefDimensioning item, IConcreteDimensioningData data) => item.AddConcreteDimensioningData(data);

        /// <summary>
        /// RefOriginSize writes the real BaseShapeSizeGuid member, while RefTableLine stores its
        /// Guid only in the bag.
        /// </summary>
        internal static void RefOriginSize(this ITableItemRefGradingPoint item, Guid sizeId) => item.BaseShapeSizeGuid = sizeId;

        internal static void RefTableLine(this ITableItemRefGradingPoint item, Guid line) => item.SetS("TableLine", line);

        internal static IGradingPointDependencyRef AddRule(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind, GradingPointDependencyOrientation orientation, Guid point)
        {
            // The order matters: the kind, orientation and referenced point are all set before
            // AddDependency, so the dependency is complete when it is attached. The returned
            // reference lets the caller change it further.
            var dependency = item.CreateDependency(kind);
            dependency.Orientation = orientation;
            dependency.ReferencedPointId = point;
            item.AddDependency(dependency);
            return dependency;
        }

        internal static IShapeSize NewSize(this IShapeData shapeData, string name) => shapeData.CreateShapeSize(name);

        internal static void AddCell(this IShapeElement element, Key16 key, Key16 anchor, bool addIfMissing) => element.Insert(key, anchor, addIfMissing);

        internal static void SetCellValue(this IShapeElement element, Key16 key, double value)
        {
            // This uses dictionary indexer assignment, so the last value for a key wins. Setting
            // (k, 1.5) and then (k, 2.0) leaves k at 2.0.
            var values = TemplatePropertyBag.Get(element, "CellValues") as Dictionary<Key16, double> ?? new Dictionary<Key16, double>();
            values[key] = value;
            element.SetS("CellValues", values);
        }

        internal static void LinkIndentMarking(this IShapeElement element, Key16 key, Key16 anchor, bool addIfMissing) =>
            element.Insert(key, anchor, addIfMissing);
    }
}
