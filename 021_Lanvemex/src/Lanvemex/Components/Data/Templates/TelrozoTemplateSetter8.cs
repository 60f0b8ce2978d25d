/*
 * Writes a fixed template into a shape. It sets the usage type, then appends one measurement item,
 * one formula item and one dimensioning item to the shape's grading tables. Each item is created
 * by its own table, configured, given its size-specific data, and only then added, so an item
 * never enters a table half built. Unlike setters 9 to 11, it uses the glass and glue keys without
 * the segment suffix and marks its measurement as unused. No state is kept between calls.
 */
namespace Lanvemex.Components.Data.Templates
{
    using Guid = System.Guid;

    /// <summary>
    /// GuidAttribute pins a fixed identifier on this class; it plays no part in the data written
    /// below.
    /// </summary>
    [System.Runtime.InteropServices.Guid(@"4B7A4DF5-5712-45AA-AE3E-C081199BF123")]
    public sealed class TelrozoTemplateSetter8 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Explicit empty constructor; the class has no fields to initialise.
        /// </summary>
        public TelrozoTemplateSetter8()
        {
        }

        /// <summary>
        /// The shape is not checked for null. A null shape throws immediately; a null Grading
        /// throws after the usage type is already set.
        /// </summary>
        public void SetTemplateData(Lanvemex.Components.Data.PatternData.Shape.IShapeData shapeData)
        {
            // The same identifier reappears as every ShapeSizeId below, tying each size entry to
            // the value set here.
            shapeData.ShapeUsageType = new Guid(@"E2500001-F5D7-11DB-A171-000111222013");
            
            var measurementRef/* : ITableRefMeasurement */ = shapeData.Grading.TableMeasurement
               /* : ITableRefMeasurement */;
            
            var tableItemRefMeasurement/* : ITableItemRefMeasurement */ = measurementRef.CreateItem() /* : ITableItemRefMeasurement */;
            // Set to false here, whereas setters 9, 10 and 11 set IsUsed to true for the same
            // item.
            tableItemRefMeasurement.IsUsed = false;
            tableItemRefMeasurement.UsageType = @"discretionary";
            tableItemRefMeasurement.Kind = @"+";
            tableItemRefMeasurement.Context = @"";
            
            var sizeSpecificMeasurementOrFormulaData/* : ISizeSpecificMeasurementOrFormulaData */ = tableItemRefMeasurement.CreateSizeSpecificMeasurementOrFormulaData() /* : ISizeSpecificMeasurementOrFormulaData */;
            sizeSpecificMeasurementOrFormulaData.ShapeSizeId = new Guid(@"E2500001-F5D7-11DB-A171-000111222013");
            // The measurement stores 0.005, and the formula item below stores 0.0018, both for the
            // same size id.
            sizeSpecificMeasurementOrFormulaData.LengthInCm = 5e-3;
            tableItemRefMeasurement.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurementOrFormulaData);
            
            // The measurement item is added only after its length entry is attached.
            measurementRef.Add(tableItemRefMeasurement);
            
            var formulaRef/* : ITableRefFormula */ = shapeData.Grading.TableFormula
               /* : ITableRefFormula */;
            
            var tableItemRefFormula/* : ITableItemRefFormula */ = formulaRef.CreateItem() /* : ITableItemRefFormula */;
            // A plain sum of the two symbols; for example, b 4 and s 1 give 5.
            tableItemRefFormula.FormulaExpression = @"b + s";
            // Two references flagged true, one for the glass-thickness key and one for the
            // glue-thickness key, each listed once.
            tableItemRefFormula.UsedMeasurementOrFormula = new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference[]
            {
                new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(true, ToDo.KeyshapeGlassThickness16),
                new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(true, ToDo.KeyshapeGlueThickness16),
            };
            tableItemRefFormula.UsageType = @"discretionary";
            tableItemRefFormula.Kind = @"+";
            tableItemRefFormula.Context = @"";
            
            var sizeSpecificMeasurementOrFormulaData2/* : ISizeSpecificMeasurementOrFormulaData */ = tableItemRefFormula.CreateSizeSpecificMeasurementOrFormulaData() /* : ISizeSpecificMeasurementOrFormulaData */;
            sizeSpecificMeasurementOrFormulaData2.ShapeSizeId = new Guid(@"E2500001-F5D7-11DB-A171-000111222013");
            sizeSpecificMeasurementOrFormulaData2.LengthInCm = 1.8e-3;
            tableItemRefFormula.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurementOrFormulaData2);
            
            // The formula item enters the formula table complete, with its length entry attached.
            formulaRef.Add(tableItemRefFormula);
            
            
            var dimensioningRef/* : ITableRefDimensioning */ = shapeData.Grading.TableDimensioning
               /* : ITableRefDimensioning */;
            
            var tableItemRefDimensioning/* : ITableItemRefDimensioning */ = dimensioningRef.CreateItem() /* : ITableItemRefDimensioning */;
            tableItemRefDimensioning.Context = @"";
            tableItemRefDimensioning.Kind = @"U";
            tableItemRefDimensioning.UsageType = @"discretionary";
            // The same key serves as the start point of both concrete spans, so the item and its
            // spans share one origin.
            tableItemRefDimensioning.MeasurementKey = ToDo.KeyshapeGlassThickness16;
            
            var sizeSpecificDimensioningData/* : ISizeSpecificDimensioningData */ = tableItemRefDimensioning.CreateSizeSpecificDimensioningData() /* : ISizeSpecificDimensioningData */;
            // Only the size id is set on this entry; no length is given.
            sizeSpecificDimensioningData.ShapeSizeId = new Guid(@"E2500001-F5D7-11DB-A171-000111222013");
            tableItemRefDimensioning.AddSizeSpecificDimensioningData(sizeSpecificDimensioningData);
            
            var concreteDimensioningData/* : IConcreteDimensioningData */ = tableItemRefDimensioning.CreateConcreteDimensioningData() /* : IConcreteDimensioningData */;
            concreteDimensioningData.StartGradingPointKey = ToDo.KeyshapeGlassThickness16;
            concreteDimensioningData.EndGradingPointKey = ToDo.KeyshapeGlassRebate16;
            // ToleranceMinus holds a negative number, so the allowed band is -0.004 to +0.003
            // around nominal, 0.007 in total.
            concreteDimensioningData.ToleranceMinus = -4e-3;
            concreteDimensioningData.TolerancePlus = 3e-3;
            tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            
            // Repeats the first span's start key and tolerances and changes only the end point,
            // from rebate to max rebate.
            var concreteDimensioningData2/* : IConcreteDimensioningData */ = tableItemRefDimensioning.CreateConcreteDimensioningData() /* : IConcreteDimensioningData */;
            concreteDimensioningData2.StartGradingPointKey = ToDo.KeyshapeGlassThickness16;
            concreteDimensioningData2.EndGradingPointKey = ToDo.KeyshapeGlassMaxRebate16;
            concreteDimensioningData2.ToleranceMinus = -4e-3;
            concreteDimensioningData2.TolerancePlus = 3e-3;
            tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData2);
            
            // The dimensioning item goes into its table last, after both spans and its size entry.
            dimensioningRef.Add(tableItemRefDimensioning);
        }
    }
}
