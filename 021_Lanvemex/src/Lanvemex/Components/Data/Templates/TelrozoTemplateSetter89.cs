namespace Lanvemex.Components.Data.Templates
{
    using System;
    using Lanvemex.Components.Data.PatternData.Shape;
    using System.Runtime.InteropServices;
    using Lanvemex.Components.Data.PatternData.Tables;
    using System.Linq;

    /// <summary>
    /// This GUID is the template's identity and is reused as PrcShape and ShapeSizeUUID on every
    /// entry below, so all of them must change together.
    /// </summary>
    [Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235")]
    public sealed class TelrozoTemplateSetter89: ITelrozoTemplateSetter
    {
        public TelrozoTemplateSetter89()
        {
        }

        public void SetTemplateData(IShapeData shapeData)
        {
            // Seams are reset to zero before any table is filled; the template sets no seam
            // entries of its own.
            shapeData.SavSeams = 0;

            ITableRefMeasurement tableRefMeasurement = shapeData.TblSizeRngMeasAsnm;
            // The item from SetItem() is filled in and then passed back to SetItem(item); a later
            // edit to the item only counts if it happens before that call.
            ITableItemRefMeasurement tableItemRefMeasurement = tableRefMeasurement.SetItem();
            tableItemRefMeasurement.UsesMarginAdjustment = true;
            tableItemRefMeasurement.PrcShape = new Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            tableItemRefMeasurement.MType = MeasurementType.MarginAdjustment;
            // The measurement's key pairs first byte 116 with Byte3 5. Key 116 is reused below as
            // a dimensioning MDepKey, a grading-point MDepKey and a shape line MDepKey, so
            // changing it here breaks those links.
            tableItemRefMeasurement.Keys = new Key32(types: Key16.KeyType.Byte2, first: 116, required: true) { Byte3 = 5 };
      
            // Size-specific data is read, edited and assigned back through the property, so the
            // edit is stored whether or not the getter hands out a copy.
            ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaData = tableItemRefMeasurement.ConcreteData;
            sizeSpecificMeasurementOrFormulaData.ShapeSizeUUID = new Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            sizeSpecificMeasurementOrFormulaData.MinRngIx = 5;
            // Without this assignment the ShapeSizeUUID and MinRngIx edits above may never reach
            // the item.
            tableItemRefMeasurement.ConcreteData = sizeSpecificMeasurementOrFormulaData;
            
            tableRefMeasurement.SetItem(tableItemRefMeasurement);
            
            ITableRefFormula tableRefFormula = shapeData.TblSizeRngFormulaAsnm;

            ITableItemRefFormula tableItemRefFormula = tableRefFormula.SetItem();
            // The formula text is stored as it is and is not parsed here.
            tableItemRefFormula.FormulaExpression = "184E5CB3EA75D17A";
            ITableItemRefFormula tableItemRefFormula2 = tableItemRefFormula;
            // The array must hold exactly five references. All five use key 0 and are not marked
            // constant.
            UsedMeasurementOrFormulaReference[] usedMeasOrFms = new UsedMeasurementOrFormulaReference[5];
            usedMeasOrFms[0] = new UsedMeasurementOrFormulaReference(ConstantIfUsed: false, MeasOrFormulaKey: new Key16(0));
            usedMeasOrFms[1] = new UsedMeasurementOrFormulaReference(ConstantIfUsed: false, MeasOrFormulaKey: new Key16(0));
            usedMeasOrFms[2] = new UsedMeasurementOrFormulaReference(ConstantIfUsed: false, MeasOrFormulaKey: new Key16(0));
            usedMeasOrFms[3] = new UsedMeasurementOrFormulaReference(ConstantIfUsed: false, MeasOrFormulaKey: new Key16(0));
            usedMeasOrFms[4] = new UsedMeasurementOrFormulaReference(ConstantIfUsed: false, MeasOrFormulaKey: new Key16(0));
            tableItemRefFormula2.SetUsedMeasOrFms(usedMeasOrFms);
            tableItemRefFormula.UsesMarginAdjustment = true;
            tableItemRefFormula.PrcShape = new Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            // A formula key of 0 with Byte3 0 is set on purpose; the five references above use the
            // same key 0.
            tableItemRefFormula.MFrmKey = new Key32(types: Key16.KeyType.Byte2, first: 0, required: true) { Byte3 = 0 };
            ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaData2 = tableItemRefFormula.ConcreteData;
            sizeSpecificMeasurementOrFormulaData2.ShapeSizeUUID = new Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            // Each entry gets its own MinRngIx: the measurement uses 5, the formula 7, and the two
            // dimensioning entries 12 and 13.
            sizeSpecificMeasurementOrFormulaData2.MinRngIx = 7;
            tableItemRefFormula.ConcreteData = sizeSpecificMeasurementOrFormulaData2;

            tableRefFormula.SetItem(tableItemRefFormula);

            ITableRefDimensioning tableRefDimensioning = shapeData.TblSizeRngDimenAsnm;

            ITableItemRefDimensioning tableItemRefDimensioning = tableRefDimensioning.SetItem();
            // The dimensioning depends on measurement key 116, and its own key 125 is used by the
            // second grading point and the second shape line.
            tableItemRefDimensioning.MDepKey = new Key32(types: Key16.KeyType.Byte2, first: 116, required: true) { Byte3 = 29 };
            tableItemRefDimensioning.Keys = new Key32(types: Key16.KeyType.Byte2, first: 125, required: true) { Byte3 = 0 };
            tableItemRefDimensioning.PrcShape = new Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            tableItemRefDimensioning.Orient = DimensioningOrientation.HorHorIniCircRelOnNomDia;
            tableItemRefDimensioning.RefKey = 5;
            ISizeSpecificDimensioningData specificDimensioningData = tableItemRefDimensioning.ConcreteData;
            specificDimensioningData.ShapeSizeUUID = new Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            specificDimensioningData.MinRngIx = 12;
            specificDimensioningData.BackOffset = 1;
            tableItemRefDimensioning.ConcreteData = specificDimensioningData;

            // Only the minimum concrete data is set for this first entry. The second entry below
            // sets both minimum and maximum.
            IConcreteDimensioningData cdd = tableItemRefDimensioning.MinConcreteData;
            cdd.LowerTol = 116;
            cdd.UpperTol = 125;
            cdd.ValStep = 24;
            // For this entry, LowerTol 116 and UpperTol 125 match the two keys above.
            cdd.KINNerKiste = 15;
            tableItemRefDimensioning.MinConcreteData = cdd;

            tableRefDimensioning.SetItem(tableItemRefDimensioning);

            // SetItem() is called again to start a second, separate item. The variable is reused,
            // so the first item must already be stored at line 81.
            tableItemRefDimensioning = tableRefDimensioning.SetItem();
            tableItemRefDimensioning.MDepKey = new Key32(types: Key16.KeyType.Byte2, first: 193, required: true) { Byte3 = 50 };
            // Key 214 is later added to the new shape's Hbsc RefKeys, so the two values must stay
            // equal.
            tableItemRefDimensioning.Keys = new Key32(types: Key16.KeyType.Byte2, first: 214, required: true) { Byte3 = 0 };
            tableItemRefDimensioning.PrcShape = new Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            tableItemRefDimensioning.Orient = DimensioningOrientation.CircRadMeasTrotterRel;
            tableItemRefDimensioning.RefKey = 2;
            specificDimensioningData = tableItemRefDimensioning.ConcreteData;
            specificDimensioningData.ShapeSizeUUID = new Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            specificDimensioningData.MinRngIx = 13;
            specificDimensioningData.BackOffset = 3;
            tableItemRefDimensioning.ConcreteData = specificDimensioningData;

            cdd = tableItemRefDimensioning.MinConcreteData;
            cdd.LowerTol = 90;
            cdd.UpperTol = 116;
            cdd.ValStep = 3;
            cdd.KINNerKiste = 24;
            tableItemRefDimensioning.MinConcreteData = cdd;

            // The maximum data shares the minimum's tolerances, 90 to 116, and differs only in
            // ValStep and KINNerKiste.
            cdd = tableItemRefDimensioning.MaxConcreteData;
            cdd.LowerTol = 90;
            cdd.UpperTol = 116;
            cdd.ValStep = 14;
            cdd.KINNerKiste = 6;
            tableItemRefDimensioning.MaxConcreteData = cdd;


            tableRefDimensioning.SetItem(tableItemRefDimensioning);

            ITableRefGradingPoint tableRefGradingPoint = shapeData.TblSizeRngGPAsnm;
            ITableItemRefGradingPoint tableItemRefGrdPt = tableRefGradingPoint.SetItem();
            // The ordinate dependency is first reset to Fixed with no orientation and a null ref.
            // Only after that are its orientation and alternate ref 125 written, so the reset must
            // stay first.
            tableItemRefGrdPt.MGrdOrd.Set(GradingPointDependendyKind.Fixed, GradingPointDependencyOrientation.None, GradingPointDependencyRef.Null);
            tableItemRefGrdPt.MGrdOrd.Ref.Orient = GradingPointDependencyOrientation.MeasureOrd;
            tableItemRefGrdPt.MGrdOrd.Ref.AlternateRef = 125;
            // The abscissa is set with no arguments here. The second grading point below reverses
            // the pattern: its ordinate has no arguments and its abscissa is Fixed.
            tableItemRefGrdPt.MGrdAbs.Set();
            tableItemRefGrdPt.PrcShape = new Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            // MDepKey 116 and key 117 chain with the second point, whose MDepKey is 117 and whose
            // alternate ref is 116.
            tableItemRefGrdPt.MDepKey = 116;
            tableItemRefGrdPt.Keys = new Key32(types: Key16.KeyType.Byte2, first: 117, required: true) { Byte3 = 4 };
            tableRefGradingPoint.SetItem(tableItemRefGrdPt);

            tableItemRefGrdPt = tableRefGradingPoint.SetItem();
            tableItemRefGrdPt.MGrdOrd.Set();
            tableItemRefGrdPt.MGrdAbs.Set(GradingPointDependendyKind.Fixed, GradingPointDependencyOrientation.None, GradingPointDependencyRef.Null);
            tableItemRefGrdPt.MGrdAbs.Ref.Orient = GradingPointDependencyOrientation.TotalheightMaxorMinus;
            tableItemRefGrdPt.MGrdAbs.Ref.AlternateRef = 116;
            tableItemRefGrdPt.PrcShape = new Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            tableItemRefGrdPt.MDepKey = 117;
            tableItemRefGrdPt.Keys = new Key32(types: Key16.KeyType.Byte2, first: 125, required: true) { Byte3 = 0 };

            tableRefGradingPoint.SetItem(tableItemRefGrdPt);

            // The size is found by the template GUID, so running the template again reuses the
            // size it created before instead of adding another.
            IShapeSize shapeSize = shapeData.GetShapeSizes().FirstOrDefault((IShapeSize x) => x.GetSizeUUID() == new Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235"));
            if (shapeSize == null)
            {
                // A new size is made only when no match exists. RetainSizeSteps and SzUUID are
                // then set on it, so the lookup above finds it on a later run.
                shapeSize = shapeData.AddShapeSize(34);
                shapeSize.RetainSizeSteps = true;
                shapeSize.SzUUID = new Guid("82032a1c-ab9b-49ce-ade3-73a4b1ea1235");
            }

            // If the size has no shape with key 94, a new shape is built with two lines and a
            // mark. Otherwise the existing shape is extended.
            if (!shapeSize.GetShapes().Any((ISingleShape x) => x.GetKey().Key == 94))
            {
                ISingleShape singleShape2 = shapeData.AddShape(shapeSize);
                IShapeElement shapeElement = singleShape2.Lines;
                // Stretch, input type and ref value are set before any line items are added.
                singleShape2.SetStrechFix(2, 3);
                singleShape2.SetInputType(ShapeInputType.Line);
                singleShape2.SetRefVal(333);
                IShapeElement shapeElement2 = singleShape2.Hbsc;
                shapeElement2.MirrorType = ShapeMirrorType.DoubleMirrorButRefToRightSm;
                // AddKeyWithLowBitRemoved stores each key with its low bit cleared. The keys 214
                // and 125 match the dimensioning keys.
                shapeElement2.RefKeys.AddKeyWithLowBitRemoved(214);
                shapeElement2.RefKeys.AddKeyWithLowBitRemoved(125);
                // One table holds both line items. The first is vertical (Vline) and the second
                // horizontal (Hline).
                ITableRefShapeLine shapeElements = singleShape2.LineForShapeMeasurementAndFormulaReferences;
                ITableItemRefShapeLine tableItemRefShapeLine = shapeElements.SetItem();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.MType = MeasurementType.PiecePath;
                tableItemRefShapeLine.Option = 3;
                tableItemRefShapeLine.Property = 4;
                tableItemRefShapeLine.Side = 5;
                tableItemRefShapeLine.ScaleFactor.X = 6.0;
                tableItemRefShapeLine.ScaleFactor.Y = 2.0;
                tableItemRefShapeLine.AverageCount = 7;
                tableItemRefShapeLine.MrkIndex = 222.0;
                tableItemRefShapeLine.EndMarker = 8333;
                tableItemRefShapeLine.AddStrection = 34;
                tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.CutMarkL;
                tableItemRefShapeLine.MDepKey = 116;
                // The line-code keys also have their low bit cleared when stored.
                tableItemRefShapeLine.LineCode.ShapeCode.AddKeyWithLowBitRemoved(777);
                tableItemRefShapeLine.LineCode.PointKeys.AddKeyWithLowBitRemoved(888);
                tableItemRefShapeLine.LineCode.DependencyRefs.AddKeyWithLowBitRemoved(999);        
                tableItemRefShapeLine.LineKind = ShapeLineKind.StraightLine;
                tableItemRefShapeLine.RefVal = ShapeRefValue.Vline;
                shapeElements.SetItem(tableItemRefShapeLine);
            
                // Only the first line sets AddStrection and line codes, and only the second sets
                // Location.
                tableItemRefShapeLine = shapeElements.SetItem();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.Location = LineLocation.BacksideR;
                tableItemRefShapeLine.MType = MeasurementType.PiecePath;
                tableItemRefShapeLine.Option = 9;
                tableItemRefShapeLine.Property = 10;
                tableItemRefShapeLine.Side = 11;
                tableItemRefShapeLine.ScaleFactor.X = 12.0;
                tableItemRefShapeLine.ScaleFactor.Y = 2.0;
                tableItemRefShapeLine.AverageCount = 13;
                tableItemRefShapeLine.MrkIndex = 333.0;
                tableItemRefShapeLine.EndMarker = 777;
                tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.CutMarkL;
                tableItemRefShapeLine.MDepKey = 125;   
                tableItemRefShapeLine.LineKind = ShapeLineKind.StraightLine; 
                tableItemRefShapeLine.RefVal = ShapeRefValue.Hline;
                shapeElements.SetItem(tableItemRefShapeLine);

                ITableRefShapeMark hrsMarkAsnm = singleShape2.ShapeMarkForShapeMeasurementReferences;
                // The mark depends on key 11949 and uses the StrechMark measurement type. Pos is a
                // double position, while RefVal is an integer pair.
                ITableItemRefShapeMark tableItemRefShapeMark = hrsMarkAsnm.SetItem();
                tableItemRefShapeMark.RefKey = 40;
                tableItemRefShapeMark.MarkKind = ShapeMarkKind.MmMarkWithTriangle;
                tableItemRefShapeMark.LinePos = ShapeMarkLinePos.InsideOrOutward1;

                tableItemRefShapeMark.Side = ShapeSide.RightSide;
                tableItemRefShapeMark.CutNum = 5;
                tableItemRefShapeMark.Pos = new Position<double>(-4.2, 7.5);
                tableItemRefShapeMark.MType = MeasurementType.StrechMark;
                tableItemRefShapeMark.MDepKey = new Key16(11949);
                tableItemRefShapeMark.RefVal = new Position<int>(8, 9);
                hrsMarkAsnm.SetItem(tableItemRefShapeMark);
            }
            else
            {
                // This branch looks up the shape with key 96 and extends it. It adds no new size
                // or shape.
                ISingleShape singleShape2 = shapeSize.GetShapes().FirstOrDefault((ISingleShape x) => x.GetKey().Key == 96);
                IShapeElement shapeElement = singleShape2.Hbsc;
                // This picks the first char-change key whose value divides by 3. When none does,
                // FirstOrDefault yields default(Key16), which is then passed on as it is.
                Key16 key = shapeElement.CharChangeKeys.FirstOrDefault((Key16 k) => k.Key % 3 == 0);
                shapeElement.SetCharChangeKeys(new Key16(1269), key);
                // Key 108 matches the first added line's MDepKey. The second line uses 109.
                shapeElement.RefKeys.AddKeyWithLowBitRemoved(108);
                ITableRefShapeLine shapeElements = singleShape2.LineForShapeMeasurementAndFormulaReferences;
                ITableItemRefShapeLine tableItemRefShapeLine = shapeElements.SetItem();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.MType = MeasurementType.PiecePath;
                tableItemRefShapeLine.Option = 13;
                tableItemRefShapeLine.Property = 14;
                tableItemRefShapeLine.Side = 15;
                tableItemRefShapeLine.ScaleFactor.X = 16.0;
                tableItemRefShapeLine.ScaleFactor.Y = 2.0;
                tableItemRefShapeLine.AverageCount = 17;
                tableItemRefShapeLine.MrkIndex = 1333.0;
                // The values here follow the new-shape branch, shifted. For example, Option 3
                // becomes 13 and MrkIndex 333 becomes 1333.
                tableItemRefShapeLine.EndMarker = 16777;
                tableItemRefShapeLine.AddStrection = 134;
                tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.CutMarkL;
                tableItemRefShapeLine.MDepKey = 108;
                tableItemRefShapeLine.LineCode.ShapeCode.AddKeyWithLowBitRemoved(1777);
                tableItemRefShapeLine.LineCode.PointKeys.AddKeyWithLowBitRemoved(1888);
                tableItemRefShapeLine.LineCode.DependencyRefs.AddKeyWithLowBitRemoved(11999);             
                tableItemRefShapeLine.LineKind = ShapeLineKind.StraightLine;
                tableItemRefShapeLine.RefVal = ShapeRefValue.Vline;
                shapeElements.SetItem(tableItemRefShapeLine);
            
                tableItemRefShapeLine = shapeElements.SetItem();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.Location = LineLocation.Front;
                tableItemRefShapeLine.MType = MeasurementType.PiecePath;
                tableItemRefShapeLine.Option = 19;
                tableItemRefShapeLine.Property = 20;
                tableItemRefShapeLine.Side = 21;
                tableItemRefShapeLine.ScaleFactor.X = 22.0;
                tableItemRefShapeLine.ScaleFactor.Y = 2.0;
                tableItemRefShapeLine.AverageCount = 23;
                tableItemRefShapeLine.MrkIndex = 2333.0;
                tableItemRefShapeLine.EndMarker = 20777;
                tableItemRefShapeLine.ShapeMainLineType = ShapeMainLineType.CutMarkL;
                tableItemRefShapeLine.MDepKey = 109;   
                tableItemRefShapeLine.LineKind = ShapeLineKind.StraightLine;
                tableItemRefShapeLine.RefVal = ShapeRefValue.Hline;     
                shapeElements.SetItem(tableItemRefShapeLine);

                ITableRefShapeMark hrsMarkAsnm = singleShape2.ShapeMarkForShapeMeasurementReferences;
                ITableItemRefShapeMark tableItemRefShapeMark = hrsMarkAsnm.SetItem();
                // The mark kind, side, MType and MDepKey equal the new-shape branch. Only CutNum,
                // Pos and RefVal differ.
                tableItemRefShapeMark.RefKey = 40;
                tableItemRefShapeMark.MarkKind = ShapeMarkKind.MmMarkWithTriangle;
                tableItemRefShapeMark.LinePos = ShapeMarkLinePos.InsideOrOutward1;

                tableItemRefShapeMark.Side = ShapeSide.RightSide;
                tableItemRefShapeMark.CutNum = 24;
                tableItemRefShapeMark.Pos = new Position<double>(-16.2, 17.5);
                tableItemRefShapeMark.MType = MeasurementType.StrechMark;
                tableItemRefShapeMark.MDepKey = new Key16(11949);
                tableItemRefShapeMark.RefVal = new Position<int>(25, 26);
                hrsMarkAsnm.SetItem(tableItemRefShapeMark);
            }
        }
    }
}
