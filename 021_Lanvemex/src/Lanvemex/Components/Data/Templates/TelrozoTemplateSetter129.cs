/*
 * Seeds a shape's grading data with a starter measurement of 75 cm and a starter formula of 180
 * cm. Both entries follow the same order: take the table's next free main key, create the item,
 * and set its text fields. Then attach a size-specific entry whose ShapeSizeId equals the class's
 * Guid attribute value, and add the item to its table. It matches setter 128 except that the
 * formula's second factor is (5-1) instead of 2, which doubles both the expression's value and the
 * stored length.
 */
using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    [Guid("e41ebfe6-b72b-40dd-90d8-366def4919cc")]
    public sealed class TelrozoTemplateSetter129 : ITelrozoTemplateSetter
    {
        public void SetTemplateData(IShapeData shapeData)
        {
            // Set shape comment
            shapeData.Grading.GradingDefinition.Comment = "TELROZO";

            // Set initial measurement
            ITableRefMeasurement measurements = shapeData.Grading.TableMeasurement;
            // The measurement's key is whatever GetNextFreeMainKey reports for this table when the
            // template runs.
            ITableItemRefMeasurement measurement = measurements.CreateItem(measurements.GetNextFreeMainKey());
            measurement.IsCustom = false;
            measurement.Comment = "TELROZO";
            measurement.Expression = "TELROZO";
            measurement.Description = "TELROZO";
            ISizeSpecificMeasurementOrFormulaData measurementSizeSpecificData = measurement.CreateSizeSpecificMeasurementOrFormulaData();
            measurementSizeSpecificData.ShapeSizeId = new Guid("e41ebfe6-b72b-40dd-90d8-366def4919cc");
            measurementSizeSpecificData.LengthInCm = 75.0D;
            measurement.AddSizeSpecificMeasurementOrFormulaData(measurementSizeSpecificData);
            measurements.Add(measurement);

            // Set initial formula
            ITableRefFormula formulas = shapeData.Grading.TableFormula;
            ITableItemRefFormula formula = formulas.CreateItem(formulas.GetNextFreeMainKey());
            // Worked value: 45-44 = 1, 5-1 = 4, 1*4 = 4, 45*4 = 180, the stored value below.
            formula.FormulaExpression = "45*((45-44)*(5-1))";
            ITableItemRefFormula f = formula;
            // Three used references with the fixed keys 0, 1 and 2, the same set as setter 128.
            UsedMeasurementOrFormulaReference[] array = new UsedMeasurementOrFormulaReference[3]
            {
                new UsedMeasurementOrFormulaReference(true, new Key16(0)),
                new UsedMeasurementOrFormulaReference(true, new Key16(1)),
                new UsedMeasurementOrFormulaReference(true, new Key16(2))
            };
            f.UsedMeasurementOrFormula = array;
            formula.Comment = "TELROZO";
            formula.Expression = "TELROZO";
            formula.Description = "TELROZO";
            ISizeSpecificMeasurementOrFormulaData formulaSizeSpecificData = formula.CreateSizeSpecificMeasurementOrFormulaData();
            formulaSizeSpecificData.ShapeSizeId = new Guid("e41ebfe6-b72b-40dd-90d8-366def4919cc");
            // Nothing here computes this length from the expression, so changing FormulaExpression
            // without updating it leaves the two disagreeing.
            formulaSizeSpecificData.LengthInCm = 180.0D;
            formula.AddSizeSpecificMeasurementOrFormulaData(formulaSizeSpecificData);
            // The entry is added so the table keeps the edited formula.
            formulas.Add(formula);
        }
    }
}
