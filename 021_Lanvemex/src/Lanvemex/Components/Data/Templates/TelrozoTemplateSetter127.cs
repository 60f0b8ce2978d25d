using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The class Guid doubles as the SizeType of both size entries added below and must stay equal
    /// to them.
    /// </summary>
    [Guid("59e31d3d-cbb5-4df7-9a8e-69bd1b383cf7")]
    public sealed class TelrozoTemplateSetter127 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Adds one measurement and one formula after any existing entries; repeated calls append
        /// duplicates.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            // Set shape comment
            shapeData.TELROZOProperties.Comment = "TELROZO";

            // Set initial measurement
            ITableRefMeasurement measurements = shapeData.TELROZOProperties.GetMeasurements();
            ITableItemRefMeasurement measurement = measurements.Add();
            measurement.IsCustom = false;
            measurement.Comment = "TELROZO";
            measurement.Expression = "TELROZO";
            measurement.Annotation = "TELROZO";
            ISizeSpecificMeasurementOrFormulaData measurementSizeSpecificData = measurement.Add();
            measurementSizeSpecificData.SizeType = new Guid("59e31d3d-cbb5-4df7-9a8e-69bd1b383cf7");
            measurementSizeSpecificData.Value = 75.0;
            measurement.Item[measurementSizeSpecificData.Index] = measurementSizeSpecificData;
            // Writing the measurement back at its own Index stores the edited entry in the table.
            measurements.Item[measurement.Index] = measurement;

            // Set initial formula
            ITableRefFormula formulas = shapeData.TELROZOProperties.GetFormulas();
            ITableItemRefFormula formula = formulas.Add();
            formula.FormulaText = "45*2";
            ITableItemRefFormula f = formula;
            // Only one used reference, key 0, is recorded here, unlike the two-key variant.
            UsedMeasurementOrFormulaReference[] array = new UsedMeasurementOrFormulaReference[1]
            {
                new UsedMeasurementOrFormulaReference(true, new Key16(0))
            };
            f.Used = array;
            formula.Comment = "TELROZO";
            formula.Expression = "TELROZO";
            formula.Annotation = "TELROZO";
            ISizeSpecificMeasurementOrFormulaData formulaSizeSpecificData = formula.Add();
            formulaSizeSpecificData.SizeType = new Guid("59e31d3d-cbb5-4df7-9a8e-69bd1b383cf7");
            // 90 is the value of the formula text: 45*2 = 90.
            formulaSizeSpecificData.Value = 90.0;
            formula.Item[formulaSizeSpecificData.Index] = formulaSizeSpecificData;
            // The formula is written back at its own Index so the table keeps the edited entry.
            formulas.Item[formula.Index] = formula;
        }
    }
}
