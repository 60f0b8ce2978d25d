namespace Lanvemex.Components.Data.Templates
{
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Data.PatternData.Tables;

    [Guid("df4e421f-e6cf-4002-9ffd-46ff4eb84682")]
    public sealed class TelrozoTemplateSetter90 : ITelrozoTemplateSetter
    {
        public void SetTemplateData(IShapeData shapeData)
        {
            // The same GUID literal is used as the configuration's ShapeId, as every size-specific
            // ShapeSizeId below, and as the OwnProjectionType used to find or create the 2D
            // graphic. Changing it in one place makes those values stop matching.
            shapeData.Grading.GradingConfiguration.ShapeId = new Guid("09F40882-336C-41a9-93FA-EFD5C12421FE");
            // The grading tables are filled in a fixed order: measurement, formula, dimensioning,
            // then grading points. Every record is built by its owning table's Create method,
            // configured, and then joined to that table with the matching Add call.
            var tmSizeTab = shapeData.Grading.TableMeasurement;

            // Creating the record does not place it in the table. It becomes part of tmSizeTab
            // only through AddMeasurementOrFormulaRef, which runs after its size data has been
            // attached.
            var tmHeightSizeMeasurement = tmSizeTab.CreateSizeSpecificMeasurementOrFormulaRef();
            tmHeightSizeMeasurement.IsUsed = true;
            tmHeightSizeMeasurement.IsHidden = false;
            // Hex literals here are plain integers: 0xFE6 is 4070, and the ValueId 0xFE8 below is
            // 4072.
            tmHeightSizeMeasurement.LabelKey = 0xFE6;
            tmHeightSizeMeasurement.Id = 100;

            // The size-specific data ties this measurement to the shape size GUID and to ValueId
            // 0xFE8. That same value also appears as the left operand of the first used-reference
            // entry in the formula below.
            var tmHeightDataKey = tmHeightSizeMeasurement.CreateSizeSpecificMeasurementOrFormulaData();
            tmHeightDataKey.ShapeSizeId = new Guid("09F40882-336C-41a9-93FA-EFD5C12421FE");
            tmHeightDataKey.ValueId = 0xFE8;
            tmHeightSizeMeasurement.AddMeasurementOrFormulaData(tmHeightDataKey);

            tmSizeTab.AddMeasurementOrFormulaRef(tmHeightSizeMeasurement);

            // Although it is named heightFormula, this variable holds the whole TableFormula of
            // the grading, not a single formula.
            var heightFormula = shapeData.Grading.TableFormula;
            var tmHeightFormula = heightFormula.CreateMeasurementOrFormulaRef();
            // FormulaId is set by string key through SetS, not through a typed property, so a
            // misspelled key would not be caught by the compiler.
            tmHeightFormula.SetS("FormulaId", 0xFEB);

            // The seven references are assigned as one array, replacing whatever list the new ref
            // had. Each first argument compares a nonzero constant with zero, so every one
            // evaluates to true; for example 0xD4 != 0 gives true. Only the second argument
            // differs per entry, for example 0x927C is 37500.
            tmHeightFormula.UsedMeasurementOrFormula = new[]
            {
                new UsedMeasurementOrFormulaReference(0xFE8 != 0, 0x927C),
                new UsedMeasurementOrFormulaReference(0x8C7D != 0, 0x8C7E),
                new UsedMeasurementOrFormulaReference(0xD4 != 0, 0xD8),
                new UsedMeasurementOrFormulaReference(0xDC != 0, 0xE0),
                new UsedMeasurementOrFormulaReference(0xE4 != 0, 0xE8),
                new UsedMeasurementOrFormulaReference(0xEC != 0, 0xF0),
                new UsedMeasurementOrFormulaReference(0xF4 != 0, 0xF8)
            };
            tmHeightFormula.IsHidden = false;

            // The formula gets its own size-specific data under the same shape size GUID, with
            // ValueId 0x104 (260). It is attached before the formula ref is added to the table, in
            // the same order used for the measurement.
            var tmHeightFormulaKey = tmHeightFormula.CreateSizeSpecificMeasurementOrFormulaData();
            tmHeightFormulaKey.ShapeSizeId = new Guid("09F40882-336C-41a9-93FA-EFD5C12421FE");
            tmHeightFormulaKey.ValueId = 0x104;
            tmHeightFormula.AddMeasurementOrFormulaData(tmHeightFormulaKey);

            heightFormula.AddMeasurementOrFormulaRef(tmHeightFormula);

            // Two dimensioning refs are added. Both share the same TelrozoRelevancy and
            // VisibilityShapeCategory values, but they differ in IsUsed, origin ids, and how many
            // concrete dimensionings they hold.
            var tmDimensioning = shapeData.Grading.TableDimensioning;
            var tmDimensioningData0 = tmDimensioning.CreateDimensioningRef();

            // Only this first ref sets IsUsed to true. The second ref leaves IsUsed at whatever
            // CreateDimensioningRef gives it.
            tmDimensioningData0.IsUsed = true;
            tmDimensioningData0.TelrozoRelevancy = 0x004B5F8E;
            tmDimensioningData0.VisibilityShapeCategory = 0x004B7F93;

            // The origin association carries OriginId 0x10 (16) and OriginSubId 0x8 (8). These are
            // set before AddOriginAssociation is called.
            var dimensioningData = tmDimensioningData0.CreateSizeSpecificDimensioningRefData();
            dimensioningData.ShapeSizeId = new Guid("09F40882-336C-41a9-93FA-EFD5C12421FE");
            dimensioningData.OriginId = 0x10;
            dimensioningData.OriginSubId = 0x8;
            tmDimensioningData0.AddOriginAssociation(dimensioningData);

            // This ref receives exactly one concrete dimensioning, with OffsetId 0x5dcc (24012)
            // and ValueId 0x5d70 (23920).
            var concDim = tmDimensioningData0.CreateConcreteDimensioningData();
            concDim.OffsetId = 0x5dcc;
            concDim.ValueId = 0x5d70;
            // The two offset settings are integers (0x3C is 60, 0x2C is 44), even though their
            // names read like flags.
            concDim.UseMeasuredOffsetAsStartPointOffset = 0x3C;
            concDim.UseMeasuredValueAsEndPointOffset = 0x2C;
            tmDimensioningData0.AddActualDimensioning(concDim);

            tmDimensioning.AddDimensioningRef(tmDimensioningData0);

            // The second dimensioning ref is built from the same table in the same way, but it is
            // added only after both of its concrete dimensionings are attached.
            var tmDimensioningData1 = tmDimensioning.CreateDimensioningRef();

            tmDimensioningData1.TelrozoRelevancy = 0x004B5F8E;
            tmDimensioningData1.VisibilityShapeCategory = 0x004B7F93;

            // This origin association sets only ShapeSizeId, so OriginId and OriginSubId keep
            // whatever values CreateSizeSpecificDimensioningRefData gives them.
            var dimensioningData2 = tmDimensioningData1.CreateSizeSpecificDimensioningRefData();
            dimensioningData2.ShapeSizeId = new Guid("09F40882-336C-41a9-93FA-EFD5C12421FE");
            tmDimensioningData1.AddOriginAssociation(dimensioningData2);

            // The two concrete dimensionings of this ref share OffsetId 0x5da0 (23968). They
            // differ in ValueId (0x5d70 vs 0x5d7B, that is 23920 vs 23931) and in both offset
            // settings.
            var concDim2 = tmDimensioningData1.CreateConcreteDimensioningData();
            concDim2.OffsetId = 0x5da0;
            concDim2.ValueId = 0x5d70;
            concDim2.UseMeasuredOffsetAsStartPointOffset = 0x58;
            concDim2.UseMeasuredValueAsEndPointOffset = 0x2C;
            tmDimensioningData1.AddActualDimensioning(concDim2);

            var concDim3 = tmDimensioningData1.CreateConcreteDimensioningData();
            concDim3.OffsetId = 0x5da0;
            concDim3.ValueId = 0x5d7B;
            concDim3.UseMeasuredOffsetAsStartPointOffset = 0x60;
            concDim3.UseMeasuredValueAsEndPointOffset = 0x4C;
            tmDimensioningData1.AddActualDimensioning(concDim3);

            tmDimensioning.AddDimensioningRef(tmDimensioningData1);

            // Four grading points are added. Each one gets exactly one GradingRule dependency with
            // Independent orientation, and they differ only in VarAllowedDependendyId and Id. The
            // ref and dependency variables are reused, so each AddGradingPointRef must run before
            // the next Create call reassigns them.
            var tmGradingRule = shapeData.Grading.TableGradingPoint;
            var tmGradingRuleItemRef = tmGradingRule.CreateGradingPointRef();
            tmGradingRuleItemRef.IsUsed = true;
            
            // The dependency item is created from its grading point ref. It becomes part of that
            // point only through AddGradingPointDependencyItem.
            var tmGradingRuleItemDependencyRef = tmGradingRuleItemRef.CreateGradingPointsDependencyRefItem(GradingPointDependendyKind.GradingRule);
            tmGradingRuleItemDependencyRef.Orientation = GradingPointDependencyOrientation.Independent;
            tmGradingRuleItemDependencyRef.VarAllowedDependendyId = 140811;
            tmGradingRuleItemRef.AddGradingPointDependencyItem(tmGradingRuleItemDependencyRef);

            tmGradingRuleItemRef.IsHidden = false;
            // 0x6EFD is 28413. This point's allowed dependency id, 140811, is given in decimal.
            tmGradingRuleItemRef.Id = 0x6EFD;
            tmGradingRule.AddGradingPointRef(tmGradingRuleItemRef);

            // The second grading point uses Id 0x86F9 (34553) and allowed dependency 136616.
            tmGradingRuleItemRef = tmGradingRule.CreateGradingPointRef();
            tmGradingRuleItemRef.IsUsed = true;
            tmGradingRuleItemDependencyRef = tmGradingRuleItemRef.CreateGradingPointsDependencyRefItem(GradingPointDependendyKind.GradingRule);
            tmGradingRuleItemDependencyRef.Orientation = GradingPointDependencyOrientation.Independent;
            tmGradingRuleItemDependencyRef.VarAllowedDependendyId = 136616;

            tmGradingRuleItemRef.AddGradingPointDependencyItem(tmGradingRuleItemDependencyRef);
            tmGradingRuleItemRef.IsHidden = false;
            tmGradingRuleItemRef.Id = 0x86F9;
            tmGradingRule.AddGradingPointRef(tmGradingRuleItemRef);

            // The third grading point uses Id 0x6f23 (28451) and allowed dependency 136568.
            tmGradingRuleItemRef = tmGradingRule.CreateGradingPointRef();
            tmGradingRuleItemRef.IsUsed = true;
            tmGradingRuleItemDependencyRef = tmGradingRuleItemRef.CreateGradingPointsDependencyRefItem(GradingPointDependendyKind.GradingRule);
            tmGradingRuleItemDependencyRef.Orientation = GradingPointDependencyOrientation.Independent;
            tmGradingRuleItemDependencyRef.VarAllowedDependendyId = 136568;

            tmGradingRuleItemRef.AddGradingPointDependencyItem(tmGradingRuleItemDependencyRef);
            tmGradingRuleItemRef.IsHidden = false;
            tmGradingRuleItemRef.Id = 0x6f23;
            tmGradingRule.AddGradingPointRef(tmGradingRuleItemRef);

            // The fourth grading point uses Id 0x6f25 (28453), two above the third, and allowed
            // dependency 137176.
            tmGradingRuleItemRef = tmGradingRule.CreateGradingPointRef();
            tmGradingRuleItemRef.IsUsed = true;
            tmGradingRuleItemDependencyRef = tmGradingRuleItemRef.CreateGradingPointsDependencyRefItem(GradingPointDependendyKind.GradingRule);
            tmGradingRuleItemDependencyRef.Orientation = GradingPointDependencyOrientation.Independent;
            tmGradingRuleItemDependencyRef.VarAllowedDependendyId = 137176;

            tmGradingRuleItemRef.AddGradingPointDependencyItem(tmGradingRuleItemDependencyRef);
            tmGradingRuleItemRef.IsHidden = false;
            tmGradingRuleItemRef.Id = 0x6f25;
            tmGradingRule.AddGradingPointRef(tmGradingRuleItemRef);

            // The code looks for an existing single shape whose OwnProjectionType equals the shape
            // GUID, so a shape created on an earlier run is reused rather than duplicated.
            // FirstOrDefault returns null when no group holds a match.
            var graphicData2D = shapeData.GetSingleShapesOfAllGroups().FirstOrDefault(s => s.OwnProjectionType == new Guid("09F40882-336C-41a9-93FA-EFD5C12421FE"));
            if (graphicData2D == null)
            {
                // When no shape matches, one is created with the decimal argument 183146001 and
                // stamped with the same GUID, so the lookup above finds it next time.
                graphicData2D = shapeData.CreateSingleShape(183146001);
                graphicData2D.Visibility = true;
                graphicData2D.OwnProjectionType = new Guid("09F40882-336C-41a9-93FA-EFD5C12421FE");
            }

            // The branch depends on whether any element of the graphic already carries
            // UnderscoreStyle key 0x1FA0 (8096). If none does, a fresh shape line with four items
            // is built; otherwise the matching element is amended and receives four items of its
            // own.
            if (!graphicData2D.ShapeElements.Any(s => s.UnderscoreStyle.Key == 0x1FA0))
            {
                // The new single shape is created from graphicData2D. Its basic information is set
                // to a start value of 0, id 0x17D (381), Visibility.ALWAYS, standard input, and
                // 0x009F7F00.
                var tmShapesSpecifiedByShapeLine = shapeData.CreateSingleShape(graphicData2D);
                var shapeStylConnector1 = tmShapesSpecifiedByShapeLine.CreateShapeStyleConnector();
                tmShapesSpecifiedByShapeLine.SetBasicInformation(0, 0x17D, Visibility.ALWAYS, ShapeInputType.Standard, 0x009F7F00);
                // The new element is unmirrored and carries four vars, added in this order:
                // 136227, 136622, 136581, 136704.
                var tmShapesSpecifiedByShapeLineElement = tmShapesSpecifiedByShapeLine.CreateShapeElement();
                tmShapesSpecifiedByShapeLineElement.MirrorType = ShapeMirrorType.NotMirrored;
                tmShapesSpecifiedByShapeLineElement.AddVar(136227);
                tmShapesSpecifiedByShapeLineElement.AddVar(136622);
                tmShapesSpecifiedByShapeLineElement.AddVar(136581);
                tmShapesSpecifiedByShapeLineElement.AddVar(136704);

                // Although it is named shapeStyleConnector, this variable holds the shape's
                // TableShapeLine, not the connector created above.
                var shapeStyleConnector = tmShapesSpecifiedByShapeLine.TableShapeLine;

                // The four items share marker values 25/20/30, NoMarker curves, and NoLine main
                // lines. The first two add three visibility var refs and no associated shape. The
                // last two reference associated shape 0x38 (56) and add no visibility vars. The
                // second and fourth also set LineLocation.Separated, and only the first two set
                // MarkerHeight.
                var shapeTableItemRef = shapeStyleConnector.CreateShapeItemRef();
                shapeTableItemRef.ShapeCurveTypeForMainLine = ShapeCurveType.NoMarker;
                shapeTableItemRef.MarkerVar = 25;
                shapeTableItemRef.MarkerOrientation = 20;
                shapeTableItemRef.MarkerHeight = 0;
                shapeTableItemRef.MarkerStyle = 30;
                // -2147483648 and -0x80000000 are the same value, equal to int.MinValue, written
                // once in decimal and once in hex.
                shapeTableItemRef.MarkerRotation = -2147483648;
                shapeTableItemRef.ItemOrientation = -0x80000000;
                shapeTableItemRef.ItemMarkerDependency = 0x1;
                shapeTableItemRef.LineThicknessId = 136997;
                shapeTableItemRef.ShapeRefLineColor = null;
                shapeTableItemRef.UnderscoreStyle = 8065;
                shapeTableItemRef.ShapeMainLineType = ShapeMainLineType.NoLine;
                // Each CreateVisibilityVarRef call returns a new reference. Only its VarId is set
                // (0x216b0 is 136880), and the reference itself is not kept in a variable.
                shapeTableItemRef.CreateVisibilityVarRef().VarId = (0x216b0);
                shapeTableItemRef.CreateVisibilityVarRef().VarId = (0x20f2f);
                shapeTableItemRef.CreateVisibilityVarRef().VarId = (0x210a4);
                shapeTableItemRef.Visibility = true;
                shapeStyleConnector.AddShapeItem(shapeTableItemRef);

                // The second item differs from the first only in Separated line location,
                // LineThicknessId 137042, and UnderscoreStyle 8067.
                shapeTableItemRef = shapeStyleConnector.CreateShapeItemRef();
                shapeTableItemRef.ShapeCurveTypeForMainLine = ShapeCurveType.NoMarker;
                shapeTableItemRef.MarkerVar = 25;
                shapeTableItemRef.MarkerOrientation = 20;
                shapeTableItemRef.MarkerHeight = 0;
                shapeTableItemRef.MarkerStyle = 30;
                shapeTableItemRef.MarkerRotation = -2147483648;
                shapeTableItemRef.ItemOrientation = -0x80000000;
                shapeTableItemRef.ItemMarkerDependency = 0x1;
                shapeTableItemRef.LineLocationForMainLine = LineLocation.Separated;
                shapeTableItemRef.LineThicknessId = 137042;
                shapeTableItemRef.ShapeRefLineColor = null;
                shapeTableItemRef.UnderscoreStyle = 8067;
                shapeTableItemRef.ShapeMainLineType = ShapeMainLineType.NoLine;
                shapeTableItemRef.CreateVisibilityVarRef().VarId = (0x216b0);
                shapeTableItemRef.CreateVisibilityVarRef().VarId = (0x20f2f);
                shapeTableItemRef.CreateVisibilityVarRef().VarId = (0x210a4);
                shapeTableItemRef.Visibility = true;
                shapeStyleConnector.AddShapeItem(shapeTableItemRef);

                // The third item omits MarkerHeight and visibility var refs, and instead points at
                // associated shape 0x38. Its UnderscoreStyle is 8068.
                shapeTableItemRef = shapeStyleConnector.CreateShapeItemRef();
                shapeTableItemRef.ShapeCurveTypeForMainLine = ShapeCurveType.NoMarker;
                shapeTableItemRef.MarkerVar = 25;
                shapeTableItemRef.MarkerOrientation = 20;
                shapeTableItemRef.MarkerStyle = 30;
                shapeTableItemRef.MarkerRotation = -2147483648;
                shapeTableItemRef.ItemOrientation = -0x80000000;
                shapeTableItemRef.ItemMarkerDependency = 0x1;
                shapeTableItemRef.LineThicknessId = 137055;
                shapeTableItemRef.ShapeRefLineColor = null;
                shapeTableItemRef.UnderscoreStyle = 8068;
                shapeTableItemRef.ShapeMainLineType = ShapeMainLineType.NoLine;
                shapeTableItemRef.Visibility = true;
                shapeTableItemRef.IdReferenceToAssociatedShape = new ShapeReference(0x38);
                shapeStyleConnector.AddShapeItem(shapeTableItemRef);

                // The fourth item combines the Separated location with the associated-shape
                // reference. It uses UnderscoreStyle 8069 and LineThicknessId 137065.
                shapeTableItemRef = shapeStyleConnector.CreateShapeItemRef();
                shapeTableItemRef.ShapeCurveTypeForMainLine = ShapeCurveType.NoMarker;
                shapeTableItemRef.MarkerVar = 25;
                shapeTableItemRef.MarkerOrientation = 20;
                shapeTableItemRef.MarkerStyle = 30;
                shapeTableItemRef.MarkerRotation = -2147483648;
                shapeTableItemRef.ItemOrientation = -0x80000000;
                shapeTableItemRef.ItemMarkerDependency = 0x1;
                shapeTableItemRef.LineLocationForMainLine = LineLocation.Separated;
                shapeTableItemRef.LineThicknessId = 137065;
                shapeTableItemRef.ShapeRefLineColor = null;
                shapeTableItemRef.UnderscoreStyle = 8069;
                shapeTableItemRef.ShapeMainLineType = ShapeMainLineType.NoLine;
                shapeTableItemRef.IdReferenceToAssociatedShape = new ShapeReference(0x38);
                shapeTableItemRef.Visibility = true;
                shapeStyleConnector.AddShapeItem(shapeTableItemRef);
            }
            else
            {
                // The same predicate as the Any check above is used here, so in this branch
                // FirstOrDefault finds an element and tmShape is not null.
                var tmShape = graphicData2D.ShapeElements.FirstOrDefault(s => s.UnderscoreStyle.Key == 0x1FA0);
                var tmShapeElement = tmShape.CreateShapeElement();
                // The first internal entry whose Key is a multiple of 8 is picked. For example,
                // key 0x10 (16) gives 16 % 8 = 0 and qualifies, while 0x11 (17) gives 1 and does
                // not.
                var shapeElemId = tmShapeElement.GetShapeElementInternalData().FirstOrDefault(s => s.Key % 0x8 == 0x0);
                // Two vars, 0x4f4b (20299) and 0x4f53 (20307), are removed against the chosen
                // internal entry with false as the third argument. Two others, 0x52a3 (21155) and
                // 0x52a7 (21159), are then added.
                tmShapeElement.RemoveVar(new Key16(0x4f4b), shapeElemId, false);
                tmShapeElement.RemoveVar(new Key16(0x4f53), shapeElemId, false);
                tmShapeElement.AddVar(0x52a3);
                tmShapeElement.AddVar(0x52a7);
                var tableRefShapeLine = tmShape.TableShapeLine;

                // These four items repeat the layout of the other branch in hex, with 0x19, 0x14,
                // and 0x1e equal to 25, 20, and 30. Their underscore styles are 0x1fbf to 0x1fc3,
                // that is 8127 to 8131 with 8128 skipped. Their thickness ids start at 0x85a7
                // (34215).
                var shapeTableItemrefLine = tableRefShapeLine.CreateShapeItemRef();
                shapeTableItemrefLine.ShapeCurveTypeForMainLine = ShapeCurveType.NoMarker;
                shapeTableItemrefLine.MarkerVar = 0x19;
                shapeTableItemrefLine.MarkerOrientation = 0x14;
                shapeTableItemrefLine.MarkerHeight = 0x0;
                shapeTableItemrefLine.MarkerStyle = 0x1e;
                shapeTableItemrefLine.MarkerRotation = -2147483648;
                shapeTableItemrefLine.ItemOrientation = -2147483648;
                shapeTableItemrefLine.ItemMarkerDependency = 0x1;
                shapeTableItemrefLine.LineThicknessId = 0x85a7;
                shapeTableItemrefLine.ShapeRefLineColor = null;
                shapeTableItemrefLine.UnderscoreStyle = 0x1fbf;
                shapeTableItemrefLine.ShapeMainLineType = ShapeMainLineType.NoLine;
                shapeTableItemrefLine.CreateVisibilityVarRef().VarId = 0x216b0;
                shapeTableItemrefLine.CreateVisibilityVarRef().VarId = 0x20f2f;
                shapeTableItemrefLine.CreateVisibilityVarRef().VarId = 0x210a4;
                shapeTableItemrefLine.Visibility = true;
                tableRefShapeLine.AddShapeItem(shapeTableItemrefLine);

                // The second item adds the Separated location, LineThicknessId 0x85d2 (34258), and
                // UnderscoreStyle 0x1fc1 (8129).
                shapeTableItemrefLine = tableRefShapeLine.CreateShapeItemRef();
                shapeTableItemrefLine.ShapeCurveTypeForMainLine = ShapeCurveType.NoMarker;
                shapeTableItemrefLine.MarkerVar = 0x19;
                shapeTableItemrefLine.MarkerOrientation = 0x14;
                shapeTableItemrefLine.MarkerHeight = 0x0;
                shapeTableItemrefLine.MarkerStyle = 0x1e;
                shapeTableItemrefLine.MarkerRotation = -2147483648;
                shapeTableItemrefLine.ItemOrientation = -2147483648;
                shapeTableItemrefLine.ItemMarkerDependency = 0x1;
                shapeTableItemrefLine.LineLocationForMainLine = LineLocation.Separated;
                shapeTableItemrefLine.LineThicknessId = 0x85d2;
                shapeTableItemrefLine.ShapeRefLineColor = null;
                shapeTableItemrefLine.UnderscoreStyle = 0x1fc1;
                shapeTableItemrefLine.ShapeMainLineType = ShapeMainLineType.NoLine;
                shapeTableItemrefLine.CreateVisibilityVarRef().VarId = 0x216b0;
                shapeTableItemrefLine.CreateVisibilityVarRef().VarId = 0x20f2f;
                shapeTableItemrefLine.CreateVisibilityVarRef().VarId = 0x210a4;
                shapeTableItemrefLine.Visibility = true;
                tableRefShapeLine.AddShapeItem(shapeTableItemrefLine);

                // The third item drops MarkerHeight and visibility vars and references associated
                // shape 0x38. It uses thickness 0x85d7 (34263).
                shapeTableItemrefLine = tableRefShapeLine.CreateShapeItemRef();
                shapeTableItemrefLine.ShapeCurveTypeForMainLine = ShapeCurveType.NoMarker;
                shapeTableItemrefLine.MarkerVar = 0x19;
                shapeTableItemrefLine.MarkerOrientation = 0x14;
                shapeTableItemrefLine.MarkerStyle = 0x1e;
                shapeTableItemrefLine.MarkerRotation = -2147483648;
                shapeTableItemrefLine.ItemOrientation = -2147483648;
                shapeTableItemrefLine.ItemMarkerDependency = 0x1;
                shapeTableItemrefLine.LineThicknessId = 0x85d7;
                shapeTableItemrefLine.ShapeRefLineColor = null;
                shapeTableItemrefLine.UnderscoreStyle = 0x1fc2;
                shapeTableItemrefLine.ShapeMainLineType = ShapeMainLineType.NoLine;
                shapeTableItemrefLine.IdReferenceToAssociatedShape = new ShapeReference(0x38);
                shapeTableItemrefLine.Visibility = true;
                tableRefShapeLine.AddShapeItem(shapeTableItemrefLine);

                // The last item is Separated, references shape 0x38, and uses thickness 0x85d8
                // (34264) with UnderscoreStyle 0x1fc3 (8131).
                shapeTableItemrefLine = tableRefShapeLine.CreateShapeItemRef();
                shapeTableItemrefLine.ShapeCurveTypeForMainLine = ShapeCurveType.NoMarker;
                shapeTableItemrefLine.MarkerVar = 0x19;
                shapeTableItemrefLine.MarkerOrientation = 0x14;
                shapeTableItemrefLine.MarkerStyle = 0x1e;
                shapeTableItemrefLine.MarkerRotation = -2147483648;
                shapeTableItemrefLine.ItemOrientation = -2147483648;
                shapeTableItemrefLine.ItemMarkerDependency = 0x1;
                shapeTableItemrefLine.LineLocationForMainLine = LineLocation.Separated;
                shapeTableItemrefLine.LineThicknessId = 0x85d8;
                shapeTableItemrefLine.ShapeRefLineColor = null;
                shapeTableItemrefLine.UnderscoreStyle = 0x1fc3;
                shapeTableItemrefLine.ShapeMainLineType = ShapeMainLineType.NoLine;
                shapeTableItemrefLine.IdReferenceToAssociatedShape = new ShapeReference(0x38);
                shapeTableItemrefLine.Visibility = true;
                tableRefShapeLine.AddShapeItem(shapeTableItemrefLine);
            }
        }
    }
}
