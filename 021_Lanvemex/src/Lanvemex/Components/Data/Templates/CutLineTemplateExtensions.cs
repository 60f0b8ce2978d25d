using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the template 51 writes its tables and cut pieces: the shape's tables are
    /// the grading's, <c>AddNew(false)</c> creates an item that <c>AddOrSetReference</c>/<c>Replace</c>
    /// add; an item's size data is its first size entry (created where none) that <c>SetSpec</c> adds,
    /// its entity kind and value the entry's size id and length, a dimensioning's new spec and text
    /// are size and concrete entries it creates and adds, a grading point's new dependency one it
    /// creates and adds; a new shape is a single shape of the size, its curves and marks its tables,
    /// an element's points its key list (a moved point put before or after the anchor); the shape's
    /// entity and update stamp and a dependency's ids go to the property bag.
    /// </summary>
    internal static class CutLineTemplateExtensions
    {
        internal static ITableRefMeasurement GetMeasurements(this IShapeData shapeData) => shapeData.Grading.TableMeasurement;

        internal static ITableRefFormula GetFormulas(this IShapeData shapeData) => shapeData.Grading.TableFormula;

        internal static ITableRefDimensioning GetDimensionings(this IShapeData shapeData) => shapeData.Grading.TableDimensioning;

        internal static ITableRefGradingPoint GetGradingPoints(this IShapeData shapeData) => shapeData.Grading.TableGradingPoint;

        internal static ITableRefFabricPiece GetPieces(this IShapeData shapeData) => shapeData.Grading.TableFabricPiece;

        internal static T AddNew<T>(this ITableRefBase<T> table, bool add) where T : ITableItemRefBase
        {
            var item = table.CreateItem();
            if (add)
            {
                table.Add(item);
            }

            return item;
        }

        internal static bool AddOrSetReference<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static bool Replace<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static ISizeSpecificMeasurementOrFormulaData GetSizeSpecificData(this ITableItemRefMeasurementOrFormulaBase item) =>
            item.SizeSpecificMeasurementOrFormulaDataCollection.FirstOrDefault() ?? item.CreateSizeSpecificMeasurementOrFormulaData();

        internal static void SetSpec(this ITableItemRefMeasurementOrFormulaBase item, ISizeSpecificMeasurementOrFormulaData data)
        {
            if (!item.SizeSpecificMeasurementOrFormulaDataCollection.Contains(data))
            {
                item.AddSizeSpecificMeasurementOrFormulaData(data);
            }
        }

        internal static void SetEntityKindId(this ISizeSpecificMeasurementOrFormulaData data, System.Guid kind) => data.ShapeSizeId = kind;

        internal static void SetValue(this ISizeSpecificMeasurementOrFormulaData data, double value) => data.LengthInCm = value;

        internal static void SetUsedMeasurements(this ITableItemRefFormula item, UsedMeasurementOrFormulaReference[] references) => item.UsedMeasurementOrFormula = references;

        internal static ISizeSpecificDimensioningData AddNewSpec(this ITableItemRefDimensioning item)
        {
            var data = item.CreateSizeSpecificDimensioningData();
            item.AddSizeSpecificDimensioningData(data);
            return data;
        }

        internal static IConcreteDimensioningData AddNewConcreteDimensioningData(this ITableItemRefDimensioning item)
        {
            var data = item.CreateConcreteDimensioningData();
            item.AddConcreteDimensioningData(data);
            return data;
        }

        internal static IGradingPointDependencyRef AddNew(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind)
        {
            var dependency = item.CreateDependency(kind);
            item.AddDependency(dependency);
            return dependency;
        }

        internal static void AddDependencyId(this IGradingPointDependencyRef dependency, int id)
        {
            var ids = TemplatePropertyBag.Get(dependency, "DependencyIds") as List<int> ?? new List<int>();
            ids.Add(id);
            dependency.SetS("DependencyIds", ids);
        }

        internal static CustomMetaData GetOrAddCustomData(this IShapeMetaData metaData, string key) => metaData.GetCustomMetaData(key);

        internal static void Set(this IShapeMetaData metaData, string key, CustomMetaData value) => metaData.SetCustomMetaData(key, value);

        internal static IShapeSize AddNewSize(this IShapeData shapeData, string name) => shapeData.CreateShapeSize(name);

        internal static ISingleShape AddNewShape(this IShapeData shapeData, IShapeSize size) => shapeData.CreateSingleShape(size);

        internal static void SetEntityGsk(this ISingleShape shape, int entity, int gsk) => shape.SetS("EntityGsk", new[] { entity, gsk });

        internal static void SetLastUpdateStamp(this ISingleShape shape, int stamp) => shape.SetS("LastUpdateStamp", stamp);

        internal static ITableRefShapeLine GetCurves(this ISingleShape shape) => shape.TableShapeLine;

        internal static ITableRefShapeMark GetShapeMarks(this ISingleShape shape) => shape.TableShapeMark;

        internal static IEnumerable<Key16> GetPoints(this IShapeElement element) => element.GetShapeElementInternalData();

        /// <summary>
        /// Puts the key before or after the anchor in the element's key list (at its end where the
        /// anchor isn't in it), taking it out of its old place.
        /// </summary>
        internal static void Move(this IShapeElement element, Key16 key, Key16 anchor, bool before)
        {
            var keys = (List<Key16>)element.GetShapeElementInternalData();
            keys.Remove(key);
            var index = keys.IndexOf(anchor);
            if (index < 0)
            {
                keys.Add(key);
            }
            else
            {
                keys.Insert(before ? index : index + 1, key);
            }

            element.SetS("ShapeElementInternalData", keys);
        }
    }

    /// <summary>
    /// A line's link label (the template 51's): its text, text id and element and segment kinds,
    /// each kept as set.
    /// </summary>
    public sealed class LinkLabel
    {
        public int TextId { get; set; }

        public int ConcreteElementKindId { get; set; }

        public int SegmentKindId { get; set; }

        public string Text { get; set; }
    }

    /// <summary>
    /// The entity kinds the template 51 binds its sizes and entries to (its name).
    /// </summary>
    internal static class EntityKindIdsV50
    {
        internal const string ShapeByKind = "ShapeByKind";
    }

    /// <summary>
    /// The meta data keys of the template 51: each key is its own name.
    /// </summary>
    internal static class KnownMetaDatasV60
    {
        internal const string Helper = "Helper";
    }
}
