/*
 * Fills a shape data object with a fixed grading template. It zeroes SavSeams, then adds one
 * margin-adjustment measurement, one formula, two dimensioning entries and two grading points;
 * each is taken from its table's parameterless SetItem, filled, and handed back through
 * SetItem(item). The GUID that tags the class is also written onto every item and onto the shape
 * size, and it is the key used to look that size up, so a repeated call finds the size an earlier
 * call created. A branch then either builds a new line shape with two lines and a mark, or extends
 * the shape keyed 94 that the size already holds. Numeric keys such as 116 and 125 recur across
 * the tables and the shape lines.
 */
namespace Lanvemex.Components.Data.Templates
{
    using System;
    using Lanvemex.Components.Data.PatternData.Shape;
    using System.Runtime.InteropServices;
    using Lanvemex.Components.Data.PatternData.Tables;
    using System.Linq;

    /// <summary>
    /// The class holds no fields, so one instance can serve any number of calls, and each result
    /// depends only on the shape data passed in. The Guid attribute value is the same literal
    /// written into ShapeTypeControlId, ShapeSizeId and the size Id below.
    /// </summary>
    [Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235")]
    public sealed class TelrozoTemplateSetter89: ITelrozoTemplateSetter
    {
        public TelrozoTemplateSetter89()
        {
        }

        /// <summary>
        /// Mutates shapeData in place and returns nothing. A null shapeData throws a
        /// NullReferenceException at the first assignment, before any table is touched. The table
        /// section runs on every call; only the size and shape section checks for existing data, so
        /// a second call repeats all the table steps.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            shapeData.SavSeams = 0;

            // The same order holds for every table: SetItem() with no arguments returns an item,
            // the item is filled, and only then is it passed back through SetItem(item).
            // Size-specific data is added to the item before that final call so that it is stored
            // with the item.
            ITableRefMeasurement tableRefMeasurement = shapeData.Grading.TableMeasurement;
            ITableItemRefMeasurement tableItemRefMeasurement = tableRefMeasurement.SetItem();
            tableItemRefMeasurement.SetS("UsesMarginAdjustment", true);
            tableItemRefMeasurement.ShapeTypeControlId = new Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            tableItemRefMeasurement.SetS("MType", MeasurementType.MarginAdjustment);
            // Here 116 is the first argument of the measurement's keys. It recurs as the MDepKey
            // of the first dimensioning entry, the first grading point and the first new shape
            // line, and as the dependency point of the second grading point.
            tableItemRefMeasurement.SetKeys(116, 5);
      
            ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaData = tableItemRefMeasurement.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificMeasurementOrFormulaData.ShapeSizeId = new Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            sizeSpecificMeasurementOrFormulaData.SetS("MinRngIx", 5);
            tableItemRefMeasurement.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurementOrFormulaData);
            
            tableRefMeasurement.SetItem(tableItemRefMeasurement);
            
            ITableRefFormula tableRefFormula = shapeData.Grading.TableFormula;

            ITableItemRefFormula tableItemRefFormula = tableRefFormula.SetItem();
            // The expression is stored as an opaque string; nothing in this method reads or checks
            // it.
            tableItemRefFormula.FormulaExpression = "184E5CB3EA75D17A";
            // tableItemRefFormula2 is only a second reference to the same item, so the array
            // assigned through it lands on the item stored at 55.
            ITableItemRefFormula tableItemRefFormula2 = tableItemRefFormula;
            // All five entries are built the same way: not a measurement, with table item key 0.
            // The array is assigned whole, so its length of five is what the formula item
            // receives.
            UsedMeasurementOrFormulaReference[] usedMeasOrFms = new UsedMeasurementOrFormulaReference[5];
            usedMeasOrFms[0] = new UsedMeasurementOrFormulaReference(isMeasurement: false, tableItemKey: new Key16(0));
            usedMeasOrFms[1] = new UsedMeasurementOrFormulaReference(isMeasurement: false, tableItemKey: new Key16(0));
            usedMeasOrFms[2] = new UsedMeasurementOrFormulaReference(isMeasurement: false, tableItemKey: new Key16(0));
            usedMeasOrFms[3] = new UsedMeasurementOrFormulaReference(isMeasurement: false, tableItemKey: new Key16(0));
            usedMeasOrFms[4] = new UsedMeasurementOrFormulaReference(isMeasurement: false, tableItemKey: new Key16(0));
            tableItemRefFormula2.UsedMeasurementOrFormula = usedMeasOrFms;
            tableItemRefFormula.SetS("UsesMarginAdjustment", true);
            tableItemRefFormula.ShapeTypeControlId = new Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            tableItemRefFormula.SetMFrmKey(0, 0);
            ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaData2 = tableItemRefFormula.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificMeasurementOrFormulaData2.ShapeSizeId = new Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            // MinRngIx differs per item: 5 for the measurement, 7 for the formula, and 12 and 13
            // for the two dimensioning entries.
            sizeSpecificMeasurementOrFormulaData2.SetS("MinRngIx", 7);
            tableItemRefFormula.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurementOrFormulaData2);

