using System.Linq;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the table templates (setters 99 and 100) reach a shape's tables and create
    /// their items' entries: <c>Set&lt;T&gt;()</c> is the shape's grading table of that type, an
    /// item's <c>AddNew()</c> creates a size entry that the template fills and adds.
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
    }
}
