/*
 * Seeds a shape's grading data with one starter measurement and one starter formula.
 * SetTemplateData first writes the grading definition comment. It then builds each entry in a
 * fixed order: create the item under its table's next free main key, set its text fields, create
 * and fill a size-specific entry, attach that entry to the item, and only then add the item to its
 * table. Both size entries use the class's Guid attribute value as ShapeSizeId.
 */
using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    [Guid("578113d9-f756-493b-b246-6e97a0bd3cc6")]
    public sealed class TelrozoTemplateSetter126 : ITelrozoTemplateSetter
    {
        public void SetTemplateData(IShapeData shapeData)
        {
            // Set shape comment
            shapeData.Grading.GradingDefinition.Comment = "TELROZO";

            // Set initial measurement
            ITableRefMeasurement measurements = shapeData.Grading.TableMeasurement;
            // The key is requested from the measurement table just before CreateItem, so the
            // measurement takes whatever key that table reports as free at this point.
            ITableItemRefMeasurement measurement = measurements.CreateItem(measurements.GetNextFreeMainKey());
            measurement.IsCustom = false;
            measurement.Comment = "TELROZO";
            measurement.Expression = "TELROZO";
            measurement.Description = "TELROZOExpr";
            ISizeSpecificMeasurementOrFormulaData measurementSizeSpecificData = measurement.CreateSizeSpecificMeasurementOrFormulaData();
            // This literal equals the class's Guid attribute and the formula's size id below, so
            // all three must change together to stay equal.
            measurementSizeSpecificData.ShapeSizeId = new Guid("578113d9-f756-493b-b246-6e97a0bd3cc6");
            measurementSizeSpecificData.LengthInCm = 75.0D;
            // The edited size entry is added to the measurement, and then the measurement to the
            // table, so the table holds the filled-in values.
            measurement.AddSizeSpecificMeasurementOrFormulaData(measurementSizeSpecificData);
            measurements.Add(measurement);

            // Set initial formula
            ITableRefFormula formulas = shapeData.Grading.TableFormula;
            ITableItemRefFormula formula = formulas.CreateItem(formulas.GetNextFreeMainKey());
            formula.FormulaExpression = "45*2";
            ITableItemRefFormula f = formula;
            // The references name the fixed keys 0 and 1, not the key the measurement received
            // above.
            UsedMeasurementOrFormulaReference[] array = new UsedMeasurementOrFormulaReference[2]
            {
                new UsedMeasurementOrFormulaReference(true, new Key16(0)),
                new UsedMeasurementOrFormulaReference(true, new Key16(1))
            };
            f.UsedMeasurementOrFormula = array;
            formula.Comment = "TELROZO";
            formula.Expression = "TELROZO";
            formula.Description = "TELROZOFormula";
            ISizeSpecificMeasurementOrFormulaData formulaSizeSpecificData = formula.CreateSizeSpecificMeasurementOrFormulaData();
            formulaSizeSpecificData.ShapeSizeId = new Guid("578113d9-f756-493b-b246-6e97a0bd3cc6");
            // 45*2 = 90, so this length matches the formula expression, while the measurement
            // above holds 75.
            formulaSizeSpecificData.LengthInCm = 90.0D;
            formula.AddSizeSpecificMeasurementOrFormulaData(formulaSizeSpecificData);
            formulas.Add(formula);
        }
    }
}
