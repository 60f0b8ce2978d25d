/*
 * Applies a fixed template to a shape. It sets the shape's usage type, then adds one new item each
 * to the measurement, formula and dimensioning tables of the shape's grading. Items are produced
 * by each table's CreateItem, configured together with their size-specific data, and handed to Add
 * only at the end, so tables receive complete items. All size entries reuse the usage-type
 * identifier as their size id. The class keeps no fields, so repeated calls simply append more
 * items.
 */
namespace Lanvemex.Components.Data.Templates
{
    using Guid = System.Guid;

    /// <summary>
    /// Fixed class identifier from GuidAttribute; unrelated to the GUIDs stored in the shape.
    /// </summary>
    [System.Runtime.InteropServices.Guid(@"7B6C9449-6138-4461-802B-64582AAA4269")]
    public sealed class TelrozoTemplateSetter9 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Empty; without fields, one instance is as good as another.
        /// </summary>
        public TelrozoTemplateSetter9()
        {
        }

        /// <summary>
        /// Nothing is validated. A null shape throws on the first assignment; a null Grading throws
        /// after ShapeUsageType has been written.
        /// </summary>
        public void SetTemplateData(Lanvemex.Components.Data.PatternData.Shape.IShapeData shapeData)
        {
            // Every ShapeSizeId set below uses this same identifier, so they all match the shape's
            // usage type.
            shapeData.ShapeUsageType = new Guid(@"E2500001-F5D7-11DB-A171-000111222013");
            
            var measurementRef/* : ITableRefMeasurement */ = shapeData.Grading.TableMeasurement
               /* : ITableRefMeasurement */;
            
            var tableItemRefMeasurement/* : ITableItemRefMeasurement */ = measurementRef.CreateItem() /* : ITableItemRefMeasurement */;
            // Marked as used, as in setters 10 and 11 but not 8.
            tableItemRefMeasurement.IsUsed = true;
            tableItemRefMeasurement.UsageType = @"discretionary";
            tableItemRefMeasurement.Kind = @"+";
            tableItemRefMeasurement.Context = @"";
            
            var sizeSpecificMeasurementOrFormulaData/* : ISizeSpecificMeasurementOrFormulaData */ = tableItemRefMeasurement.CreateSizeSpecificMeasurementOrFormulaData() /* : ISizeSpecificMeasurementOrFormulaData */;
            sizeSpecificMeasurementOrFormulaData.ShapeSizeId = new Guid(@"E2500001-F5D7-11DB-A171-000111222013");
            // 0.005 for the measurement, against 0.0018 for the formula item's entry with the same
            // size id.
            sizeSpecificMeasurementOrFormulaData.LengthInCm = 5e-3;
            tableItemRefMeasurement.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurementOrFormulaData);
            
            // Added only after the length entry is attached, so the table never holds the item
            // without it.
            measurementRef.Add(tableItemRefMeasurement);
            
            var formulaRef/* : ITableRefFormula */ = shapeData.Grading.TableFormula
               /* : ITableRefFormula */;
            
            var tableItemRefFormula/* : ITableItemRefFormula */ = formulaRef.CreateItem() /* : ITableItemRefFormula */;
            // A straight sum of the segment symbols; for example, b_seg 3 and s_seg 2 give 5.
            tableItemRefFormula.FormulaExpression = @"b_seg + s_seg";
            // Seven references, all flagged true: the glass-thickness segment key appears five
            // times and the glue-thickness segment key twice, in the order written.
            tableItemRefFormula.UsedMeasurementOrFormula = new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference[]
            {
                new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(true, ToDo.KeyshapeGlassThicknessSegment16),
                new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(true, ToDo.KeyshapeGlueThicknessSegment16),
                new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(true, ToDo.KeyshapeGlassThicknessSegment16),
                new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(true, ToDo.KeyshapeGlassThicknessSegment16),
                new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(true, ToDo.KeyshapeGlueThicknessSegment16),
                new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(true, ToDo.KeyshapeGlassThicknessSegment16),
                new Lanvemex.Components.Data.PatternData.Tables.UsedMeasurementOrFormulaReference(true, ToDo.KeyshapeGlassThicknessSegment16),
            };
            tableItemRefFormula.UsageType = @"discretionary";
            tableItemRefFormula.Kind = @"+";
            tableItemRefFormula.Context = @"";
            
