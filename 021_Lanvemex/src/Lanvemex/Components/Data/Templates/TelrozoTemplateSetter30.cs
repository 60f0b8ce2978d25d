/*
 * Fills a shape data object with a fixed default template: a localized name, two dimensioning
 * rows, six grading point rows, and two single shapes inside a base shape size. The single method
 * runs in order. It first writes the grading tables under shapeData.Grading. It then finds or
 * creates the shape size whose style number is the localized unisex string. Finally, for each of
 * two shape keys, it either builds a new single shape or extends the existing one. The parts are
 * tied together only by shared Guids and by reusing the same localized strings, such as the
 * dimensioning row identifiers that reappear as the single shapes' reference dimension types.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The same Guid value reappears in the method below in several places: as the reference row's
    /// NameId, as the ShapeSizeId of both weight records, as the first grading point's PointId, and
    /// as the second grading point's dependency target.
    /// </summary>
    [Guid("b8f5abc9-ecfc-4e2a-8aa5-af50980a4ce5")]
    public sealed class TelrozoTemplateSetter30 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Holds no state; everything written comes from the shapeData argument, the localizer and
        /// constants inside SetTemplateData.
        /// </summary>
        public TelrozoTemplateSetter30()
        {
        }

        /// <summary>
        /// Mutates shapeData in place and returns nothing. shapeData and the Grading, tables and
        /// ShapeSizes it exposes are dereferenced directly, so they must not be null. Grading rows
        /// are appended unconditionally, while each single shape is created only when its key is
        /// absent, and otherwise extended.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            // The template name is overwritten every time, whatever name the shape data carried
            // before.
            shapeData.MetaData.Name = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotservice_DefaultTemplate_Name);

            #region - references

            // Two rows are appended to the dimensioning table; nothing here clears rows already
            // present, so a second call adds another pair.
            var tableRefDimensioning = shapeData.Grading.TableDimensioning;

            // ref dimension data 
            var refTable = tableRefDimensioning.AddRowItem();

            // A literal expression whose comparison holds for any input, unlike the die cutter
            // row, whose query comes from the localizer.
            refTable.Query = "1 == 1";
            // This localized identifier is assigned again as the first single shape's
            // ReferenceDimensionType, and the existing-shape branch looks that shape up by this
            // value, so both must use the same translation key.
            refTable.Identifier = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotservice_Refpoint_Name);
            // Equal to the class Guid and to the PointId given to the first grading point row
            // below.
            refTable.NameId = new Guid("b8f5abc9-ecfc-4e2a-8aa5-af50980a4ce5");

            // Each sub-record is obtained from the row, filled in, and then handed back with the
            // matching Set call; the rows follow the same get, fill and commit order with their
            // table.
            var weightDimensioningData = refTable.AddWeightDimensioningData();
            // ShapeSizeId is the same Guid as this row's NameId.
            weightDimensioningData.ShapeSizeId = new Guid("b8f5abc9-ecfc-4e2a-8aa5-af50980a4ce5");
            refTable.SetWeightDimensioningData(weightDimensioningData);

            var concreteDimensioningData = refTable.AddConcreteDimensioningData();
            concreteDimensioningData.AllowanceTolerance = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotservice_Refpoint_AllowanceTolerance);
            concreteDimensioningData.OrientationDependent = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotservice_Refpoint_OrientationDependent);
            // Fixed offsets written as given; the die cutter row below uses 4 and 2 instead.
            concreteDimensioningData.AdditionalX = 500;
            concreteDimensioningData.AdditionalY = 300;

            refTable.SetConcreteDimensioningData(concreteDimensioningData);

            // Commits the reference row after both of its sub-records were set on it.
            tableRefDimensioning.SetRowItem(refTable);

            // The weight and concrete locals are reassigned to what diaTable returns, so the
            // writes that follow go to the die cutter row's data and not the reference row's.
            var diaTable = tableRefDimensioning.AddRowItem();

            // Only this dimensioning row sets AllowValueChanges; the reference row leaves it at
            // whatever the row starts with.
            diaTable.AllowValueChanges = true;
            // The same localized query key is reused as the Query of all six grading point rows
            // below.
            diaTable.Query = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotservice_GetFirstStyleDiameterAllowance);
            // Reused as the second single shape's ReferenceDimensionType and as its lookup key in
            // the existing-shape branch.
            diaTable.Identifier = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotservice_DieCutter_Name);
            // Equal to the PointId of the second grading point row.
            diaTable.NameId = new Guid("2da9eb44-fd77-4459-adda-725315d2cc08");
            weightDimensioningData = diaTable.AddWeightDimensioningData();
            // Written in uppercase, but Guid parsing ignores case, so this is the same value as
            // the reference row's ShapeSizeId.
            weightDimensioningData.ShapeSizeId = new Guid("B8F5ABC9-ECFC-4E2A-8AA5-AF50980A4CE5");
            weightDimensioningData.ValueX = 4;
            weightDimensioningData.SizeFactorX = 2;
            diaTable.SetWeightDimensioningData(weightDimensioningData);

            concreteDimensioningData = diaTable.AddConcreteDimensioningData();
            concreteDimensioningData.AllowanceTolerance = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotservice_DieCutter_AllowanceTolerance);
            concreteDimensioningData.OrientationDependent = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotword_Value3);
            concreteDimensioningData.AdditionalX = 4;
            concreteDimensioningData.AdditionalY = 2;

            diaTable.SetConcreteDimensioningData(concreteDimensioningData);

            tableRefDimensioning.SetRowItem(diaTable);



            // Six rows are appended here, each in the same shape: a shared query, a localized
            // identifier, one FromReferenceGradingPoint dependency on the horizontal axis, the
            // root orientation string and a PointId.
            var tableRefGradingPoints = shapeData.Grading.TableGradingPoint;

            var gradingPointTable = tableRefGradingPoints.AddRowItem();
            gradingPointTable.Query = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotservice_GetFirstStyleDiameterAllowance);
            gradingPointTable.Identifier = Localizer.Get(TranslationsLANVEMEXVision.Template_gX_gY);

            // The dependency is created from the row and then attached with SetDependency. Each
            // row gets exactly one.
            var gradingPointTableDependendy = gradingPointTable.AddDependency(
                GradingPointDependendyKind.FromReferenceGradingPoint,
                GradingPointDependencyOrientation.OnHorizontalAxis,
                new Guid("547be4d3-2ba0-4ce3-83da-06519dfbb49e"));
            gradingPointTable.SetDependency(gradingPointTableDependendy);

            gradingPointTable.Orientation = Localizer.Get(TranslationsLANVEMEXVision.Garment_Root_Orientation_Value);
            // This PointId is the class Guid, matching the reference dimensioning row's NameId;
            // the next row depends on it.
            gradingPointTable.PointId = new Guid("b8f5abc9-ecfc-4e2a-8aa5-af50980a4ce5");

            // Grading rows are committed through the AddRowItem overload that takes the filled
            // row, not through SetRowItem as the dimensioning rows are.
            tableRefGradingPoints.AddRowItem(gradingPointTable);

            gradingPointTable = tableRefGradingPoints.AddRowItem();

            gradingPointTable.Query = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotservice_GetFirstStyleDiameterAllowance);
            gradingPointTable.Identifier = Localizer.Get(TranslationsLANVEMEXVision.Template_gY_gX);

            // Targets the PointId of the previous row, so this point is derived from that one.
            gradingPointTableDependendy = gradingPointTable.AddDependency(
                GradingPointDependendyKind.FromReferenceGradingPoint,
                GradingPointDependencyOrientation.OnHorizontalAxis,
                new Guid("b8f5abc9-ecfc-4e2a-8aa5-af50980a4ce5"));
            gradingPointTable.SetDependency(gradingPointTableDependendy);

            gradingPointTable.Orientation = Localizer.Get(TranslationsLANVEMEXVision.Garment_Root_Orientation_Value);
            // Matches the die cutter dimensioning row's NameId.
            gradingPointTable.PointId = new Guid("2da9eb44-fd77-4459-adda-725315d2cc08");

            tableRefGradingPoints.AddRowItem(gradingPointTable);

            gradingPointTable = tableRefGradingPoints.AddRowItem();
            gradingPointTable.Query = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotservice_GetFirstStyleDiameterAllowance);
            gradingPointTable.Identifier = Localizer.Get(TranslationsLANVEMEXVision.Template_g1);

            // The g1 and g2 rows point at each other: g1 depends on b6315bcf and owns 25d2f957,
            // while g2 depends on 25d2f957 and owns b6315bcf. The g3 and g4 rows form the same
            // kind of pair.
            gradingPointTableDependendy = gradingPointTable.AddDependency(
                GradingPointDependendyKind.FromReferenceGradingPoint,
                GradingPointDependencyOrientation.OnHorizontalAxis,
                new Guid("b6315bcf-17d6-48fa-849d-7b6aaf9b077d"));
            gradingPointTable.SetDependency(gradingPointTableDependendy);

            gradingPointTable.Orientation = Localizer.Get(TranslationsLANVEMEXVision.Garment_Root_Orientation_Value);
            gradingPointTable.PointId = new Guid("25d2f957-69e1-41c7-b4da-d3afedaa936b");

            tableRefGradingPoints.AddRowItem(gradingPointTable);

            gradingPointTable = tableRefGradingPoints.AddRowItem();
            gradingPointTable.Query = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotservice_GetFirstStyleDiameterAllowance);
            gradingPointTable.Identifier = Localizer.Get(TranslationsLANVEMEXVision.Template_g2);

            // Depends on the g1 row's PointId, closing the g1 and g2 pair.
            gradingPointTableDependendy = gradingPointTable.AddDependency(
                GradingPointDependendyKind.FromReferenceGradingPoint,
                GradingPointDependencyOrientation.OnHorizontalAxis,
                new Guid("25d2f957-69e1-41c7-b4da-d3afedaa936b"));
            gradingPointTable.SetDependency(gradingPointTableDependendy);

            gradingPointTable.Orientation = Localizer.Get(TranslationsLANVEMEXVision.Garment_Root_Orientation_Value);
            gradingPointTable.PointId = new Guid("b6315bcf-17d6-48fa-849d-7b6aaf9b077d");
            tableRefGradingPoints.AddRowItem(gradingPointTable);

            gradingPointTable = tableRefGradingPoints.AddRowItem();
            gradingPointTable.Query = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotservice_GetFirstStyleDiameterAllowance);
            gradingPointTable.Identifier = Localizer.Get(TranslationsLANVEMEXVision.Template_g3);

            // g3 depends on a54522c8, the PointId given to g4 below.
            gradingPointTableDependendy = gradingPointTable.AddDependency(
                GradingPointDependendyKind.FromReferenceGradingPoint,
                GradingPointDependencyOrientation.OnHorizontalAxis,
                new Guid("a54522c8-a528-4766-a3a1-0b9bab5b327c"));
            gradingPointTable.SetDependency(gradingPointTableDependendy);

            gradingPointTable.Orientation = Localizer.Get(TranslationsLANVEMEXVision.Garment_Root_Orientation_Value);
            gradingPointTable.PointId = new Guid("a5d8e626-09e7-4274-b528-9494d5e42a4e");
            tableRefGradingPoints.AddRowItem(gradingPointTable);

            gradingPointTable = tableRefGradingPoints.AddRowItem();
            gradingPointTable.Query = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotservice_GetFirstStyleDiameterAllowance);
            gradingPointTable.Identifier = Localizer.Get(TranslationsLANVEMEXVision.Template_g4);

            // Depends on a5d8e626, the g3 row's PointId, closing the second pair.
            gradingPointTableDependendy = gradingPointTable.AddDependency(
                GradingPointDependendyKind.FromReferenceGradingPoint,
                GradingPointDependencyOrientation.OnHorizontalAxis,
                new Guid("a5d8e626-09e7-4274-b528-9494d5e42a4e"));
            gradingPointTable.SetDependency(gradingPointTableDependendy);

            gradingPointTable.Orientation = Localizer.Get(TranslationsLANVEMEXVision.Garment_Root_Orientation_Value);
            gradingPointTable.PointId = new Guid("a54522c8-a528-4766-a3a1-0b9bab5b327c");
            tableRefGradingPoints.AddRowItem(gradingPointTable);

            #endregion 

            #region - shapes

            // Compares with string equality, which is ordinal in C#, so the stored StyleNumber
            // must match the current translation exactly; FirstOrDefault gives the first match or
            // null when none matches.
            var shapeListitem = shapeData.ShapeSizes.FirstOrDefault(a => a.StyleNumber == Localizer.Get(TranslationsLANVEMEXVision.DefaultShapeSize_Unisex));

            if (shapeListitem == null)
            {
                // A new size is created under the default name, and its StyleNumber is then set to
                // the unisex string so that the same predicate used here would select it.
                shapeListitem = shapeData.AddShapeSize(Localizer.Get(TranslationsLANVEMEXVision.DefaultShapeSize));

                // IsBase is only set on a size created here; an existing size keeps its own flag.
                shapeListitem.IsBase = true;
                shapeListitem.StyleNumber = Localizer.Get(TranslationsLANVEMEXVision.DefaultShapeSize_Unisex);
            }

            // Existence is tested on MetaData.Key.Key; with an empty SingleShapes list, Any
            // returns false and the new-shape path runs.
            if (!shapeListitem.SingleShapes.Any(a => a.MetaData.Key.Key == 41217))
            {
                // The new single shape is added through shapeData with the chosen shape size as
                // its owner.
                var singleShape = shapeData.AddSingleShape(shapeListitem);

                var shape = singleShape.GetShapeElement();
                singleShape.ReferenceId(66382, 91019);
                singleShape.ShapeInputType = Lanvemex.Components.Data.PatternData.Shape.ShapeInputType.ReferencePoint;
                // Same localized key as the reference dimensioning row's identifier, which the
                // existing-shape branch relies on to find this shape again.
                singleShape.ReferenceDimensionType = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotservice_Refpoint_Name);

                // One element mirrored on both axes, holding the two coordinates 85427 and 85475;
                // the die cutter shape starts with the same two.
                var shapeElement = singleShape.AddElement();
                shapeElement.MirrorType = Lanvemex.Components.Data.PatternData.Shape.ShapeMirrorType.VerticalAndHorizontal;
                shapeElement.AddCoordinate(new Key16(85427));
                shapeElement.AddCoordinate(new Key16(85475));
                // The shape line table gets two curve rows, both of type Curve with a Line main
                // line type.
                var tableRefShapeLine = singleShape.AccessShapeLineElementDefinition();

                // Observation numbers are written as given and differ per row and per branch.
                var curve = tableRefShapeLine.AddRowItem();
                curve.ShapeCurveTypeForMainLine = Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType.Curve;
                curve.ObservationsArrow = 944;
                curve.ObservationsArrowheadOne = 946;
                curve.ObservationsArrowheadTwo = 1076;
                curve.ObservationsRadius = 221;
                curve.ObservationsPosX = 512;
                curve.ObservationsPosY = 514;
                curve.ObservationsPosZ = 515;
                curve.ObservationsLineWidth = 323;
                curve.ShapeMainLineType = Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType.Line;
                curve.ObservationMirrorType = Localizer.Get(TranslationsLANVEMEXVision.Garment_Root_Orientation_Value);
                curve.ObservationsQuery = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotService_GetDiameterWZ);
                curve.ObservationsExtraSizes = Localizer.Get(TranslationsLANVEMEXVision.Garment_Root_Orientation_Value);
                tableRefShapeLine.AddRowItem(curve);

                // The second curve adds LineLocation LeftHalf and uses its own observation
                // numbers, mirror type and extra sizes strings.
                curve = tableRefShapeLine.AddRowItem();
                curve.ShapeCurveTypeForMainLine = Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType.Curve;
                curve.LineLocationForMainLine = Lanvemex.Components.Data.PatternData.Shape.LineLocation.LeftHalf;
                curve.ObservationsArrow = 1077;
                curve.ObservationsArrowheadOne = 1079;
                curve.ObservationsArrowheadTwo = 1081;
                curve.ObservationsRadius = 222;
                curve.ObservationsPosX = 513;
                curve.ObservationsPosY = 516;
                curve.ObservationsPosZ = 517;
                curve.ObservationsLineWidth = 324;
                curve.ShapeMainLineType = Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType.Line;
                curve.ObservationMirrorType = Localizer.Get(TranslationsLANVEMEXVision.Template_g4_g3);
                curve.ObservationsQuery = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotService_GetDiameterWidth);
                curve.ObservationsExtraSizes = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotservice_Value_Left);
                tableRefShapeLine.AddRowItem(curve);
            }
            else
            {
                // Reaches the shape size through the same style number predicate as the initial
                // lookup, then picks the single shape whose ReferenceDimensionType equals the
                // reference row identifier, not the one matched by key.
                var singleShape = shapeData.ShapeSizes.FirstOrDefault(a => a.StyleNumber == Localizer.Get(TranslationsLANVEMEXVision.DefaultShapeSize_Unisex)).SingleShapes.FirstOrDefault(a => a.ReferenceDimensionType == Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotservice_Refpoint_Name));
                var shape = singleShape.GetShapeElement();
                // Takes the first internal data entry of the shape element and passes it with
                // coordinate 85427 and false, whereas the die cutter branch passes true.
                var element = shape.GetShapeElementInternalData().FirstOrDefault();
                shape.AddOrRemoveCoordinate(new Key16(85427), element, false);
                // The 85475 coordinate is added on the shape element itself, not on an element
                // entry.
                shape.AddCoordinate(new Key16(85475));
                var tableRefShapeLine = singleShape.AccessShapeLineElementDefinition();

                // Rows are appended to whatever the table already holds; nothing removes earlier
                // rows, so repeated calls keep adding curve pairs.
                var curve = tableRefShapeLine.AddRowItem();
                curve.ShapeCurveTypeForMainLine = Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType.Curve;

                // Unlike the new-shape branch (944, 946, 1076), this row uses 947, 949 and 1083,
                // and its extra sizes string is the Right translation.
                curve.ObservationsArrow = 947;
                curve.ObservationsArrowheadOne = 949;
                curve.ObservationsArrowheadTwo = 1083;
                curve.ObservationsRadius = 221;
                curve.ObservationsPosX = 512;
                curve.ObservationsPosY = 514;
                curve.ObservationsPosZ = 515;
                curve.ObservationsLineWidth = 323;
                curve.ShapeMainLineType = Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType.Line;
                curve.ObservationMirrorType = Localizer.Get(TranslationsLANVEMEXVision.Garment_Root_Orientation_Value);
                curve.ObservationsQuery = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotService_GetDiameterWZ);
                curve.ObservationsExtraSizes = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotservice_Right);
                tableRefShapeLine.AddRowItem(curve);

                // Identical to the second curve of the new-shape branch except for the arrow
                // numbers 953, 958 and 960.
                curve = tableRefShapeLine.AddRowItem();
                curve.ShapeCurveTypeForMainLine = Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType.Curve;
                curve.LineLocationForMainLine = Lanvemex.Components.Data.PatternData.Shape.LineLocation.LeftHalf;
                curve.ObservationsArrow = 953;
                curve.ObservationsArrowheadOne = 958;
                curve.ObservationsArrowheadTwo = 960;
                curve.ObservationsRadius = 222;
                curve.ObservationsPosX = 513;
                curve.ObservationsPosY = 516;
                curve.ObservationsPosZ = 517;
                curve.ObservationsLineWidth = 324;
                curve.ShapeMainLineType = Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType.Line;
                curve.ObservationMirrorType = Localizer.Get(TranslationsLANVEMEXVision.Template_g4_g3);
                curve.ObservationsQuery = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotService_GetDiameterWidth);
                curve.ObservationsExtraSizes = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotservice_Value_Left);
                tableRefShapeLine.AddRowItem(curve);
            }

            // Checked independently of the first shape, so either shape can be new while the other
            // already exists.
            if (!shapeListitem.SingleShapes.Any(a => a.MetaData.Key.Key == 41220))
            {
                var singleShape = shapeData.AddSingleShape(shapeListitem);

                var shape = singleShape.GetShapeElement();
                // Unlike the first shape, ReferenceId is called here with a single argument.
                singleShape.ReferenceId(74325);
                singleShape.ShapeInputType = Lanvemex.Components.Data.PatternData.Shape.ShapeInputType.Path;
                // Matches the die cutter row identifier, the key the existing-shape branch
                // searches on.
                singleShape.ReferenceDimensionType = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotservice_DieCutter_Name);

                // Four coordinates in one element mirrored on both axes: the first shape's two
                // plus 85531 and 85547.
                var shapeElement = singleShape.AddElement();
                shapeElement.MirrorType = Lanvemex.Components.Data.PatternData.Shape.ShapeMirrorType.VerticalAndHorizontal;
                shapeElement.AddCoordinate(new Key16(85427));
                shapeElement.AddCoordinate(new Key16(85475));
                shapeElement.AddCoordinate(new Key16(85531));
                shapeElement.AddCoordinate(new Key16(85547));

                var tableRefShapeLine = singleShape.AccessShapeLineElementDefinition();

                // Four shape line rows follow: two curves and then two straight lines.
                var curve = tableRefShapeLine.AddRowItem();
                curve.ShapeCurveTypeForMainLine = Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType.Curve;
                curve.ObservationsArrow = 948;
                curve.ObservationsArrowheadOne = 954;
                curve.ObservationsArrowheadTwo = 956;
                curve.ObservationsRadius = 221;
                curve.ObservationsPosX = 512;
                curve.ObservationsPosY = 514;
                curve.ObservationsPosZ = 515;
                curve.ObservationsLineWidth = 323;
                curve.ShapeMainLineType = Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType.Line;
                curve.ObservationMirrorType = Localizer.Get(TranslationsLANVEMEXVision.Garment_Root_Orientation_Value);
                curve.ObservationsQuery = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotService_GetDiameterWZ);
                curve.ObservationsExtraSizes = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotservice_Right);
                tableRefShapeLine.AddRowItem(curve);

                // Mirror type uses the same key as the second grading point row's identifier.
                curve = tableRefShapeLine.AddRowItem();
                curve.ShapeCurveTypeForMainLine = Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType.Curve;
                curve.LineLocationForMainLine = Lanvemex.Components.Data.PatternData.Shape.LineLocation.LeftHalf;
                curve.ObservationsArrow = 955;
                curve.ObservationsArrowheadOne = 961;
                curve.ObservationsArrowheadTwo = 963;
                curve.ObservationsRadius = 222;
                curve.ObservationsPosX = 513;
                curve.ObservationsPosY = 516;
                curve.ObservationsPosZ = 517;
                curve.ObservationsLineWidth = 324;
                curve.ShapeMainLineType = Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType.Line;
                curve.ObservationMirrorType = Localizer.Get(TranslationsLANVEMEXVision.Template_gY_gX);
                curve.ObservationsQuery = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotService_GetDiameterWidth);
                curve.ObservationsExtraSizes = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotservice_Value_Left);
                tableRefShapeLine.AddRowItem(curve);

                // A straight segment: it sets no arrow or radius numbers, and only this row writes
                // DObservationsPosY.
                var line = tableRefShapeLine.AddRowItem();
                line.ShapeCurveTypeForMainLine = Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType.Line;
                line.ObservationsPosX = 518;
                line.ObservationsPosY = 520;
                line.DObservationsPosY = 524;
                line.ObservationsPosZ = 522;
                line.ObservationsLineWidth = 321;
                line.ShapeMainLineType = Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType.Line;
                // Both strings reuse grading point identifier keys, pairing g3 with g1 here and g4
                // with g2 in the next row.
                line.ObservationMirrorType = Localizer.Get(TranslationsLANVEMEXVision.Template_g3);
                line.ObservationsQuery = Localizer.Get(TranslationsLANVEMEXVision.Template_g1);
                line.ObservationsExtraSizes = Localizer.Get(TranslationsLANVEMEXVision.Garment_Root_Orientation_Value);
                tableRefShapeLine.AddRowItem(line);

                // Left-half counterpart of the previous line, with its own position and width
                // numbers.
                line = tableRefShapeLine.AddRowItem();
                line.ShapeCurveTypeForMainLine = Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType.Line;
                line.LineLocationForMainLine = Lanvemex.Components.Data.PatternData.Shape.LineLocation.LeftHalf;
                line.ObservationsPosX = 526;
                line.ObservationsPosY = 528;
                line.ObservationsPosZ = 530;
                line.ObservationsLineWidth = 326;
                line.ShapeMainLineType = Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType.Line;
                line.ObservationMirrorType = Localizer.Get(TranslationsLANVEMEXVision.Template_g4);
                line.ObservationsQuery = Localizer.Get(TranslationsLANVEMEXVision.Template_g2);
                line.ObservationsExtraSizes = Localizer.Get(TranslationsLANVEMEXVision.Garment_Root_Orientation_Value);
                tableRefShapeLine.AddRowItem(line);
            }
            else
            {
                // Finds the existing die cutter shape by its ReferenceDimensionType in the shape
                // size selected by the unisex predicate.
                var singleShape = shapeData.ShapeSizes.FirstOrDefault(a => a.StyleNumber == Localizer.Get(TranslationsLANVEMEXVision.DefaultShapeSize_Unisex)).SingleShapes.FirstOrDefault(a => a.ReferenceDimensionType == Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotservice_DieCutter_Name));
                var shape = singleShape.GetShapeElement();

                // Picks the element whose internal data holds key 85427 and then the matching
                // entry, which serves as the anchor for both new coordinates.
                var shapeElement = singleShape.ShapeElements().FirstOrDefault(a => a.GetShapeElementInternalData().Any(b => b.Key == 85427));
                var id = shapeElement.GetShapeElementInternalData().FirstOrDefault(a => a.Key == 85427);
                // Both coordinates are passed with true, against false in the reference point
                // branch.
                shapeElement.AddOrRemoveCoordinate(new Key16(85531), id, true);
                shapeElement.AddOrRemoveCoordinate(new Key16(85547), id, true);
                // The two coordinates are also added on the shape element itself, as the reference
                // branch does for 85475.
                shape.AddCoordinate(new Key16(85531));
                shape.AddCoordinate(new Key16(85547));
                var tableRefShapeLine = singleShape.AccessShapeLineElementDefinition();

                // Appended rows, identical to the new-shape branch except that the first curve's
                // arrow is 947 rather than 948.
                var curve = tableRefShapeLine.AddRowItem();
                curve.ShapeCurveTypeForMainLine = Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType.Curve;
                curve.ObservationsArrow = 947;
                curve.ObservationsArrowheadOne = 954;
                curve.ObservationsArrowheadTwo = 956;
                curve.ObservationsRadius = 221;
                curve.ObservationsPosX = 512;
                curve.ObservationsPosY = 514;
                curve.ObservationsPosZ = 515;
                curve.ObservationsLineWidth = 323;
                curve.ShapeMainLineType = Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType.Line;
                curve.ObservationMirrorType = Localizer.Get(TranslationsLANVEMEXVision.Garment_Root_Orientation_Value);
                curve.ObservationsQuery = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotService_GetDiameterWZ);
                curve.ObservationsExtraSizes = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotservice_Right);
                tableRefShapeLine.AddRowItem(curve);

                curve = tableRefShapeLine.AddRowItem();
                curve.ShapeCurveTypeForMainLine = Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType.Curve;
                curve.LineLocationForMainLine = Lanvemex.Components.Data.PatternData.Shape.LineLocation.LeftHalf;
                curve.ObservationsArrow = 953;
                curve.ObservationsArrowheadOne = 958;
                curve.ObservationsArrowheadTwo = 960;
                curve.ObservationsRadius = 222;
                curve.ObservationsPosX = 513;
                curve.ObservationsPosY = 516;
                curve.ObservationsPosZ = 517;
                curve.ObservationsLineWidth = 324;
                curve.ShapeMainLineType = Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType.Line;
                curve.ObservationMirrorType = Localizer.Get(TranslationsLANVEMEXVision.Template_gY_gX);
                curve.ObservationsQuery = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotService_GetDiameterWidth);
                curve.ObservationsExtraSizes = Localizer.Get(TranslationsLANVEMEXVision.GarmentKnotservice_Value_Left);
                tableRefShapeLine.AddRowItem(curve);

                // The straight-line rows repeat the new-shape branch values exactly.
                var line = tableRefShapeLine.AddRowItem();
                line.ShapeCurveTypeForMainLine = Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType.Line;
                line.ObservationsPosX = 518;
                line.ObservationsPosY = 520;
                line.DObservationsPosY = 524;
                line.ObservationsPosZ = 522;
                line.ObservationsLineWidth = 321;
                line.ShapeMainLineType = Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType.Line;
                line.ObservationMirrorType = Localizer.Get(TranslationsLANVEMEXVision.Template_g3);
                line.ObservationsQuery = Localizer.Get(TranslationsLANVEMEXVision.Template_g1);
                line.ObservationsExtraSizes = Localizer.Get(TranslationsLANVEMEXVision.Garment_Root_Orientation_Value);
                tableRefShapeLine.AddRowItem(line);

                // Like the new-shape branch, the left-half line pairs g4 with g2.
                line = tableRefShapeLine.AddRowItem();
                line.ShapeCurveTypeForMainLine = Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType.Line;
                line.LineLocationForMainLine = Lanvemex.Components.Data.PatternData.Shape.LineLocation.LeftHalf;
                line.ObservationsPosX = 526;
                line.ObservationsPosY = 528;
                line.ObservationsPosZ = 530;
                line.ObservationsLineWidth = 326;
                line.ShapeMainLineType = Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType.Line;
                line.ObservationMirrorType = Localizer.Get(TranslationsLANVEMEXVision.Template_g4);
                line.ObservationsQuery = Localizer.Get(TranslationsLANVEMEXVision.Template_g2);
                line.ObservationsExtraSizes = Localizer.Get(TranslationsLANVEMEXVision.Garment_Root_Orientation_Value);
                tableRefShapeLine.AddRowItem(line);
            }

            #endregion - shapes
        }
    }
}
