using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the templates create and add table items and their entries, handed on to
    /// the tables' own members.
    /// </summary>
    internal static class TemplateTableExtensions
    {
        internal static T NewItem<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        /// <summary>
        /// Adds the item; an item whose key the table holds already takes the table's free key, each
        /// kind's own (as the table view model's new row takes it), as a template adds its items again.
        /// </summary>
        internal static bool AddItem<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase
        {
            if (table.ContainsKey(item.Key))
            {
                switch (table)
                {
                    case ITableRefMeasurement measurements: item.Key = measurements.GetNextFreeMainKey(); break;
                    case ITableRefFormula formulas: item.Key = formulas.GetNextFreeMainKey(); break;
                    case ITableRefDimensioning dimensionings: item.Key = dimensionings.GetNextFreeMainKey(); break;
                    case ITableRefGradingPoint gradingPoints: item.Key = gradingPoints.GetNextFreeMainKey(); break;
                    case ITableRefFabricPiece fabricPieces: item.Key = fabricPieces.GetNextFreeMainKey(); break;
                    case ITableRefShapeLine lines: item.Key = lines.GetFreeMainKey(); break;
                    case ITableRefShapeMark marks: item.Key = marks.GetNextFreeKey(); break;
                }
            }
            return table.Add(item);
        }

        internal static T CreateTableItem<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        internal static bool AddTableItem<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static T CreateTableItemRef<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        /// <summary>
        /// The shape's tables (its grading data) and its dimensioning table.
        /// </summary>
        internal static IGradingData GetTables(this IShapeData shapeData) => shapeData.Grading;

        internal static ITableRefDimensioning CreateTableRefDimensioning(this IShapeData shapeData) => shapeData.Grading.TableDimensioning;

        internal static ISizeSpecificDimensioningData CreateSizeSpecificData(this ITableItemRefDimensioning item) => item.CreateSizeSpecificDimensioningData();

        internal static void AddSizeData(this ITableItemRefDimensioning item, ISizeSpecificDimensioningData data) => item.AddSizeSpecificDimensioningData(data);

        internal static IConcreteDimensioningData CreateConcreteData(this ITableItemRefDimensioning item) => item.CreateConcreteDimensioningData();

        internal static void AddConcreteData(this ITableItemRefDimensioning item, IConcreteDimensioningData data) => item.AddConcreteDimensioningData(data);

        internal static bool Append<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static ITableItemRefFormula AppendFormula(this ITableRefFormula table) => table.CreateItem();

        internal static ITableItemRefDimensioning AppendDimensioning(this ITableRefDimensioning table) => table.CreateItem();

        internal static ITableItemRefGradingPoint AppendRef(this ITableRefGradingPoint table) => table.CreateItem();

        /// <summary>
        /// Creates an entry of the item and adds it; the caller fills it in.
        /// </summary>
        internal static ISizeSpecificMeasurementOrFormulaData AppendSizeSpecificMeasurementOrFormulaData(this ITableItemRefMeasurementOrFormulaBase item)
        {
            var data = item.CreateSizeSpecificMeasurementOrFormulaData();
            item.AddSizeSpecificMeasurementOrFormulaData(data);
            return data;
        }

        internal static ISizeSpecificDimensioningData Append(this ITableItemRefDimensioning item)
        {
            var data = item.CreateSizeSpecificDimensioningData();
            item.AddSizeSpecificDimensioningData(data);
            return data;
        }

        /// <summary>
        /// Sets the id of the shape the template is the base of (the id its grading configuration keeps).
        /// </summary>
        internal static void SubvertBaseID(this IShapeData shapeData, System.Guid id) => shapeData.Grading.GradingConfiguration.ShapeId = id;

        internal static ISizeSpecificDimensioningData NewItem(this ITableItemRefDimensioning item) => item.CreateSizeSpecificDimensioningData();

        internal static void SetItem(this ITableItemRefDimensioning item, ISizeSpecificDimensioningData data) => item.AddSizeSpecificDimensioningData(data);

        internal static IConcreteDimensioningData CreateNewDimensionData(this ITableItemRefDimensioning item) => item.CreateConcreteDimensioningData();

        /// <summary>
        /// Empties the table: removes each item by its key.
        /// </summary>
        internal static void Clear<T>(this ITableRefBase<T> table) where T : ITableItemRefBase
        {
            foreach (var key in table.Keys)
            {
                table.Remove(key);
            }
        }
    }
}