            tableRefFormula.SetItem(tableItemRefFormula);

            // Two dimensioning entries follow and reuse the same local variables. Each variable is
            // reassigned from SetItem() before it is filled, so the first entry has already been
            // stored by SetItem(item) before the second one starts.
            ITableRefDimensioning tableRefDimensioning = shapeData.Grading.TableDimensioning;

            ITableItemRefDimensioning tableItemRefDimensioning = tableRefDimensioning.SetItem();
            // The first entry depends on 116 and keys itself 125; the second depends on 193 and
            // keys itself 214. In the new-shape branch, 214 and 125 are the two keys added to the
            // base element.
            tableItemRefDimensioning.SetMDepKey(116, 29);
            tableItemRefDimensioning.SetKeys(125, 0);
            tableItemRefDimensioning.ShapeTypeControlId = new Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            tableItemRefDimensioning.SetS("Orient", DimensioningOrientation.HorHorIniCircRelOnNomDia);
            tableItemRefDimensioning.SetS("RefKey", 5);
            ISizeSpecificDimensioningData specificDimensioningData = tableItemRefDimensioning.CreateSizeSpecificDimensioningData();
            specificDimensioningData.ShapeSizeId = new Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            specificDimensioningData.SetS("MinRngIx", 12);
            specificDimensioningData.SetS("BackOffset", 1);
            tableItemRefDimensioning.AddSizeSpecificDimensioningData(specificDimensioningData);

            // The first entry gets one concrete record with tolerance 116 below and 125 above. The
            // second gets two records that share tolerances 90 and 116 and differ only in ValStep
            // and KINNerKiste.
            IConcreteDimensioningData cdd = tableItemRefDimensioning.CreateConcreteDimensioningData();
            cdd.ToleranceMinus = 116;
            cdd.TolerancePlus = 125;
            cdd.SetS("ValStep", 24);
            cdd.SetS("KINNerKiste", 15);
            tableItemRefDimensioning.AddConcreteDimensioningData(cdd);

            tableRefDimensioning.SetItem(tableItemRefDimensioning);

            tableItemRefDimensioning = tableRefDimensioning.SetItem();
            tableItemRefDimensioning.SetMDepKey(193, 50);
            tableItemRefDimensioning.SetKeys(214, 0);
            tableItemRefDimensioning.ShapeTypeControlId = new Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            tableItemRefDimensioning.SetS("Orient", DimensioningOrientation.CircRadMeasTrotterRel);
            tableItemRefDimensioning.SetS("RefKey", 2);
            specificDimensioningData = tableItemRefDimensioning.CreateSizeSpecificDimensioningData();
            specificDimensioningData.ShapeSizeId = new Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            specificDimensioningData.SetS("MinRngIx", 13);
            specificDimensioningData.SetS("BackOffset", 3);
            tableItemRefDimensioning.AddSizeSpecificDimensioningData(specificDimensioningData);

            cdd = tableItemRefDimensioning.CreateConcreteDimensioningData();
            cdd.ToleranceMinus = 90;
            cdd.TolerancePlus = 116;
            cdd.SetS("ValStep", 3);
            cdd.SetS("KINNerKiste", 24);
            tableItemRefDimensioning.AddConcreteDimensioningData(cdd);

            // A fresh record is created rather than refilling the one from 92, because setting
            // values on that object would change the record already added to the entry.
            cdd = tableItemRefDimensioning.CreateConcreteDimensioningData();
            cdd.ToleranceMinus = 90;
            cdd.TolerancePlus = 116;
            cdd.SetS("ValStep", 14);
            cdd.SetS("KINNerKiste", 6);
            tableItemRefDimensioning.AddConcreteDimensioningData(cdd);


            tableRefDimensioning.SetItem(tableItemRefDimensioning);

