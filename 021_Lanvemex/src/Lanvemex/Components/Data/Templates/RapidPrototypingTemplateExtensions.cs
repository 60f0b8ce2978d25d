using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The form in which the basic-data template 78 attaches its filled tables to the shape data: the
    /// tables it fills are the grading's own, so attaching one hands back whether it is one of them.
    /// </summary>
    internal static class RapidPrototypingTemplateExtensions
    {
        internal static bool AttachTable(this IShapeData shapeData, ITableRefBase table) =>
            ReferenceEquals(table, shapeData.Grading.TableMeasurement) || ReferenceEquals(table, shapeData.Grading.TableDimensioning) ||
            ReferenceEquals(table, shapeData.Grading.TableGradingPoint) || ReferenceEquals(table, shapeData.Grading.TableFabricPiece);
    }
}
