/*
 * Fills a shape-data object with a fixed template: two back-block dimensioning entries, four
 * grading-point entries, and two single shapes under one shape size. SetTemplateData is the only
 * entry point. It stamps the version first, then appends to the dimensioning table and the
 * grading-point table. Next it finds or creates the shape size keyed by that same version
 * constant, and only then works on the shapes. Each single shape is looked up by its metadata key:
 * a missing one is built with two points and two line items, while an existing one gets two more
 * points and two more line items.
 */
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Linq;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// Gives the type a fixed GUID, which Type.GUID reports and COM interop uses as the class
    /// identity; changing it changes that identity for anything that finds the class by it.
    /// </summary>
    [System.Runtime.InteropServices.Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd")]
    public sealed class TelrozoTemplateSetter5
        : ITelrozoTemplateSetter
    {
        #region Methods

        /// <summary>
        /// Changes the passed shape data in place and returns nothing. A null argument throws at
        /// the first property write. No step checks for existing dimensioning or grading-point
        /// entries; only the shape section adapts to what is already there. On empty shape data the
        /// size lookup finds nothing, so a base size is created, and both shape checks fail, so
        /// each of the two shapes gets two points and two line items. On a second call the size and
        /// both shapes are found, and each shape gains two more points and two more line items.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            // The version is written before anything else. The same constant is reused below as
            // the sector spec parsed into a Guid, as the grading-point sector and as the key for
            // finding the shape size, so these stay in step only while they share it.
            shapeData.Version = StaticData.ShapeVersion3;
            // All dimensioning entries below go into this one table object.
            ITableRefDimensioning tableRefDimensioning = shapeData.GetDimTableRefData();

            // First block entry. The parameterless call hands out an item, the item is configured,
            // and the finished item is then passed to the one-argument overload at the end of the
            // block. The same hand-out-then-add pattern repeats for size-specific data, concrete
            // measurements and grading points.
            ITableItemRefDimensioning tableItemRefDimBackNear = tableRefDimensioning.AddTableItemData();
            tableItemRefDimBackNear.IsBackBlockItem = true;
            tableItemRefDimBackNear.Description = "Rückteil Nahsitz Vorne";
            // This block uses a literal display number, while the standard block takes its number
            // from StaticData.
            tableItemRefDimBackNear.BlockNumberForDisplay = 1;
            tableItemRefDimBackNear.BlockNumberScaleAreaType = StaticData.GradingAreaTypeTelrozo;
            // The sector number is the grading-area constant converted to a nullable Key16, so
            // both fields carry the same area value.
            tableItemRefDimBackNear.FixedSectorNumber = (Key16?)StaticData.GradingAreaTypeTelrozo;
            var sizeSpecificDimensioningDataNear = tableItemRefDimBackNear.CreateSizeSpecificDimensioningData();
            // Guid construction throws if the constant is not in a form Guid accepts. The method
            // would then stop after the version and the first table item were already changed.
            sizeSpecificDimensioningDataNear.SectorSpec = new System.Guid(StaticData.ShapeVersion3);
            tableItemRefDimBackNear.AddSizeSpecificDimensioningData(sizeSpecificDimensioningDataNear);

            // Three measurements between the same two reference points follow; the first uses only
            // Y, and the second and third use both X and Y.
            var concreteDimensioningDataNear1 = tableItemRefDimBackNear.AddConcreteDimensioningData();
            concreteDimensioningDataNear1.Key1 = StaticData.RefPointKeyTopLeft;
            concreteDimensioningDataNear1.Key2 = StaticData.RefPointKeyTopRight;
            concreteDimensioningDataNear1.UseX = false;
            concreteDimensioningDataNear1.UseY = true;
            tableItemRefDimBackNear.AddConcreteDimensioningData(concreteDimensioningDataNear1);

            var concreteDimensioningDataNear2 = tableItemRefDimBackNear.AddConcreteDimensioningData();
            concreteDimensioningDataNear2.Key1 = StaticData.RefPointKeyTopLeft;
            concreteDimensioningDataNear2.Key2 = StaticData.RefPointKeyTopRight;
            concreteDimensioningDataNear2.UseX = true;
            concreteDimensioningDataNear2.UseY = true;
            tableItemRefDimBackNear.AddConcreteDimensioningData(concreteDimensioningDataNear2);

            var concreteDimensioningDataNear3 = tableItemRefDimBackNear.AddConcreteDimensioningData();
            concreteDimensioningDataNear3.Key1 = StaticData.RefPointKeyTopLeft;
            concreteDimensioningDataNear3.Key2 = StaticData.RefPointKeyTopRight;
            concreteDimensioningDataNear3.UseX = true;
            concreteDimensioningDataNear3.UseY = true;
            tableItemRefDimBackNear.AddConcreteDimensioningData(concreteDimensioningDataNear3);

            // Passes the finished near back entry to the table, which closes its configuration.
            tableRefDimensioning.AddTableItemData(tableItemRefDimBackNear);

            // Standard back block. Unlike the near entry, its size-specific data also sets the
            // block element counts. Its three measurements run from top-left to mid-left,
            // bottom-left to mid-left, and bottom-left to bottom-right.
            ITableItemRefDimensioning tableItemRefDimBackNormStd = tableRefDimensioning.AddTableItemData();
            tableItemRefDimBackNormStd.IsBackBlockItem = true;
            tableItemRefDimBackNormStd.Description = "Rückteil Norm Std.";
            tableItemRefDimBackNormStd.BlockNumberForDisplay = StaticData.BlockNumberRueckengeraden;
            tableItemRefDimBackNormStd.BlockNumberScaleAreaType = StaticData.GradingAreaTypeTelrozo;
            tableItemRefDimBackNormStd.FixedSectorNumber = (Key16?)StaticData.GradingAreaTypeTelrozo;
            var sizeSpecificDimensioningDataNorm = tableItemRefDimBackNormStd.CreateSizeSpecificDimensioningData();
            sizeSpecificDimensioningDataNorm.SectorSpec = new System.Guid(StaticData.ShapeVersion3);
            // Only this block sets element counts; the near block leaves them as the created
            // object holds them.
            sizeSpecificDimensioningDataNorm.NumberOfBlockElements = StaticData.NumberOfBlockElements;
            sizeSpecificDimensioningDataNorm.NumberOfBlockElementsBehindDart = StaticData.NumberOfBlockElementsBehindDart;
            tableItemRefDimBackNormStd.AddSizeSpecificDimensioningData(sizeSpecificDimensioningDataNorm);

            var concreteDimensioningDataNorm1 = tableItemRefDimBackNormStd.AddConcreteDimensioningData();
            concreteDimensioningDataNorm1.Key1 = StaticData.RefPointKeyTopLeft;
            concreteDimensioningDataNorm1.Key2 = StaticData.RefPointKeyMidLeft;
            // The axis flags here come from StaticData rather than literals, so those constants
            // decide which axes each of the three measurements uses.
            concreteDimensioningDataNorm1.UseX = StaticData.GkU1;
            concreteDimensioningDataNorm1.UseY = StaticData.GkU2;
            tableItemRefDimBackNormStd.AddConcreteDimensioningData(concreteDimensioningDataNorm1);

            var concreteDimensioningDataNorm2 = tableItemRefDimBackNormStd.AddConcreteDimensioningData();
            concreteDimensioningDataNorm2.Key1 = StaticData.RefPointKeyBottomLeft;
            concreteDimensioningDataNorm2.Key2 = StaticData.RefPointKeyMidLeft;
            concreteDimensioningDataNorm2.UseX = StaticData.WkOu1;
            concreteDimensioningDataNorm2.UseY = StaticData.WkOu2;
            tableItemRefDimBackNormStd.AddConcreteDimensioningData(concreteDimensioningDataNorm2);

            var concreteDimensioningDataNorm3 = tableItemRefDimBackNormStd.AddConcreteDimensioningData();
            concreteDimensioningDataNorm3.Key1 = StaticData.RefPointKeyBottomLeft;
            concreteDimensioningDataNorm3.Key2 = StaticData.RefPointKeyBottomRight;
            concreteDimensioningDataNorm3.UseX = StaticData.GsU1;
            concreteDimensioningDataNorm3.UseY = StaticData.GsU2;
            tableItemRefDimBackNormStd.AddConcreteDimensioningData(concreteDimensioningDataNorm3);

            tableRefDimensioning.AddTableItemData(tableItemRefDimBackNormStd);


            // The grading points form two mutually dependent pairs: top-left back and top-left
            // front depend on each other, and so do bottom-left back and bottom-left front. All
            // four use Top orientation and the Depend kind.
            ITableRefGradingPoint tableRefGradingPoints = shapeData.GetGpTableRefData();

            // One variable is reassigned for each of the four entries, so each entry is added to
            // the table before the next hand-out replaces the reference.
            ITableItemRefGradingPoint tableItemRefGradingPoint = tableRefGradingPoints.AddTableItemData();
            tableItemRefGradingPoint.Key16Target = StaticData.RefPointKeyTopLeftBack;
            IGradingPointDependencyRef gradingPointDependencyRefBackCrotchTable2 = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.Depend);
            gradingPointDependencyRefBackCrotchTable2.Orientation = GradingPointDependencyOrientation.Top;
            gradingPointDependencyRefBackCrotchTable2.KindPositionGradingPoint = StaticData.RefPointKeyTopLeftFront;
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRefBackCrotchTable2);
            // Every grading-point entry takes the version constant as its sector, matching the
            // sector spec used for the dimensioning data.
            tableItemRefGradingPoint.SectorSpecification = StaticData.ShapeVersion3;
            // Only this first entry takes the DeltaMeasurePoint constant; the other three take
            // reference-point keys as their delta point.
            tableItemRefGradingPoint.DeltaMeasurePoint = StaticData.DeltaMeasurePoint;
            tableRefGradingPoints.AddTableItemData(tableItemRefGradingPoint);

            // Front partner of the first pair; its dependency points back at the top-left back
            // key, which closes the pair.
            tableItemRefGradingPoint = tableRefGradingPoints.AddTableItemData();
            tableItemRefGradingPoint.Key16Target = StaticData.RefPointKeyTopLeftFront;
            IGradingPointDependencyRef gradingPointDependencyRefFrontCrotchTable2 = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.Depend);
            gradingPointDependencyRefFrontCrotchTable2.Orientation = GradingPointDependencyOrientation.Top;
            gradingPointDependencyRefFrontCrotchTable2.KindPositionGradingPoint = StaticData.RefPointKeyTopLeftBack;
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRefFrontCrotchTable2);
            tableItemRefGradingPoint.SectorSpecification = StaticData.ShapeVersion3;
            tableItemRefGradingPoint.DeltaMeasurePoint = StaticData.RefPointKeyBottomLeft;
            tableRefGradingPoints.AddTableItemData(tableItemRefGradingPoint);

            // Second pair, at the bottom-left; built the same way as the top pair but with the
            // bottom keys.
            tableItemRefGradingPoint = tableRefGradingPoints.AddTableItemData();
            tableItemRefGradingPoint.Key16Target = StaticData.RefPointKeyBottomLeftBack;
            IGradingPointDependencyRef gradingPointDependencyRefFrontCrotchBottom = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.Depend);
            gradingPointDependencyRefFrontCrotchBottom.Orientation = GradingPointDependencyOrientation.Top;
            gradingPointDependencyRefFrontCrotchBottom.KindPositionGradingPoint = StaticData.RefPointKeyBottomLeftFront;
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRefFrontCrotchBottom);
            tableItemRefGradingPoint.SectorSpecification = StaticData.ShapeVersion3;
            tableItemRefGradingPoint.DeltaMeasurePoint = StaticData.RefPointKeyBottomLeftFront;
            tableRefGradingPoints.AddTableItemData(tableItemRefGradingPoint);

            tableItemRefGradingPoint = tableRefGradingPoints.AddTableItemData();
            tableItemRefGradingPoint.Key16Target = StaticData.RefPointKeyBottomLeftFront;
            IGradingPointDependencyRef gradingPointDependencyRefFrontCrotchBottomFront = tableItemRefGradingPoint.CreateDependency(GradingPointDependendyKind.Depend);
            gradingPointDependencyRefFrontCrotchBottomFront.Orientation = GradingPointDependencyOrientation.Top;
            gradingPointDependencyRefFrontCrotchBottomFront.KindPositionGradingPoint = StaticData.RefPointKeyBottomLeftBack;
            tableItemRefGradingPoint.AddDependency(gradingPointDependencyRefFrontCrotchBottomFront);
            tableItemRefGradingPoint.SectorSpecification = StaticData.ShapeVersion3;
            tableItemRefGradingPoint.DeltaMeasurePoint = StaticData.RefPointKeyTopLeftBack;
            tableRefGradingPoints.AddTableItemData(tableItemRefGradingPoint);

            // Takes the first shape size whose sector matches the version; if several match, only
            // the earliest is used and the rest are left untouched.
            IShapeSize shapeSize = shapeData.ShapeSizes.FirstOrDefault(x => x.SectorSpecification == StaticData.ShapeVersion3);
            if (shapeSize == null)
            {
                // A newly created size is marked as the base and gets the version as its first
                // selection size; an existing size keeps whatever base flag and selection it
                // already had.
                shapeSize = shapeData.AddAShapeSize(StaticData.AlwaysRePosition);
                shapeSize.IsBase = true;
                shapeSize.FirstSelectionSize = StaticData.ShapeVersion3;
            }

            // The back-line shape is matched by its metadata key, and the branch decides between
            // building it from scratch and extending it.
            if (!shapeSize.SingleShapes.Any(x => x.MetaData.Key.Key == StaticData.ShapeNumber22222))
            {
                // New shape: created under the resolved size, then given subtype, input type,
                // delta length, a left mirror, two points and two line items.
                var singleShape = shapeData.AddSingleShapeItem(shapeSize);
                var shapeElement = singleShape.ShapeElement();
                singleShape.ShapeSubType = StaticData.ShapeNumberOne;
                // Casting an integer constant to the enum does not check that the value is a
                // defined member; an undefined value passes through unchanged.
                singleShape.ShapeInputType = (ShapeInputType)StaticData.ShapeTypeGk1Mat;
                singleShape.DeltaMeasureLength = StaticData.DeltaMeasurePoint;
                var shapeElementBackLine = singleShape.ShapeElement();
                shapeElementBackLine.MirrorType = (ShapeMirrorType)StaticData.ShapeMirrorLeft;
                // The cast narrows the point key to 16 bits. A constant above 65535 is rejected at
                // build time if it is a constant expression; otherwise it wraps, so 65537 would
                // become key 1.
                shapeElementBackLine.AddAShapePoint(new Key16((ushort)StaticData.ShapePointP1Back));
                shapeElementBackLine.AddAShapePoint(new Key16((ushort)StaticData.ShapePointP2Back));
                var tableBackLine = singleShape.TableShapeLine;
                // Two straight line items follow, each with zero radius, angles, height and X,
                // line number 0 and center point P0. They differ only in folding variation and in
                // the second one setting a line location.
                var itemBackLine1 = tableBackLine.AddTableItem();
                itemBackLine1.ShapeCurveTypeForMainLine = (ShapeCurveType)StaticData.ShapeCurveTypeLine;
                itemBackLine1.Diameter = StaticData.RadiusZero;
                itemBackLine1.GrainAngle = StaticData.AngleZero;
                itemBackLine1.Height = StaticData.ZeroDot;
                itemBackLine1.X = StaticData.ZeroX;
                itemBackLine1.StartAngle = StaticData.AngleZero;
                itemBackLine1.EndAngle = StaticData.AngleZero;
                itemBackLine1.LineNumber = StaticData.LineNumber0;
                itemBackLine1.BlockNumberForDisplay = StaticData.BlockNumberRueckengeraden;
                // AddShapeItemExt returns the extension it adds, so the folding variation is
                // written onto that new extension inline.
                itemBackLine1.AddShapeItemExt().FoldingVariantations = StaticData.FVOne;
                itemBackLine1.BlockNumberScaleAreaType = StaticData.GradingAreaTypeTelrozo;
                itemBackLine1.CenterPoint = StaticData.ShapePointP0;
                singleShape.TableShapeLine.AddTableItem(itemBackLine1);
                // The second item sets LineLocationB, which the first never sets, and takes the
                // null folding constant instead of FVOne.
                var itemBackLine2 = tableBackLine.AddTableItem();
                itemBackLine2.ShapeCurveTypeForMainLine = (ShapeCurveType)StaticData.ShapeCurveTypeLine;
                itemBackLine2.LineLocationForMainLine = (LineLocation)StaticData.LineLocationB;
                itemBackLine2.Diameter = StaticData.RadiusZero;
                itemBackLine2.GrainAngle = StaticData.AngleZero;
                itemBackLine2.Height = StaticData.ZeroDot;
                itemBackLine2.X = StaticData.ZeroX;
                itemBackLine2.StartAngle = StaticData.AngleZero;
                itemBackLine2.EndAngle = StaticData.AngleZero;
                itemBackLine2.LineNumber = StaticData.LineNumber0;
                itemBackLine2.BlockNumberForDisplay = StaticData.BlockNumberRueckengeraden;
                itemBackLine2.AddShapeItemExt().FoldingVariantations = StaticData.FVNull;
                itemBackLine2.BlockNumberScaleAreaType = StaticData.GradingAreaTypeTelrozo;
                itemBackLine2.CenterPoint = StaticData.ShapePointP0;
                singleShape.TableShapeLine.AddTableItem(itemBackLine2);
            }
            else
            {
                // Any has already confirmed a match, so this lookup returns a shape and the code
                // goes on without a null check; if several shapes share the key, only the first is
                // extended.
                var singleShape = shapeSize.SingleShapes.FirstOrDefault(x => x.MetaData.Key.Key == StaticData.ShapeNumber22222);
                var shapeElement = singleShape.ShapeElement();
                // Anchor for the insertion: the first point whose key leaves the required
                // remainder under the modulo constant. It is null when no point key passes that
                // test.
                var singleShapePoints = shapeElement.ShapePoints.FirstOrDefault(x => x.Key % StaticData.Modulo2 == StaticData.Rest1);
                // This branch inserts ShapePointP1Back1 next to the anchor, using the insert flag
                // from StaticData, whereas the new-shape branch adds ShapePointP1Back. In both
                // branches the second point is appended without an anchor.
                shapeElement.AddAShapePoint(new Key16((ushort)StaticData.ShapePointP1Back1), singleShapePoints, StaticData.InsertAfterFalse);
                shapeElement.AddAShapePoint(new Key16((ushort)StaticData.ShapePointP2Back));
                var tableBackLine = singleShape.TableShapeLine;
                // The existing shape gets the same two line items as a new one, appended after the
                // items it already has, so repeated calls keep lengthening its line table.
                var itemBackLine1 = tableBackLine.AddTableItem();
                itemBackLine1.ShapeCurveTypeForMainLine = (ShapeCurveType)StaticData.ShapeCurveTypeLine;
                itemBackLine1.Diameter = StaticData.RadiusZero;
                itemBackLine1.GrainAngle = StaticData.AngleZero;
                itemBackLine1.Height = StaticData.ZeroDot;
                itemBackLine1.X = StaticData.ZeroX;
                itemBackLine1.StartAngle = StaticData.AngleZero;
                itemBackLine1.EndAngle = StaticData.AngleZero;
                itemBackLine1.LineNumber = StaticData.LineNumber0;
                itemBackLine1.BlockNumberForDisplay = StaticData.BlockNumberRueckengeraden;
                itemBackLine1.AddShapeItemExt().FoldingVariantations = StaticData.FVOne;
                itemBackLine1.BlockNumberScaleAreaType = StaticData.GradingAreaTypeTelrozo;
                itemBackLine1.CenterPoint = StaticData.ShapePointP0;
                singleShape.TableShapeLine.AddTableItem(itemBackLine1);
                var itemBackLine2 = tableBackLine.AddTableItem();
                itemBackLine2.ShapeCurveTypeForMainLine = (ShapeCurveType)StaticData.ShapeCurveTypeLine;
                itemBackLine2.LineLocationForMainLine = (LineLocation)StaticData.LineLocationB;
                itemBackLine2.Diameter = StaticData.RadiusZero;
                itemBackLine2.GrainAngle = StaticData.AngleZero;
                itemBackLine2.Height = StaticData.ZeroDot;
                itemBackLine2.X = StaticData.ZeroX;
                itemBackLine2.StartAngle = StaticData.AngleZero;
                itemBackLine2.EndAngle = StaticData.AngleZero;
                itemBackLine2.LineNumber = StaticData.LineNumber0;
                itemBackLine2.BlockNumberForDisplay = StaticData.BlockNumberRueckengeraden;
                itemBackLine2.AddShapeItemExt().FoldingVariantations = StaticData.FVNull;
                itemBackLine2.BlockNumberScaleAreaType = StaticData.GradingAreaTypeTelrozo;
                itemBackLine2.CenterPoint = StaticData.ShapePointP0;
                singleShape.TableShapeLine.AddTableItem(itemBackLine2);
            }
            // Side shape, using the same find-or-build pattern as the back-line shape but with the
            // side point keys and the Gk6 input type.
            if (!shapeSize.SingleShapes.Any(x => x.MetaData.Key.Key == StaticData.ShapeNumber22223))
            {
                var singleShape = shapeData.AddSingleShapeItem(shapeSize);
                var shapeElement = singleShape.ShapeElement();
                singleShape.ShapeSubType = StaticData.ShapeNumberOne;
                singleShape.ShapeInputType = (ShapeInputType)StaticData.ShapeTypeGk6Mat;
                singleShape.DeltaMeasureLength = StaticData.DeltaMeasurePoint;
                // As in the back-line branch, a second ShapeElement call supplies the element that
                // receives the mirror type and the two side points.
                var shapeElementBackLineSide = singleShape.ShapeElement();
                shapeElementBackLineSide.MirrorType = (ShapeMirrorType)StaticData.ShapeMirrorLeft;
                shapeElementBackLineSide.AddAShapePoint(new Key16((ushort)StaticData.ShapePointP1BackSide));
                shapeElementBackLineSide.AddAShapePoint(new Key16((ushort)StaticData.ShapePointP2BackSide));
                var tableBackLineSide = singleShape.TableShapeLine;
                var itemBackLineSide1 = tableBackLineSide.AddTableItem();
                itemBackLineSide1.ShapeCurveTypeForMainLine = (ShapeCurveType)StaticData.ShapeCurveTypeLine;
                itemBackLineSide1.Diameter = StaticData.RadiusZero;
                itemBackLineSide1.GrainAngle = StaticData.AngleZero;
                itemBackLineSide1.Height = StaticData.ZeroDot;
                itemBackLineSide1.X = StaticData.ZeroX;
                itemBackLineSide1.StartAngle = StaticData.AngleZero;
                itemBackLineSide1.EndAngle = StaticData.AngleZero;
                itemBackLineSide1.LineNumber = StaticData.LineNumber0;
                itemBackLineSide1.BlockNumberForDisplay = StaticData.BlockNumberRueckengeraden;
                itemBackLineSide1.AddShapeItemExt().FoldingVariantations = StaticData.FVOne;
                itemBackLineSide1.BlockNumberScaleAreaType = StaticData.GradingAreaTypeTelrozo;
                itemBackLineSide1.CenterPoint = StaticData.ShapePointP0;
                singleShape.TableShapeLine.AddTableItem(itemBackLineSide1);
                var itemBackLineSide2 = tableBackLineSide.AddTableItem();
                itemBackLineSide2.ShapeCurveTypeForMainLine = (ShapeCurveType)StaticData.ShapeCurveTypeLine;
                itemBackLineSide2.LineLocationForMainLine = (LineLocation)StaticData.LineLocationB;
                itemBackLineSide2.Diameter = StaticData.RadiusZero;
                itemBackLineSide2.GrainAngle = StaticData.AngleZero;
                itemBackLineSide2.Height = StaticData.ZeroDot;
                itemBackLineSide2.X = StaticData.ZeroX;
                itemBackLineSide2.StartAngle = StaticData.AngleZero;
                itemBackLineSide2.EndAngle = StaticData.AngleZero;
                itemBackLineSide2.LineNumber = StaticData.LineNumber0;
                itemBackLineSide2.BlockNumberForDisplay = StaticData.BlockNumberRueckengeraden;
                itemBackLineSide2.AddShapeItemExt().FoldingVariantations = StaticData.FVNull;
                itemBackLineSide2.BlockNumberScaleAreaType = StaticData.GradingAreaTypeTelrozo;
                itemBackLineSide2.CenterPoint = StaticData.ShapePointP0;
                singleShape.TableShapeLine.AddTableItem(itemBackLineSide2);
            }
            else
            {
                // As in the back-line branch, the preceding Any guarantees the match. Unlike that
                // branch, the anchored insertion here uses the same first point key as the
                // new-shape branch.
                var singleShape = shapeSize.SingleShapes.FirstOrDefault(x => x.MetaData.Key.Key == StaticData.ShapeNumber22223);
                var shapeElement = singleShape.ShapeElement();
                var singleShapePoints = shapeElement.ShapePoints.FirstOrDefault(x => x.Key % StaticData.Modulo2 == StaticData.Rest1);
                shapeElement.AddAShapePoint(new Key16((ushort)StaticData.ShapePointP1BackSide), singleShapePoints, StaticData.InsertAfterFalse);
                shapeElement.AddAShapePoint(new Key16((ushort)StaticData.ShapePointP2BackSide));
                var tableBackLine = singleShape.TableShapeLine;
                var itemBackLineSide1 = tableBackLine.AddTableItem();
                itemBackLineSide1.ShapeCurveTypeForMainLine = (ShapeCurveType)StaticData.ShapeCurveTypeLine;
                itemBackLineSide1.Diameter = StaticData.RadiusZero;
                itemBackLineSide1.GrainAngle = StaticData.AngleZero;
                itemBackLineSide1.Height = StaticData.ZeroDot;
                itemBackLineSide1.X = StaticData.ZeroX;
                itemBackLineSide1.StartAngle = StaticData.AngleZero;
                itemBackLineSide1.EndAngle = StaticData.AngleZero;
                itemBackLineSide1.LineNumber = StaticData.LineNumber0;
                itemBackLineSide1.BlockNumberForDisplay = StaticData.BlockNumberRueckengeraden;
                itemBackLineSide1.AddShapeItemExt().FoldingVariantations = StaticData.FVOne;
                itemBackLineSide1.BlockNumberScaleAreaType = StaticData.GradingAreaTypeTelrozo;
                itemBackLineSide1.CenterPoint = StaticData.ShapePointP0;
                singleShape.TableShapeLine.AddTableItem(itemBackLineSide1);
                // The second side item matches the second back-line item: LineLocationB with the
                // null folding constant, appended after the side shape's existing items.
                var itemBackLineSide2 = tableBackLine.AddTableItem();
                itemBackLineSide2.ShapeCurveTypeForMainLine = (ShapeCurveType)StaticData.ShapeCurveTypeLine;
                itemBackLineSide2.LineLocationForMainLine = (LineLocation)StaticData.LineLocationB;
                itemBackLineSide2.Diameter = StaticData.RadiusZero;
                itemBackLineSide2.GrainAngle = StaticData.AngleZero;
                itemBackLineSide2.Height = StaticData.ZeroDot;
                itemBackLineSide2.X = StaticData.ZeroX;
                itemBackLineSide2.StartAngle = StaticData.AngleZero;
                itemBackLineSide2.EndAngle = StaticData.AngleZero;
                itemBackLineSide2.LineNumber = StaticData.LineNumber0;
                itemBackLineSide2.BlockNumberForDisplay = StaticData.BlockNumberRueckengeraden;
                itemBackLineSide2.AddShapeItemExt().FoldingVariantations = StaticData.FVNull;
                itemBackLineSide2.BlockNumberScaleAreaType = StaticData.GradingAreaTypeTelrozo;
                itemBackLineSide2.CenterPoint = StaticData.ShapePointP0;
                singleShape.TableShapeLine.AddTableItem(itemBackLineSide2);
            }
        }

        #endregion
    }
}