            // The two grading points refer to each other. The first has MDepKey 116 and keys 117
            // and 4, and its ordinate depends on local point 125. The second has MDepKey 117 and
            // keys 125 and 0, and its absolute depends on local point 116.
            ITableRefGradingPoint tableRefGradingPoint = shapeData.Grading.TableGradingPoint;
            ITableItemRefGradingPoint tableItemRefGrdPt = tableRefGradingPoint.SetItem();
            // Set with a kind, an orientation and null fills the ordinate dependency. Its None
            // orientation is then replaced with MeasureOrd, so Ref must be non-null after this
            // call for the next two lines to run.
            tableItemRefGrdPt.MGrdOrd.Set(GradingPointDependendyKind.Fixed, GradingPointDependencyOrientation.None, null);
            tableItemRefGrdPt.MGrdOrd.Ref.Orientation = GradingPointDependencyOrientation.MeasureOrd;
            tableItemRefGrdPt.MGrdOrd.Ref.DependencyPointTableLocalKey = 125;
            // The parameterless Set is used for the axis that depends on no other point. The
            // second grading point swaps the roles: its ordinate is plain and its absolute is
            // dependent.
            tableItemRefGrdPt.MGrdAbs.Set();
            tableItemRefGrdPt.ShapeTypeControlId = new Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            tableItemRefGrdPt.SetS("MDepKey", 116);
            tableItemRefGrdPt.SetKeys(117, 4);
            tableRefGradingPoint.SetItem(tableItemRefGrdPt);

            tableItemRefGrdPt = tableRefGradingPoint.SetItem();
            tableItemRefGrdPt.MGrdOrd.Set();
            tableItemRefGrdPt.MGrdAbs.Set(GradingPointDependendyKind.Fixed, GradingPointDependencyOrientation.None, null);
            tableItemRefGrdPt.MGrdAbs.Ref.Orientation = GradingPointDependencyOrientation.TotalheightMaxorMinus;
            tableItemRefGrdPt.MGrdAbs.Ref.DependencyPointTableLocalKey = 116;
            tableItemRefGrdPt.ShapeTypeControlId = new Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            tableItemRefGrdPt.SetS("MDepKey", 117);
            tableItemRefGrdPt.SetKeys(125, 0);

            tableRefGradingPoint.SetItem(tableItemRefGrdPt);

