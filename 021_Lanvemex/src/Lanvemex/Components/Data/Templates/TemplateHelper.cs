using System.Diagnostics;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The steps through which the dimensioning presets (templates 140, 141) reach the grading
    /// dimensioning table: the table, its new item, the item's size and range entries.
    /// </summary>
    public static class TemplateHelper
    {
        /// <summary>
        /// Asserts that the shape's loaded schema version, where it has one, is the revision the
        /// presets were written for.
        /// </summary>
        public static void AssertRevision(IShapeData shapeData, string revision)
        {
            var loaded = shapeData.MetaData.LoadedSchemaVersion;
            Debug.Assert(string.IsNullOrEmpty(loaded) || loaded == revision, "The presets were written for revision " + revision + ".");
        }

        public static ITableRefDimensioning GetRefDataDimension(IShapeData shapeData) => shapeData.Grading.TableDimensioning;

        public static ITableItemRefDimensioning CreateTableItemRef(ITableRefDimensioning table) => table.CreateItem();

        public static ISizeSpecificDimensioningData CreateSizeSpecificData(ITableItemRefDimensioning item) => item.CreateSizeSpecificDimensioningData();

        public static IConcreteDimensioningData CreateConcreteData(ITableItemRefDimensioning item) => item.CreateConcreteDimensioningData();

        /// <summary>
        /// Adds a range to the item with its value, whether the value counts as negative, and its
        /// factor.
        /// </summary>
        public static void AddDimension(ITableItemRefDimensioning item, int value, bool isNegative, double factor)
        {
            var data = item.CreateConcreteDimensioningData();
            data.Value = value;
            data.ValueIsNegative = isNegative;
            data.Factor = factor;
            item.AddConcreteDimensioningData(data);
        }

        public static void AddDimension(ITableItemRefDimensioning item, double value, double factor)
        {
            var data = item.CreateConcreteDimensioningData();
            data.Value = value;
            data.Factor = factor;
            item.AddConcreteDimensioningData(data);
        }
    }
}
