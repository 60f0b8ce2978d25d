using System.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the template 111 writes its setup: <c>AddTableRef...()</c> is the
    /// grading's table of that kind; <c>AddTableItemRef...()</c> (and a size entry's
    /// <c>Add...()</c>) creates the item or entry and adds it, and the form that is handed the item
    /// or entry (<c>AddTableItemRef...(item)</c>, <c>Set...(entry)</c>) adds it where it isn't held
    /// yet; a grading point's dependency added with a value is of the kind a new dependency carries
    /// (<see cref="GradingPointDependendyKind.Base"/>), the one set by index takes the place of the
    /// dependency there (appended where there is none), each value kept in the property bag; a
    /// fabric piece's protection row slots 0 and 1 are its protection rows with and without comb;
    /// the shape's meta data is its custom meta data of the key.
    /// </summary>
    internal static class SetupTemplateExtensions
    {
        internal static ITableRefMeasurement AddTableRefMeasurement(this IGradingData grading) => grading.TableMeasurement;

        internal static ITableRefFormula AddTableRefFormula(this IGradingData grading) => grading.TableFormula;

        internal static ITableRefDimensioning AddTableRefDimensioning(this IGradingData grading) => grading.TableDimensioning;

        internal static ITableRefGradingPoint AddTableRefGradingPoint(this IGradingData grading) => grading.TableGradingPoint;

        internal static ITableRefFabricPiece AddTableRefFabricPiece(this IGradingData grading) => grading.TableFabricPiece;

        internal static ITableItemRefMeasurement AddTableItemRefMeasurement(this ITableRefMeasurement table) => table.AddCreatedItem();

        internal static void AddTableMeasurementOrFormulaItemRef(this ITableRefMeasurement table, ITableItemRefMeasurement item) => table.AddIfMissing(item);

        internal static ITableItemRefFormula AddTableItemRefFormula(this ITableRefFormula table) => table.AddCreatedItem();

        internal static void AddTableItemRefFormula(this ITableRefFormula table, ITableItemRefFormula item) => table.AddIfMissing(item);

        internal static void AddTableItemRefDimensioning(this ITableRefDimensioning table, ITableItemRefDimensioning item) => table.AddIfMissing(item);

        internal static void AddTableItemRefGradingPoint(this ITableRefGradingPoint table, ITableItemRefGradingPoint item) => table.AddIfMissing(item);

        internal static ITableItemRefFabricPiece AddTableItemRefFabricPiece(this ITableRefFabricPiece table) => table.AddCreatedItem();

        internal static void AddTableItemRefFabricPiece(this ITableRefFabricPiece table, ITableItemRefFabricPiece item) => table.AddIfMissing(item);

        internal static ISizeSpecificMeasurementOrFormulaData AddSizeSpecificMeasurementOrFormulaData(this ITableItemRefMeasurementOrFormulaBase item)
        {
            var data = item.CreateSizeSpecificMeasurementOrFormulaData();
            item.AddSizeSpecificMeasurementOrFormulaData(data);
            return data;
        }

        internal static void SetSizeSpecificMeasurementOrFormulaData(this ITableItemRefMeasurementOrFormulaBase item, ISizeSpecificMeasurementOrFormulaData data)
        {
            if (!item.SizeSpecificMeasurementOrFormulaDataCollection.Contains(data))
            {
                item.AddSizeSpecificMeasurementOrFormulaData(data);
            }
        }

        internal static void SetSizeSpecificDimensioningData(this ITableItemRefDimensioning item, ISizeSpecificDimensioningData data)
        {
            if (!item.SizeSpecificDimensioningDataCollection.Contains(data))
            {
                item.AddSizeSpecificDimensioningData(data);
            }
        }

        internal static void AddGradingPointDependencyRef(this ITableItemRefGradingPoint item, int value)
        {
            var dependency = item.CreateDependency(GradingPointDependendyKind.Base);
            dependency.SetS("Value", value);
            item.AddDependency(dependency);
        }

        internal static void SetGradingPointDependencyRef(this ITableItemRefGradingPoint item, int index, GradingPointDependendyKind kind, GradingPointDependencyOrientation orientation, int value)
        {
            var dependency = item.CreateDependency(kind);
            dependency.Orientation = orientation;
            dependency.SetS("Value", value);
            var following = item.Dependencies.Skip(index).ToList();
            foreach (var old in following)
            {
                item.RemoveDependency(old);
            }

            item.AddDependency(dependency);
            foreach (var old in following.Skip(1))
            {
                item.AddDependency(old);
            }
        }

        internal static void SetProtectionRowsRef(this ITableItemRefFabricPiece item, int slot, UnionKeyOrId value)
        {
            if (slot == 0)
            {
                item.ProtectionRowsRef.WithCombKnittingElementOrNeedleAction = value;
            }
            else
            {
                item.ProtectionRowsRef.WithoutCombKnittingElementOrNeedleAction = value;
            }
        }

        internal static CustomMetaData GetMetaData(this IShapeData shapeData, string key) => shapeData.MetaData.GetCustomMetaData(key);

        internal static void SetMetaData(this IShapeData shapeData, CustomMetaData value, string key) => shapeData.MetaData.SetCustomMetaData(key, value);

        private static T AddCreatedItem<T>(this ITableRefBase<T> table) where T : ITableItemRefBase
        {
            var item = table.CreateItem();
            table.Add(item);
            return item;
        }

        private static void AddIfMissing<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase
        {
            if (!table.Contains(item))
            {
                table.Add(item);
            }
        }
    }

    /// <summary>
    /// The keys under which a template (setter 111) keeps its shape's custom meta data: the
    /// properties' key is its own name.
    /// </summary>
    internal static class Globals
    {
        public const string PROPERTIES_KEY = "PROPERTIES_KEY";
    }
}
