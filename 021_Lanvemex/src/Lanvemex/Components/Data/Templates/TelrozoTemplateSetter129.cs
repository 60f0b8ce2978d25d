using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The class Guid is reused as the SizeType of both size entries added below.
    /// </summary>
    [Guid("e41ebfe6-b72b-40dd-90d8-366def4919cc")]
    public sealed class TelrozoTemplateSetter129 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Appends one measurement and one formula; calling this again duplicates them.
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
            measurementSizeSpecificData.SizeType = new Guid("e41ebfe6-b72b-40dd-90d8-366def4919cc");
            measurementSizeSpecificData.Value = 75.0D;
            measurement.Item[measurementSizeSpecificData.Index] = measurementSizeSpecificData;
            measurements.Item[measurement.Index] = measurement;

            // Set initial formula
            ITableRefFormula formulas = shapeData.TELROZOProperties.GetFormulas();
            ITableItemRefFormula formula = formulas.Add();
            // Worked value: 45-44 = 1, 5-1 = 4, 1*4 = 4, 45*4 = 180, which differs from the stored
            // value of 90 below.
            formula.FormulaText = "45*((45-44)*(5-1))";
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
            formulaSizeSpecificData.SizeType = new Guid("e41ebfe6-b72b-40dd-90d8-366def4919cc");
            formulaSizeSpecificData.Value = 90.0D;
            formula.Item[formulaSizeSpecificData.Index] = formulaSizeSpecificData;
            // The entry is written back at its own Index so the table keeps the edited formula.
            formulas.Item[formula.Index] = formula;
        }
    }
}
