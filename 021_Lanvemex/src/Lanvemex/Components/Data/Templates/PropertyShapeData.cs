using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The shape as the property-bag templates (62 to 64) see it: its grading tables and the values
    /// they set on it.
    /// </summary>
    public interface IPropertyShapeData
    {
        void SetS(string key, object value);

        ITableRefMeasurement TableRefMeasurementData { get; }

        ITableRefFormula TableRefFormulaData { get; }

        ITableRefDimensioning TableRefDimensioningData { get; }
    }

    /// <summary>
    /// Hands the property-bag view of a shape on to the shape's grading tables and keeps its values
    /// in the shape's bag (<see cref="TemplatePropertyBag"/>).
    /// </summary>
    public static class PropertyShapeDataExtensions
    {
        public static IPropertyShapeData ToPropertyShapeData(this IShapeData shapeData) => new PropertyShapeData(shapeData);

        private sealed class PropertyShapeData : IPropertyShapeData
        {
            private readonly IShapeData shapeData;

            public PropertyShapeData(IShapeData shapeData)
            {
                this.shapeData = shapeData;
            }

            public void SetS(string key, object value) => this.shapeData.SetS(key, value);

            public ITableRefMeasurement TableRefMeasurementData => this.shapeData.Grading.TableMeasurement;

            public ITableRefFormula TableRefFormulaData => this.shapeData.Grading.TableFormula;

            public ITableRefDimensioning TableRefDimensioningData => this.shapeData.Grading.TableDimensioning;
        }
    }
}
