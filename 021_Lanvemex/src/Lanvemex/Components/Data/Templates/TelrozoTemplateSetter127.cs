/*
 * Seeds a shape's grading data with a starter measurement of 75 cm and a starter formula of 90 cm,
 * in the same create, fill, attach and add order as setter 126. Each item takes its table's next
 * free main key. Its size-specific entry is attached before the item is added, and ShapeSizeId
 * reuses the class's Guid attribute value. It differs from setter 126 in its plain TELROZO
 * descriptions and its single used reference.
 */
using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    [Guid("59e31d3d-cbb5-4df7-9a8e-69bd1b383cf7")]
    public sealed class TelrozoTemplateSetter127 : ITelrozoTemplateSetter
    {
        public void SetTemplateData(IShapeData shapeData)
        {
            // Set shape comment
            shapeData.Grading.GradingDefinition.Comment = "TELROZO";

            // Set initial measurement
            ITableRefMeasurement measurements = shapeData.Grading.TableMeasurement;
            // The measurement's key comes from GetNextFreeMainKey on this table, so it depends on
            // what the table already holds when the template is applied.
            ITableItemRefMeasurement measurement = measurements.CreateItem(measurements.GetNextFreeMainKey());
            measurement.IsCustom = false;
            measurement.Comment = "TELROZO";
            measurement.Expression = "TELROZO";
            measurement.Description = "TELROZO";
            ISizeSpecificMeasurementOrFormulaData measurementSizeSpecificData = measurement.CreateSizeSpecificMeasurementOrFormulaData();
            // Same Guid literal as the class attribute and the formula's size entry below.
            measurementSizeSpecificData.ShapeSizeId = new Guid("59e31d3d-cbb5-4df7-9a8e-69bd1b383cf7");
            measurementSizeSpecificData.LengthInCm = 75.0;
            measurement.AddSizeSpecificMeasurementOrFormulaData(measurementSizeSpecificData);
            // Adding the measurement stores the edited entry in the table.
            measurements.Add(measurement);

            // Set initial formula
            ITableRefFormula formulas = shapeData.Grading.TableFormula;
            ITableItemRefFormula formula = formulas.CreateItem(formulas.GetNextFreeMainKey());
            formula.FormulaExpression = "45*2";
            ITableItemRefFormula f = formula;
            // Only one used reference, the fixed key 0, is set for this formula.
            UsedMeasurementOrFormulaReference[] array = new UsedMeasurementOrFormulaReference[1]
            {
                new UsedMeasurementOrFormulaReference(true, new Key16(0))
            };
            f.UsedMeasurementOrFormula = array;
            formula.Comment = "TELROZO";
            formula.Expression = "TELROZO";
            formula.Description = "TELROZO";
            ISizeSpecificMeasurementOrFormulaData formulaSizeSpecificData = formula.CreateSizeSpecificMeasurementOrFormulaData();
            formulaSizeSpecificData.ShapeSizeId = new Guid("59e31d3d-cbb5-4df7-9a8e-69bd1b383cf7");
            // 45*2 = 90, the value of FormulaExpression.
            formulaSizeSpecificData.LengthInCm = 90.0;
            formula.AddSizeSpecificMeasurementOrFormulaData(formulaSizeSpecificData);
            // The formula is added so the table keeps the edited entry.
            formulas.Add(formula);
        }
    }
}
