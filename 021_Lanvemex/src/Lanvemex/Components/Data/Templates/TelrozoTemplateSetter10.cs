/*
 * Fills a shape with one fixed template. It first sets the shape's usage type, then appends one
 * new item to each of three grading tables: measurement, then formula, then dimensioning. Each
 * item comes from its own table's CreateItem, gets its properties and size-specific entries, and
 * only then goes to that table's Add, so every table receives a finished item. The class has no
 * fields, so each call depends only on the shape passed in and appends fresh items without
 * removing earlier ones.
 */
namespace Lanvemex.Components.Data.Templates
{
    using Guid = System.Guid;

    /// <summary>
    /// GuidAttribute gives the class itself a fixed identifier. It is separate from the identifiers
    /// this code writes into the shape data.
    /// </summary>
    [System.Runtime.InteropServices.Guid(@"89363914-5582-45E2-A170-0534C9687521")]
    public sealed class TelrozoTemplateSetter10 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Empty and parameterless; with no fields, every instance behaves the same.
        /// </summary>
        public TelrozoTemplateSetter10()
        {
        }

        /// <summary>
        /// A null shape throws at the first assignment. A null Grading throws only after the usage
        /// type has already been set.
        /// </summary>
        public void SetTemplateData(Lanvemex.Components.Data.PatternData.Shape.IShapeData shapeData)
        {
            // The same identifier is written as the ShapeSizeId of every size-specific entry
            // below. Changing it here without changing those breaks the match between the shape
            // and its entries.
            shapeData.ShapeUsageType = new Guid(@"E2500001-F5D7-11DB-A171-000111222013");
            
            var measurementRef/* : ITableRefMeasurement */ = shapeData.Grading.TableMeasurement
               /* : ITableRefMeasurement */;
            
            var tableItemRefMeasurement/* : ITableItemRefMeasurement */ = measurementRef.CreateItem() /* : ITableItemRefMeasurement */;
            // This measurement is marked as used, as in setters 9 and 11; setter 8 sets it to
            // false.
            tableItemRefMeasurement.IsUsed = true;
            tableItemRefMeasurement.UsageType = @"discretionary";
            tableItemRefMeasurement.Kind = @"+";
            tableItemRefMeasurement.Context = @"";
            
            var sizeSpecificMeasurementOrFormulaData/* : ISizeSpecificMeasurementOrFormulaData */ = tableItemRefMeasurement.CreateSizeSpecificMeasurementOrFormulaData() /* : ISizeSpecificMeasurementOrFormulaData */;
            sizeSpecificMeasurementOrFormulaData.ShapeSizeId = new Guid(@"E2500001-F5D7-11DB-A171-000111222013");
            // The measurement stores 0.005 for this size, while the formula item below stores
            // 0.0018 for the same size id.
            sizeSpecificMeasurementOrFormulaData.LengthInCm = 5e-3;
            tableItemRefMeasurement.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurementOrFormulaData);
            
            // The item joins the table only here, after its size entry is attached.
            measurementRef.Add(tableItemRefMeasurement);
            
            var formulaRef/* : ITableRefFormula */ = shapeData.Grading.TableFormula
               /* : ITableRefFormula */;
            
            var tableItemRefFormula/* : ITableItemRefFormula */ = formulaRef.CreateItem() /* : ITableItemRefFormula */;
            // Multiplication binds first, so each symbol is doubled before the sum. For example,
            // b_seg 3 and s_seg 1 give 6 + 2 = 8.
            tableItemRefFormula.FormulaExpression = @"2 * b_seg + 2 * s_seg";
            // One reference, flagged true, for the glass-thickness segment key.
            tableItemRefFormula.UsedMeasurementOrFormula = new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference[]
            {
                new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(true, ToDo.KeyshapeGlassThicknessSegment16),
            };
            tableItemRefFormula.UsageType = @"discretionary";
            tableItemRefFormula.Kind = @"+";
            tableItemRefFormula.Context = @"";
            
            var sizeSpecificMeasurementOrFormulaData2/* : ISizeSpecificMeasurementOrFormulaData */ = tableItemRefFormula.CreateSizeSpecificMeasurementOrFormulaData() /* : ISizeSpecificMeasurementOrFormulaData */;
            sizeSpecificMeasurementOrFormulaData2.ShapeSizeId = new Guid(@"E2500001-F5D7-11DB-A171-000111222013");
            sizeSpecificMeasurementOrFormulaData2.LengthInCm = 1.8e-3;
            tableItemRefFormula.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurementOrFormulaData2);
            
            formulaRef.Add(tableItemRefFormula);
            
            
            var dimensioningRef/* : ITableRefDimensioning */ = shapeData.Grading.TableDimensioning
               /* : ITableRefDimensioning */;
            
            // MeasurementKey is the same key that both concrete entries below use as their start
            // point.
            var tableItemRefDimensioning/* : ITableItemRefDimensioning */ = dimensioningRef.CreateItem() /* : ITableItemRefDimensioning */;
            tableItemRefDimensioning.Context = @"";
            tableItemRefDimensioning.Kind = @"U";
            tableItemRefDimensioning.UsageType = @"discretionary";
            tableItemRefDimensioning.MeasurementKey = ToDo.KeyshapeGlassThicknessSegment16;
            
            // This size entry carries only the size id and no length, unlike the measurement and
            // formula entries.
            var sizeSpecificDimensioningData/* : ISizeSpecificDimensioningData */ = tableItemRefDimensioning.CreateSizeSpecificDimensioningData() /* : ISizeSpecificDimensioningData */;
            sizeSpecificDimensioningData.ShapeSizeId = new Guid(@"E2500001-F5D7-11DB-A171-000111222013");
            tableItemRefDimensioning.AddSizeSpecificDimensioningData(sizeSpecificDimensioningData);
            
            var concreteDimensioningData/* : IConcreteDimensioningData */ = tableItemRefDimensioning.CreateConcreteDimensioningData() /* : IConcreteDimensioningData */;
            concreteDimensioningData.StartGradingPointKey = ToDo.KeyshapeGlassThicknessSegment16;
            concreteDimensioningData.EndGradingPointKey = ToDo.KeyshapeGlassRebateSegment16;
            // ToleranceMinus is stored as a signed negative value, so the band runs from 0.004
            // below to 0.003 above, 0.007 wide in all.
            concreteDimensioningData.ToleranceMinus = -4e-3;
            concreteDimensioningData.TolerancePlus = 3e-3;
            tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            
            // Same start key and tolerances as the first entry; only the end point differs, giving
            // two spans from one start.
            var concreteDimensioningData2/* : IConcreteDimensioningData */ = tableItemRefDimensioning.CreateConcreteDimensioningData() /* : IConcreteDimensioningData */;
            concreteDimensioningData2.StartGradingPointKey = ToDo.KeyshapeGlassThicknessSegment16;
            concreteDimensioningData2.EndGradingPointKey = ToDo.KeyshapeGlassMaxRebateSegment16;
            concreteDimensioningData2.ToleranceMinus = -4e-3;
            concreteDimensioningData2.TolerancePlus = 3e-3;
            tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData2);
            
            // Added last, once its size entry and both concrete entries are attached.
            dimensioningRef.Add(tableItemRefDimensioning);
        }
    }
}
