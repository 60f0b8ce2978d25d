using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// This Guid is repeated as the SizeType of both size entries and must match them.
    /// </summary>
    [Guid("b0211b6e-4fb1-4927-aa18-ad7e6c9c7093")]
    public sealed class TelrozoTemplateSetter128 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Appends one measurement and one formula; existing table entries are kept and repeated
        /// calls add more.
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
            measurementSizeSpecificData.SizeType = new Guid("b0211b6e-4fb1-4927-aa18-ad7e6c9c7093");
            measurementSizeSpecificData.Value = 75.0D;
            measurement.Item[measurementSizeSpecificData.Index] = measurementSizeSpecificData;
            measurements.Item[measurement.Index] = measurement;

            // Set initial formula
            ITableRefFormula formulas = shapeData.TELROZOProperties.GetFormulas();
            ITableItemRefFormula formula = formulas.Add();
            // Worked value: 45-44 = 1, 1*2 = 2, 45*2 = 90, which matches the stored size value
            // below.
            formula.FormulaText = "45*((45-44)*2)";
            ITableItemRefFormula f = formula;
            // Three used references with keys 0, 1 and 2, each flagged true.
            UsedMeasurementOrFormulaReference[] array = new UsedMeasurementOrFormulaReference[3]
            {
                new UsedMeasurementOrFormulaReference(true, new Key16(0)),
                new UsedMeasurementOrFormulaReference(true, new Key16(1)),
                new UsedMeasurementOrFormulaReference(true, new Key16(2))
            };
            f.Used = array;
            formula.Comment = "TELROZO";
            formula.Expression = "TELROZO";
            formula.Annotation = "TELROZO";
            ISizeSpecificMeasurementOrFormulaData formulaSizeSpecificData = formula.Add();
            formulaSizeSpecificData.SizeType = new Guid("b0211b6e-4fb1-4927-aa18-ad7e6c9c7093");
            // Stored result of the formula text: 90.
            formulaSizeSpecificData.Value = 90.0D;
            formula.Item[formulaSizeSpecificData.Index] = formulaSizeSpecificData;
            // The entry is written back at its own Index so the edits are kept in the table.
            formulas.Item[formula.Index] = formula;
        }
    }
}
