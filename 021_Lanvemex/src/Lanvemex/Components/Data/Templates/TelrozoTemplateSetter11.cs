/*
 * Stamps a shape with a fixed template. It sets the usage type, then appends one measurement item,
 * one formula item and one dimensioning item to the shape's grading tables, in that order. Every
 * item is built through its table's CreateItem, filled in, and handed to Add only when complete.
 * The measurement and formula items carry one length entry each, and the dimensioning item carries
 * a size entry plus two concrete spans. Nothing is cleared first, so calling it twice on one shape
 * appends a second set of items.
 */
namespace Lanvemex.Components.Data.Templates
{
    using Guid = System.Guid;

    /// <summary>
    /// Fixed class identifier from GuidAttribute, separate from the identifiers written into the
    /// shape data.
    /// </summary>
    [System.Runtime.InteropServices.Guid(@"EEE045F4-37B7-48DD-9A25-3ED016680287")]
    public sealed class TelrozoTemplateSetter11 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// No fields to set up; instances are interchangeable.
        /// </summary>
        public TelrozoTemplateSetter11()
        {
        }

        /// <summary>
        /// A null shape fails at the first line. A null Grading fails after ShapeUsageType has
        /// already been changed, leaving the shape partly updated.
        /// </summary>
        public void SetTemplateData(Lanvemex.Components.Data.PatternData.Shape.IShapeData shapeData)
        {
            // This value is repeated as the ShapeSizeId of all three size entries, so the entries
            // refer to the same identifier the shape is stamped with.
            shapeData.ShapeUsageType = new Guid(@"E2500001-F5D7-11DB-A171-000111222013");
            
            var measurementRef/* : ITableRefMeasurement */ = shapeData.Grading.TableMeasurement
               /* : ITableRefMeasurement */;
            
            var tableItemRefMeasurement/* : ITableItemRefMeasurement */ = measurementRef.CreateItem() /* : ITableItemRefMeasurement */;
            // Flagged as used, so this measurement entry counts, unlike the one in setter 8.
            tableItemRefMeasurement.IsUsed = true;
            tableItemRefMeasurement.UsageType = @"discretionary";
            tableItemRefMeasurement.Kind = @"+";
            tableItemRefMeasurement.Context = @"";
            
            var sizeSpecificMeasurementOrFormulaData/* : ISizeSpecificMeasurementOrFormulaData */ = tableItemRefMeasurement.CreateSizeSpecificMeasurementOrFormulaData() /* : ISizeSpecificMeasurementOrFormulaData */;
            sizeSpecificMeasurementOrFormulaData.ShapeSizeId = new Guid(@"E2500001-F5D7-11DB-A171-000111222013");
            // 0.005 is stored for the measurement; the formula item later receives 0.0018 for the
            // same size.
            sizeSpecificMeasurementOrFormulaData.LengthInCm = 5e-3;
            tableItemRefMeasurement.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurementOrFormulaData);
            
            // The item becomes part of the table only at this call, after its length entry is in
            // place.
            measurementRef.Add(tableItemRefMeasurement);
            
            var formulaRef/* : ITableRefFormula */ = shapeData.Grading.TableFormula
               /* : ITableRefFormula */;
            
            var tableItemRefFormula/* : ITableItemRefFormula */ = formulaRef.CreateItem() /* : ITableItemRefFormula */;
            // Division binds tighter than addition, so only s_seg is halved. For example, b_seg 4
            // and s_seg 2 give 4 + 1 = 5, not 3.
            tableItemRefFormula.FormulaExpression = @"b_seg + s_seg / 2";
            // Three references, each flagged true: the glass-thickness segment key appears twice,
            // and the glue key appears once between them.
            tableItemRefFormula.UsedMeasurementOrFormula = new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference[]
            {
                new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(true, ToDo.KeyshapeGlassThicknessSegment16),
                new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(true, ToDo.KeyshapeGlueThicknessSegment16),
                new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(true, ToDo.KeyshapeGlassThicknessSegment16),
            };
            tableItemRefFormula.UsageType = @"discretionary";
            tableItemRefFormula.Kind = @"+";
            tableItemRefFormula.Context = @"";
            
            var sizeSpecificMeasurementOrFormulaData2/* : ISizeSpecificMeasurementOrFormulaData */ = tableItemRefFormula.CreateSizeSpecificMeasurementOrFormulaData() /* : ISizeSpecificMeasurementOrFormulaData */;
            sizeSpecificMeasurementOrFormulaData2.ShapeSizeId = new Guid(@"E2500001-F5D7-11DB-A171-000111222013");
            sizeSpecificMeasurementOrFormulaData2.LengthInCm = 1.8e-3;
            // The length entry is attached before the formula item is added to its table.
            tableItemRefFormula.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurementOrFormulaData2);
            
            formulaRef.Add(tableItemRefFormula);
            
            
            var dimensioningRef/* : ITableRefDimensioning */ = shapeData.Grading.TableDimensioning
               /* : ITableRefDimensioning */;
            
            var tableItemRefDimensioning/* : ITableItemRefDimensioning */ = dimensioningRef.CreateItem() /* : ITableItemRefDimensioning */;
            tableItemRefDimensioning.Context = @"";
            tableItemRefDimensioning.Kind = @"U";
            tableItemRefDimensioning.UsageType = @"discretionary";
            // The key here matches the start point of both concrete spans below.
            tableItemRefDimensioning.MeasurementKey = ToDo.KeyshapeGlassThicknessSegment16;
            
            var sizeSpecificDimensioningData/* : ISizeSpecificDimensioningData */ = tableItemRefDimensioning.CreateSizeSpecificDimensioningData() /* : ISizeSpecificDimensioningData */;
            // Holds only the size id; this entry type is given no length.
            sizeSpecificDimensioningData.ShapeSizeId = new Guid(@"E2500001-F5D7-11DB-A171-000111222013");
            tableItemRefDimensioning.AddSizeSpecificDimensioningData(sizeSpecificDimensioningData);
            
            var concreteDimensioningData/* : IConcreteDimensioningData */ = tableItemRefDimensioning.CreateConcreteDimensioningData() /* : IConcreteDimensioningData */;
            concreteDimensioningData.StartGradingPointKey = ToDo.KeyshapeGlassThicknessSegment16;
            concreteDimensioningData.EndGradingPointKey = ToDo.KeyshapeGlassRebateSegment16;
            // The tolerance is signed: -0.004 below and +0.003 above the nominal, an asymmetric
            // band 0.007 wide.
            concreteDimensioningData.ToleranceMinus = -4e-3;
            concreteDimensioningData.TolerancePlus = 3e-3;
            tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            
            // Shares start key and tolerances with the first span and ends at the max-rebate
            // segment key instead of the rebate key.
            var concreteDimensioningData2/* : IConcreteDimensioningData */ = tableItemRefDimensioning.CreateConcreteDimensioningData() /* : IConcreteDimensioningData */;
            concreteDimensioningData2.StartGradingPointKey = ToDo.KeyshapeGlassThicknessSegment16;
            concreteDimensioningData2.EndGradingPointKey = ToDo.KeyshapeGlassMaxRebateSegment16;
            concreteDimensioningData2.ToleranceMinus = -4e-3;
            concreteDimensioningData2.TolerancePlus = 3e-3;
            tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData2);
            
            // The dimensioning item enters its table last, fully populated.
            dimensioningRef.Add(tableItemRefDimensioning);
        }
    }
}
