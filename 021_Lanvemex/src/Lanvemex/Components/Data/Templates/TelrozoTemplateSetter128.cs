/*
 * Seeds a shape's grading data with a starter measurement of 75 cm and a starter formula of 90 cm.
 * Each item is created under its table's next free main key and given its text fields. It also
 * gets one size-specific entry whose ShapeSizeId is the class's Guid attribute value, and the item
 * is added to its table only after that entry is attached. The formula uses a longer expression
 * with three used references, but it still evaluates to the same 90 as the 45*2 of setters 126 and
 * 127.
 */
using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    [Guid("b0211b6e-4fb1-4927-aa18-ad7e6c9c7093")]
    public sealed class TelrozoTemplateSetter128 : ITelrozoTemplateSetter
    {
        public void SetTemplateData(IShapeData shapeData)
        {
            // Set shape comment
            shapeData.Grading.GradingDefinition.Comment = "TELROZO";

            // Set initial measurement
            ITableRefMeasurement measurements = shapeData.Grading.TableMeasurement;
            // The key comes from GetNextFreeMainKey on this table, so it depends on the entries
            // already present.
            ITableItemRefMeasurement measurement = measurements.CreateItem(measurements.GetNextFreeMainKey());
            measurement.IsCustom = false;
            measurement.Comment = "TELROZO";
            measurement.Expression = "TELROZO";
            measurement.Description = "TELROZO";
            ISizeSpecificMeasurementOrFormulaData measurementSizeSpecificData = measurement.CreateSizeSpecificMeasurementOrFormulaData();
            measurementSizeSpecificData.ShapeSizeId = new Guid("b0211b6e-4fb1-4927-aa18-ad7e6c9c7093");
            measurementSizeSpecificData.LengthInCm = 75.0D;
            measurement.AddSizeSpecificMeasurementOrFormulaData(measurementSizeSpecificData);
            measurements.Add(measurement);

            // Set initial formula
            ITableRefFormula formulas = shapeData.Grading.TableFormula;
            ITableItemRefFormula formula = formulas.CreateItem(formulas.GetNextFreeMainKey());
            // Worked value: 45-44 = 1, 1*2 = 2, 45*2 = 90, which is the length stored below.
            formula.FormulaExpression = "45*((45-44)*2)";
            ITableItemRefFormula f = formula;
            // Three used references with the fixed keys 0, 1 and 2.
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
            formulaSizeSpecificData.ShapeSizeId = new Guid("b0211b6e-4fb1-4927-aa18-ad7e6c9c7093");
            formulaSizeSpecificData.LengthInCm = 90.0D;
            formula.AddSizeSpecificMeasurementOrFormulaData(formulaSizeSpecificData);
            // The entry is added so the edits are kept in the table.
            formulas.Add(formula);
        }
    }
}