            var sizeSpecificMeasurementOrFormulaData2/* : ISizeSpecificMeasurementOrFormulaData */ = tableItemRefFormula.CreateSizeSpecificMeasurementOrFormulaData() /* : ISizeSpecificMeasurementOrFormulaData */;
            sizeSpecificMeasurementOrFormulaData2.ShapeSizeId = new Guid(@"E2500001-F5D7-11DB-A171-000111222013");
            sizeSpecificMeasurementOrFormulaData2.LengthInCm = 1.8e-3;
            // The formula item gets its single length entry before it is added to the table.
            tableItemRefFormula.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurementOrFormulaData2);
            
            formulaRef.Add(tableItemRefFormula);
            
            
            var dimensioningRef/* : ITableRefDimensioning */ = shapeData.Grading.TableDimensioning
               /* : ITableRefDimensioning */;
            
            var tableItemRefDimensioning/* : ITableItemRefDimensioning */ = dimensioningRef.CreateItem() /* : ITableItemRefDimensioning */;
            tableItemRefDimensioning.Context = @"";
            tableItemRefDimensioning.Kind = @"U";
            tableItemRefDimensioning.UsageType = @"discretionary";
            // Matches the StartGradingPointKey of both concrete spans that follow.
            tableItemRefDimensioning.MeasurementKey = ToDo.KeyshapeGlassThicknessSegment16;
            
            var sizeSpecificDimensioningData/* : ISizeSpecificDimensioningData */ = tableItemRefDimensioning.CreateSizeSpecificDimensioningData() /* : ISizeSpecificDimensioningData */;
            // This size entry gets the size id only; no length is set on it.
            sizeSpecificDimensioningData.ShapeSizeId = new Guid(@"E2500001-F5D7-11DB-A171-000111222013");
            tableItemRefDimensioning.AddSizeSpecificDimensioningData(sizeSpecificDimensioningData);
            
            var concreteDimensioningData/* : IConcreteDimensioningData */ = tableItemRefDimensioning.CreateConcreteDimensioningData() /* : IConcreteDimensioningData */;
            concreteDimensioningData.StartGradingPointKey = ToDo.KeyshapeGlassThicknessSegment16;
            concreteDimensioningData.EndGradingPointKey = ToDo.KeyshapeGlassRebateSegment16;
            // A signed lower tolerance of -0.004 paired with +0.003 above gives an asymmetric band
            // 0.007 wide.
            concreteDimensioningData.ToleranceMinus = -4e-3;
            concreteDimensioningData.TolerancePlus = 3e-3;
            tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            
            // The second span keeps the first's start key and both tolerances and ends at the
            // max-rebate segment key, so the two spans differ only in their end points.
            var concreteDimensioningData2/* : IConcreteDimensioningData */ = tableItemRefDimensioning.CreateConcreteDimensioningData() /* : IConcreteDimensioningData */;
            concreteDimensioningData2.StartGradingPointKey = ToDo.KeyshapeGlassThicknessSegment16;
            concreteDimensioningData2.EndGradingPointKey = ToDo.KeyshapeGlassMaxRebateSegment16;
            concreteDimensioningData2.ToleranceMinus = -4e-3;
            concreteDimensioningData2.TolerancePlus = 3e-3;
            tableItemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData2);
            
            // Added last, once the size entry and both concrete spans are attached.
            dimensioningRef.Add(tableItemRefDimensioning);
        }
    }
}