            // FirstOrDefault yields null when no size carries the template GUID, and that case
            // creates the size below.
            IShapeSize shapeSize = shapeData.GetShapeSizes().FirstOrDefault((IShapeSize x) => x.Id == new Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235"));
            if (shapeSize == null)
            {
                // The Id is assigned after AddShapeSize, and from then on the lookup above matches
                // this size on later calls; RetainSizeSteps is set before the Id.
                shapeSize = shapeData.AddShapeSize("34");
                shapeSize.SetS("RetainSizeSteps", true);
                shapeSize.Id = new Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            }

            // The branch depends only on whether this size already holds a shape whose key value
            // is 94; shapes in other sizes are not checked.
            if (!shapeSize.GetShapes().Any((ISingleShape x) => x.GetKey().Key == 94))
            {
                // The new shape is added to the found or created size. It gets a base element,
                // stretch values 2 and 3, line input and reference value 333, and then two shape
                // lines and one mark.
                ISingleShape singleShape2 = shapeData.AddShape(shapeSize);
                IShapeElement shapeElement = singleShape2.CreateBaseShapeElement();
                singleShape2.SetStrechFix(2, 3);
                singleShape2.ShapeInputType = ShapeInputType.Line;
                singleShape2.SetRefVal(333);
                IShapeElement shapeElement2 = singleShape2.BaseShapeElement;
                // The mirror type and the keys 214 and 125 go on the base element read back from
                // BaseShapeElement.
                shapeElement2.MirrorType = ShapeMirrorType.DoubleMirrorButRefToRightSm;
                shapeElement2.AddKeyWithLowBitRemoved(214);
                shapeElement2.AddKeyWithLowBitRemoved(125);
                ITableRefShapeLine shapeElements = singleShape2.TableShapeLine;
                // The first line is a vertical reference line that depends on 116 and carries the
                // extra ShapeCode, PointKeys and DependencyRefs keys. The second, from 172, is a
                // horizontal line at BacksideR that depends on 125 and has none of those keys and
                // no AddStrection.
                ITableItemRefShapeLine tableItemRefShapeLine = shapeElements.SetItem();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.SetS("MType", MeasurementType.PiecePath);
                tableItemRefShapeLine.SetS("Option", 3);
                tableItemRefShapeLine.SetS("Property", 4);
                // The integer is cast directly to ShapeSide, so the sides 5 and 11 here, and 15
                // and 21 in the other branch, are stored as those numeric values.
                tableItemRefShapeLine.Side = (ShapeSide)5;
                tableItemRefShapeLine.SetS("ScaleFactorX", 6.0);
                tableItemRefShapeLine.SetS("ScaleFactorY", 2.0);
                tableItemRefShapeLine.SetS("AverageCount", 7);
                tableItemRefShapeLine.SetS("MrkIndex", 222.0);
                tableItemRefShapeLine.SetS("EndMarker", 8333);
                tableItemRefShapeLine.SetS("AddStrection", 34);
                tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.CutMarkL;
                tableItemRefShapeLine.SetS("MDepKey", 116);
                tableItemRefShapeLine.AddKeyWithLowBitRemoved("ShapeCode", 777);
                tableItemRefShapeLine.AddKeyWithLowBitRemoved("PointKeys", 888);
                tableItemRefShapeLine.AddKeyWithLowBitRemoved("DependencyRefs", 999);        
                tableItemRefShapeLine.SetS("LineKind", ShapeLineKind.StraightLine);
                tableItemRefShapeLine.SetS("RefVal", ShapeRefValue.Vline);
                shapeElements.SetItem(tableItemRefShapeLine);
            
                tableItemRefShapeLine = shapeElements.SetItem();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.LineLocationForMainLine = LineLocation.BacksideR;
                tableItemRefShapeLine.SetS("MType", MeasurementType.PiecePath);
                tableItemRefShapeLine.SetS("Option", 9);
                tableItemRefShapeLine.SetS("Property", 10);
                tableItemRefShapeLine.Side = (ShapeSide)11;
                tableItemRefShapeLine.SetS("ScaleFactorX", 12.0);
                tableItemRefShapeLine.SetS("ScaleFactorY", 2.0);
                tableItemRefShapeLine.SetS("AverageCount", 13);
                tableItemRefShapeLine.SetS("MrkIndex", 333.0);
                tableItemRefShapeLine.SetS("EndMarker", 777);
                tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.CutMarkL;
                tableItemRefShapeLine.SetS("MDepKey", 125);   
                tableItemRefShapeLine.SetS("LineKind", ShapeLineKind.StraightLine); 
                tableItemRefShapeLine.SetS("RefVal", ShapeRefValue.Hline);
                shapeElements.SetItem(tableItemRefShapeLine);

                // Each branch adds one stretch mark with RefKey 40 and MDepKey 11949. They differ
                // only in CutNum and offsets: 5 with unit offset (-4.2, 7.5) and stitch offset (8,
                // 9) here, against 24 with (-16.2, 17.5) and (25, 26) in the other branch.
                ITableRefShapeMark hrsMarkAsnm = singleShape2.TableShapeMark;
                ITableItemRefShapeMark tableItemRefShapeMark = hrsMarkAsnm.SetItem();
                tableItemRefShapeMark.SetS("RefKey", 40);
                tableItemRefShapeMark.ShapeMarkKind = ShapeMarkKind.MmMarkWithTriangle;
                tableItemRefShapeMark.PositionAtShapeLine = ShapeMarkLinePos.InsideOrOutward1;

                tableItemRefShapeMark.KnittingElementAlignment = ShapeSide.Right;
                tableItemRefShapeMark.SetS("CutNum", 5);
                tableItemRefShapeMark.OffsetInUnitAtShapeLine = new Position<double>(-4.2, 7.5);
                tableItemRefShapeMark.SetS("MType", MeasurementType.StrechMark);
                // MDepKey is passed here as a Key16, while the grading points and shape lines pass
                // a plain int.
                tableItemRefShapeMark.SetS("MDepKey", new Key16(11949));
                tableItemRefShapeMark.OffsetInStitchesAtShapeLine = new Position<int>(8, 9);
                hrsMarkAsnm.SetItem(tableItemRefShapeMark);
            }
            else
            {
                // This branch looks up the shape with key 94 and extends it. It adds no new size
                // or shape.
                ISingleShape singleShape2 = shapeSize.GetShapes().FirstOrDefault((ISingleShape x) => x.GetKey().Key == 94);
                // singleShape2 is not null here, because the Any test at 139 found a shape with
                // key 94 in this same size, and the lookup above uses the same condition.
                IShapeElement shapeElement = singleShape2.BaseShapeElement;
                // Takes the first char-change key whose value is a multiple of 3; keys 4, 9 and
                // 12, for example, give 9. With no match, FirstOrDefault returns the default
                // Key16. That key is then passed together with 1269 to SetCharChangeKeys.
                Key16 key = shapeElement.CharChangeKeys().FirstOrDefault((Key16 k) => k.Key % 3 == 0);
                shapeElement.SetCharChangeKeys(new Key16(1269), key);
                // 108 is also the MDepKey of the first line added below; the second line depends
                // on 109.
                shapeElement.AddKeyWithLowBitRemoved(108);
                ITableRefShapeLine shapeElements = singleShape2.TableShapeLine;
                // These two lines follow the new-shape branch with other numbers. The second line
                // sits at Front instead of BacksideR, and the first line's marker, stretch, code
                // and key values are all raised.
                ITableItemRefShapeLine tableItemRefShapeLine = shapeElements.SetItem();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.SetS("MType", MeasurementType.PiecePath);
                tableItemRefShapeLine.SetS("Option", 13);
                tableItemRefShapeLine.SetS("Property", 14);
                tableItemRefShapeLine.Side = (ShapeSide)15;
                tableItemRefShapeLine.SetS("ScaleFactorX", 16.0);
                tableItemRefShapeLine.SetS("ScaleFactorY", 2.0);
                tableItemRefShapeLine.SetS("AverageCount", 17);
                tableItemRefShapeLine.SetS("MrkIndex", 1333.0);
                tableItemRefShapeLine.SetS("EndMarker", 16777);
                tableItemRefShapeLine.SetS("AddStrection", 134);
                tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.CutMarkL;
                tableItemRefShapeLine.SetS("MDepKey", 108);
                tableItemRefShapeLine.AddKeyWithLowBitRemoved("ShapeCode", 1777);
                tableItemRefShapeLine.AddKeyWithLowBitRemoved("PointKeys", 1888);
                tableItemRefShapeLine.AddKeyWithLowBitRemoved("DependencyRefs", 11999);             
                tableItemRefShapeLine.SetS("LineKind", ShapeLineKind.StraightLine);
                tableItemRefShapeLine.SetS("RefVal", ShapeRefValue.Vline);
                shapeElements.SetItem(tableItemRefShapeLine);
            
                tableItemRefShapeLine = shapeElements.SetItem();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.LineLocationForMainLine = LineLocation.Front;
                tableItemRefShapeLine.SetS("MType", MeasurementType.PiecePath);
                tableItemRefShapeLine.SetS("Option", 19);
                tableItemRefShapeLine.SetS("Property", 20);
                tableItemRefShapeLine.Side = (ShapeSide)21;
                tableItemRefShapeLine.SetS("ScaleFactorX", 22.0);
                tableItemRefShapeLine.SetS("ScaleFactorY", 2.0);
                tableItemRefShapeLine.SetS("AverageCount", 23);
                tableItemRefShapeLine.SetS("MrkIndex", 2333.0);
                tableItemRefShapeLine.SetS("EndMarker", 20777);
                tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.CutMarkL;
                tableItemRefShapeLine.SetS("MDepKey", 109);   
                tableItemRefShapeLine.SetS("LineKind", ShapeLineKind.StraightLine);
                tableItemRefShapeLine.SetS("RefVal", ShapeRefValue.Hline);     
                shapeElements.SetItem(tableItemRefShapeLine);

                // Same mark layout as in the new-shape branch. Only CutNum and both offsets
                // change, so the two marks can be told apart by those values.
                ITableRefShapeMark hrsMarkAsnm = singleShape2.TableShapeMark;
                ITableItemRefShapeMark tableItemRefShapeMark = hrsMarkAsnm.SetItem();
                tableItemRefShapeMark.SetS("RefKey", 40);
                tableItemRefShapeMark.ShapeMarkKind = ShapeMarkKind.MmMarkWithTriangle;
                tableItemRefShapeMark.PositionAtShapeLine = ShapeMarkLinePos.InsideOrOutward1;

                tableItemRefShapeMark.KnittingElementAlignment = ShapeSide.Right;
                tableItemRefShapeMark.SetS("CutNum", 24);
                tableItemRefShapeMark.OffsetInUnitAtShapeLine = new Position<double>(-16.2, 17.5);
                tableItemRefShapeMark.SetS("MType", MeasurementType.StrechMark);
                tableItemRefShapeMark.SetS("MDepKey", new Key16(11949));
                tableItemRefShapeMark.OffsetInStitchesAtShapeLine = new Position<int>(25, 26);
                hrsMarkAsnm.SetItem(tableItemRefShapeMark);
            }
        }
    }
}
