/*
 * Writes one fixed template into the shape data it is given, in four passes. It marks a fixed
 * shape size as selected in the grading data, adds two dimensioning rows and four grading-point
 * rows, then finds or creates the shape size with that same Guid. For each of the shape keys 1283
 * and 1297, it does one of two things. If no shape with that key exists, it creates a new single
 * shape with tolerance elements and two shape lines. Otherwise it extends the existing shape with
 * a tolerance element, a reference element and two more shape lines. Nothing checks for existing
 * dimensioning or grading-point rows, so each call adds them again.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The GuidAttribute value is the same literal that the method writes as the selected shape
    /// size, as each size-specific ShapeSizeId, as the lookup key and as the Id of a newly created
    /// shape size. The literal is repeated in each place rather than shared, so a change has to be
    /// made in all of them.
    /// </summary>
    [Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd")]
    public sealed class TelrozoTemplateSetter60 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Forced explicit default ctor
        /// </summary>
        public TelrozoTemplateSetter60()
        {

        }

        /// <inheritdoc cref="ITelrozoTemplateSetter.SetTemplateData"/>
        public void SetTemplateData(IShapeData shapeData)
        {
            // Check base shape
            shapeData.Grading.SelectedShapeSizeId = (new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd"));

            // Dimensions for Innenbein vorne
            ITableRefDimensioning dimensionsInnenbeinVorneRef = shapeData.Grading.TableDimensioning;

            // First dimensioning row. CheckGrading gets 1 == 0, which is false, ExportMode is "1",
            // and the row points at formula reference "51540111". Its size-specific data and its
            // concrete dimensionings are attached through this row's own Add calls, not through
            // the table.
            ITableItemRefDimensioning dimensionsInnenbeinVorneRefItem00 = dimensionsInnenbeinVorneRef.AddTableItemRefDimensioning();
            dimensionsInnenbeinVorneRefItem00.CheckGrading = 1 == 0;
            dimensionsInnenbeinVorneRefItem00.ExportMode = "1";
            dimensionsInnenbeinVorneRefItem00.Comment = "Innenbein vorne";
            dimensionsInnenbeinVorneRefItem00.Description = "Innenbein vorne";
            dimensionsInnenbeinVorneRefItem00.FormulaReference = "51540111";

            // Size-specific data ties the row to the shape size by Guid only. The second row also
            // sets a horizontal size range and an order number here.
            ISizeSpecificDimensioningData tbleDatInnenbeinVrneDimensioningsInnenbeinVorneRefItem00 = dimensionsInnenbeinVorneRefItem00.AddSizeSpecificDimensioningData();
            tbleDatInnenbeinVrneDimensioningsInnenbeinVorneRefItem00.ShapeSizeId = new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd");
            // Three concrete dimensionings are added in a fixed sequence: Diamond, Onso,
            // Normshape. Each carries WorldSheet true, a Value and a separate ValueIsNegative
            // flag. In this row the values are 0, 5 and 0, with Onso and Normshape flagged
            // negative.
            IConcreteDimensioningData tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem00 = dimensionsInnenbeinVorneRefItem00.AddConcreteDimensioning();
            tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem00.LabelName = "Diamond";
            tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem00.WorldSheet = true;
            tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem00.ValueIsNegative = false;
            tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem00.Value = 0;

            IConcreteDimensioningData tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem01 = dimensionsInnenbeinVorneRefItem00.AddConcreteDimensioning();
            tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem01.LabelName = "Onso";
            tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem01.WorldSheet = true;
            tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem01.ValueIsNegative = true;
            tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem01.Value = 5;

            IConcreteDimensioningData tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem02 = dimensionsInnenbeinVorneRefItem00.AddConcreteDimensioning();
            tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem02.LabelName = "Normshape";
            tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem02.WorldSheet = true;
            tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem02.ValueIsNegative = true;
            tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem02.Value = 0;

            // Second row, with the same description and formula reference as the first but
            // ExportMode "2" and its own comment text. It repeats the Diamond, Onso, Normshape
            // sequence with values 410, 5 and 400, with the same negative flags as before.
            ITableItemRefDimensioning dimensionsInnenbeinVorneRefItem01 = dimensionsInnenbeinVorneRef.AddTableItemRefDimensioning();
            dimensionsInnenbeinVorneRefItem01.CheckGrading = 1 == 0;
            dimensionsInnenbeinVorneRefItem01.ExportMode = "2";
            dimensionsInnenbeinVorneRefItem01.Comment = "Inside cloth length";
            dimensionsInnenbeinVorneRefItem01.Description = "Innenbein vorne";
            dimensionsInnenbeinVorneRefItem01.FormulaReference = "51540111";

            // Unlike the first row, this size-specific entry also sets SizeRangeHorizontal and
            // OrderNo 214.
            ISizeSpecificDimensioningData tbleDatInnenbeinVrneDimensioningsInnenbeinVorneRefItem01 = dimensionsInnenbeinVorneRefItem01.AddSizeSpecificDimensioningData();
            tbleDatInnenbeinVrneDimensioningsInnenbeinVorneRefItem01.ShapeSizeId = new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd");
            tbleDatInnenbeinVrneDimensioningsInnenbeinVorneRefItem01.SizeRangeHorizontal = "A3b";
            tbleDatInnenbeinVrneDimensioningsInnenbeinVorneRefItem01.OrderNo = 214;
            IConcreteDimensioningData tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem10 = dimensionsInnenbeinVorneRefItem01.AddConcreteDimensioning();
            tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem10.LabelName = "Diamond";
            tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem10.WorldSheet = true;
            tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem10.ValueIsNegative = false;
            tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem10.Value = 410;

            IConcreteDimensioningData tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem11 = dimensionsInnenbeinVorneRefItem01.AddConcreteDimensioning();
            tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem11.LabelName = "Onso";
            tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem11.WorldSheet = true;
            tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem11.ValueIsNegative = true;
            tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem11.Value = 5;

            IConcreteDimensioningData tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem12 = dimensionsInnenbeinVorneRefItem01.AddConcreteDimensioning();
            tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem12.LabelName = "Normshape";
            tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem12.WorldSheet = true;
            tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem12.ValueIsNegative = true;
            tbleDatInnenbeinVrneDmenstiongInnenbeinVorneRefItem12.Value = 400;

            // GradingPoints for Innenbein vorne

            ITableRefGradingPoint gradingPointsInnenbeinVorneRef = shapeData.Grading.TableGradingPoint;

            // Four grading-point rows follow, all anchored to point "560211" and each given one
            // dependency of kind value 3. They differ only in the Orientation value, the Key16
            // passed as KindPositionGradingPoint and the comment text. The keys 1283, 450, 1297
            // and 1275 are the same keys used further down as shape keys, a tolerance element key
            // and shape-line tolerance ids.
            ITableItemRefGradingPoint gradingPointsInnenbeinVorneAnchorPoint560401 = gradingPointsInnenbeinVorneRef.AddTableItemRefGradingPoint();
            gradingPointsInnenbeinVorneAnchorPoint560401.AnchorPoint = "560211";

            // Both enum values are cast from plain integers, so renumbering either enum changes
            // what these rows hold without any compile error.
            IGradingPointDependencyRef groupAnchorPoint560401AnchorPoint560211 = gradingPointsInnenbeinVorneAnchorPoint560401.AddGradingPointDependencyRef((GradingPointDependendyKind)3);
            groupAnchorPoint560401AnchorPoint560211.Orientation = (GradingPointDependencyOrientation)7;
            groupAnchorPoint560401AnchorPoint560211.KindPositionGradingPoint = new Key16(1283);
            gradingPointsInnenbeinVorneAnchorPoint560401.ExportMode = "2";
            gradingPointsInnenbeinVorneAnchorPoint560401.Comment = "anchorPoint560401";

            ITableItemRefGradingPoint gradingPointsInnenbeinVorneAnchorPoint560402 = gradingPointsInnenbeinVorneRef.AddTableItemRefGradingPoint();
            gradingPointsInnenbeinVorneAnchorPoint560402.AnchorPoint = "560211";

            IGradingPointDependencyRef groupAnchorPoint560402InnenbeinVorneAnchor = gradingPointsInnenbeinVorneAnchorPoint560402.AddGradingPointDependencyRef((GradingPointDependendyKind)3);
            groupAnchorPoint560402InnenbeinVorneAnchor.Orientation = (GradingPointDependencyOrientation)4;
            groupAnchorPoint560402InnenbeinVorneAnchor.KindPositionGradingPoint = new Key16(450);
            gradingPointsInnenbeinVorneAnchorPoint560402.ExportMode = "2";
            gradingPointsInnenbeinVorneAnchorPoint560402.Comment = "anchorPoint560402";

            ITableItemRefGradingPoint gradingPointsInnenbeinVorneAnchorPoint560403 = gradingPointsInnenbeinVorneRef.AddTableItemRefGradingPoint();
            gradingPointsInnenbeinVorneAnchorPoint560403.AnchorPoint = "560211";

            IGradingPointDependencyRef groupAnchorPoint560403AnchorPoint560402 = gradingPointsInnenbeinVorneAnchorPoint560403.AddGradingPointDependencyRef((GradingPointDependendyKind)3);
            groupAnchorPoint560403AnchorPoint560402.Orientation = (GradingPointDependencyOrientation)8;
            groupAnchorPoint560403AnchorPoint560402.KindPositionGradingPoint = new Key16(1297);
            gradingPointsInnenbeinVorneAnchorPoint560403.ExportMode = "2";
            gradingPointsInnenbeinVorneAnchorPoint560403.Comment = "anchorPoint560403";

            ITableItemRefGradingPoint gradingPointsInnenbeinVorneAnchorPoint560404 = gradingPointsInnenbeinVorneRef.AddTableItemRefGradingPoint();
            gradingPointsInnenbeinVorneAnchorPoint560404.AnchorPoint = "560211";

            IGradingPointDependencyRef groupAnchorPoint560404AnchorPoint560403 = gradingPointsInnenbeinVorneAnchorPoint560404.AddGradingPointDependencyRef((GradingPointDependendyKind)3);
            groupAnchorPoint560404AnchorPoint560403.Orientation = (GradingPointDependencyOrientation)10;
            groupAnchorPoint560404AnchorPoint560403.KindPositionGradingPoint = new Key16(1275);
            gradingPointsInnenbeinVorneAnchorPoint560404.ExportMode = "2";
            gradingPointsInnenbeinVorneAnchorPoint560404.Comment = "anchorPoint560404";

            // Shapes and shape lines for Innenbein vorne
            IShapeSize shapeInnenbeinVorneSizeItem = shapeData.ShapeSizes.FirstOrDefault(x => x.Id == new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd"));
            // The shape size is looked up by the fixed Guid. Only when none exists is one created,
            // named "Innenbein vorne", flagged as base (0 != 1 is true) and given that Guid. Later
            // calls therefore reuse it instead of adding another.
            if (shapeInnenbeinVorneSizeItem == null)
            {
                shapeInnenbeinVorneSizeItem = shapeData.AddShapeSize("Innenbein vorne");
                shapeInnenbeinVorneSizeItem.IsBase = 0 != 1;
                shapeInnenbeinVorneSizeItem.Id = new Guid("b9596960-6b6b-4e4b-9a2a-27df22121ebd");
            }
            // Shape key 1283: when no shape in this size has that key, a new single shape is added
            // and configured from scratch; otherwise the existing one is extended in the else
            // branch.
            if (!shapeInnenbeinVorneSizeItem.Shapes().Any(x => x.MetaData.Key.Key == 1283))
            {
                ISingleShape singleShape2Item = shapeData.AddSingleShape(shapeInnenbeinVorneSizeItem);
                // First() throws InvalidOperationException if the new shape has no shape elements.
                IShapeElement singleShape2ShapeElementItem = singleShape2Item.ShapeElements().First();

                singleShape2Item.MetaData.Name = "Innenbein vorne_";
                // Input type and mirror type are integer casts (40 and 17). The group reference
                // string is the same one used for the 1297 shape below.
                singleShape2Item.ShapeInputType = (ShapeInputType)40;
                singleShape2Item.ShapeGroupReference = "4811396b-d370-41e4-8a6c-a1302ecd14d4";
                // First() again throws if the shape has no tolerance elements. This tolerance
                // element gets reference keys 655 and 574, where the 1297 shape below uses 573 and
                // 655.
                IShapeElement toleranceShapeElement2Item = singleShape2Item.ToleranceShapeElements().First();
                toleranceShapeElement2Item.MirrorType = (ShapeMirrorType)17;
                toleranceShapeElement2Item.AddReferenceShapeElement(new Key16(655));
                toleranceShapeElement2Item.AddReferenceShapeElement(new Key16(574));
                // Two shape lines are appended to the shape's own line table. Both are 1.7 wide,
                // with zero slopes, segment lengths, color and line type, and an empty numbering
                // prefix. The first line has tolerance id 1275 and no line location. The second
                // sets LineLocationForMainLine to value 2 and uses tolerance id 1297.
                ITableRefShapeLine shapeInnenbeinVorneSingleShape2ShapeLineRefItem = singleShape2Item.TableRefShapeLine();
                ITableItemRefShapeLine refShapeLineElement1 = shapeInnenbeinVorneSingleShape2ShapeLineRefItem.AddTableItemRefShapeLine();
                refShapeLineElement1.ShapeCurveTypeForMainLine = 0;
                refShapeLineElement1.Width = 1.7m;
                refShapeLineElement1.StartSlope = 0;
                refShapeLineElement1.EndSlope = 0;
                refShapeLineElement1.StartSegmentLength = 0;
                refShapeLineElement1.EndSegmentLength = 0;
                refShapeLineElement1.Color = 0;
                refShapeLineElement1.LineType = 0;
                refShapeLineElement1.NumberingValueFormat.Prefix = string.Empty;
                refShapeLineElement1.ToleranceId = new Key16(1275);
                refShapeLineElement1.Comment = "Innenbein";
                refShapeLineElement1.ExportMode = "2";
                ITableItemRefShapeLine refShapeLineElement2 = shapeInnenbeinVorneSingleShape2ShapeLineRefItem.AddTableItemRefShapeLine();
                refShapeLineElement2.ShapeCurveTypeForMainLine = 0;
                refShapeLineElement2.LineLocationForMainLine = (LineLocation)2;
                refShapeLineElement2.Width = 1.7m;
                refShapeLineElement2.StartSlope = 0;
                refShapeLineElement2.EndSlope = 0;
                refShapeLineElement2.StartSegmentLength = 0;
                refShapeLineElement2.EndSegmentLength = 0;
                refShapeLineElement2.Color = 0;
                refShapeLineElement2.LineType = 0;
                refShapeLineElement2.NumberingValueFormat.Prefix = string.Empty;
                refShapeLineElement2.ToleranceId = new Key16(1297);
                refShapeLineElement2.Comment = "Innenbein";
                refShapeLineElement2.ExportMode = "2";
            }
            else
            {
                // The Any check above used the same predicate and found a match. Provided Shapes()
                // is unchanged between the two calls, FirstOrDefault returns that shape here
                // rather than null.
                ISingleShape singleShape2Item0 = shapeInnenbeinVorneSizeItem.Shapes().FirstOrDefault(x => x.MetaData.Key.Key == 1283);
                IShapeElement singleShape2ShapeElementItem0 = singleShape2Item0.ShapeElements().First();
                // Picks the first tolerance key whose value is even. With keys {655, 574}, 655 % 2
                // is 1 and 574 % 2 is 0, so 574 is taken. When no key is even, FirstOrDefault
                // yields default(Key16), and that value is passed on.
                Key16 toleranceElementsSingleShape2Item0 = singleShape2ShapeElementItem0.ToleranceShapeElements().FirstOrDefault(x => x.Key % 2 == 0);
                // A tolerance element keyed 450 is created from the key just found. The third
                // argument, 1283 != 1, is always true.
                singleShape2ShapeElementItem0.CreateToleranceElement(new Key16(450), toleranceElementsSingleShape2Item0, 1283 != 1);
                // In this branch the reference key 655 goes on the shape element itself, whereas
                // the new-shape branch attaches references to the tolerance element.
                singleShape2ShapeElementItem0.AddReferenceShapeElement(new Key16(655));
                ITableRefShapeLine shapeInnenbeinVorneSingleShape2ShapeLineRefItem0 = singleShape2Item0.TableRefShapeLine();
                // The same two shape lines as in the new-shape branch are appended, but with
                // tolerance ids swapped: 1297 on the first line and 1275 on the second, which
                // again carries the line location. No existing line is checked, so each pass
                // through this branch adds two more lines.
                ITableItemRefShapeLine refShapeLineElement1 = shapeInnenbeinVorneSingleShape2ShapeLineRefItem0.AddTableItemRefShapeLine();
                refShapeLineElement1.ShapeCurveTypeForMainLine = 0;
                refShapeLineElement1.Width = 1.7m;
                refShapeLineElement1.StartSlope = 0;
                refShapeLineElement1.EndSlope = 0;
                refShapeLineElement1.StartSegmentLength = 0;
                refShapeLineElement1.EndSegmentLength = 0;
                refShapeLineElement1.Color = 0;
                refShapeLineElement1.LineType = 0;
                refShapeLineElement1.NumberingValueFormat.Prefix = string.Empty;
                refShapeLineElement1.ToleranceId = new Key16(1297);
                refShapeLineElement1.Comment = "Innenbein";
                refShapeLineElement1.ExportMode = "2";
                ITableItemRefShapeLine refShapeLineElement2 = shapeInnenbeinVorneSingleShape2ShapeLineRefItem0.AddTableItemRefShapeLine();
                refShapeLineElement2.ShapeCurveTypeForMainLine = 0;
                refShapeLineElement2.LineLocationForMainLine = (LineLocation)2;
                refShapeLineElement2.Width = 1.7m;
                refShapeLineElement2.StartSlope = 0;
                refShapeLineElement2.EndSlope = 0;
                refShapeLineElement2.StartSegmentLength = 0;
                refShapeLineElement2.EndSegmentLength = 0;
                refShapeLineElement2.Color = 0;
                refShapeLineElement2.LineType = 0;
                refShapeLineElement2.NumberingValueFormat.Prefix = string.Empty;
                refShapeLineElement2.ToleranceId = new Key16(1275);
                refShapeLineElement2.Comment = "Innenbein";
                refShapeLineElement2.ExportMode = "2";
            }
            // Shape key 1297 goes through the same create-or-extend choice, checked only after the
            // 1283 step has finished. A newly created shape here is named "Innenbein vorne",
            // without the trailing underscore of the 1283 shape.
            if (!shapeInnenbeinVorneSizeItem.Shapes().Any(x => x.MetaData.Key.Key == 1297))
            {
                ISingleShape singleShape2Item1 = shapeData.AddSingleShape(shapeInnenbeinVorneSizeItem);
                IShapeElement singleShape2ShapeElementItem1 = singleShape2Item1.ShapeElements().First();

                singleShape2Item1.MetaData.Name = "Innenbein vorne";
                singleShape2Item1.ShapeInputType = (ShapeInputType)40;
                singleShape2Item1.ShapeGroupReference = "4811396b-d370-41e4-8a6c-a1302ecd14d4";
                IShapeElement toleranceShapeElement2Item0 = singleShape2Item1.ToleranceShapeElements().First();
                toleranceShapeElement2Item0.MirrorType = (ShapeMirrorType)17;
                // References here are 573 then 655, and the lines below use tolerance ids 1283
                // then 1297.
                toleranceShapeElement2Item0.AddReferenceShapeElement(new Key16(573));
                toleranceShapeElement2Item0.AddReferenceShapeElement(new Key16(655));
                ITableRefShapeLine shapeInnenbeinVorneSingleShape2ShapeLineRefItem1 = singleShape2Item1.TableRefShapeLine();
                ITableItemRefShapeLine refShapeLineElement1 = shapeInnenbeinVorneSingleShape2ShapeLineRefItem1.AddTableItemRefShapeLine();
                refShapeLineElement1.ShapeCurveTypeForMainLine = 0;
                refShapeLineElement1.Width = 1.7m;
                refShapeLineElement1.StartSlope = 0;
                refShapeLineElement1.EndSlope = 0;
                refShapeLineElement1.StartSegmentLength = 0;
                refShapeLineElement1.EndSegmentLength = 0;
                refShapeLineElement1.Color = 0;
                refShapeLineElement1.LineType = 0;
                refShapeLineElement1.NumberingValueFormat.Prefix = string.Empty;
                refShapeLineElement1.ToleranceId = new Key16(1283);
                refShapeLineElement1.Comment = "Innenbein";
                refShapeLineElement1.ExportMode = "2";
                ITableItemRefShapeLine refShapeLineElement2 = shapeInnenbeinVorneSingleShape2ShapeLineRefItem1.AddTableItemRefShapeLine();
                refShapeLineElement2.ShapeCurveTypeForMainLine = 0;
                refShapeLineElement2.LineLocationForMainLine = (LineLocation)2;
                refShapeLineElement2.Width = 1.7m;
                refShapeLineElement2.StartSlope = 0;
                refShapeLineElement2.EndSlope = 0;
                refShapeLineElement2.StartSegmentLength = 0;
                refShapeLineElement2.EndSegmentLength = 0;
                refShapeLineElement2.Color = 0;
                refShapeLineElement2.LineType = 0;
                refShapeLineElement2.NumberingValueFormat.Prefix = string.Empty;
                refShapeLineElement2.ToleranceId = new Key16(1297);
                refShapeLineElement2.Comment = "Innenbein";
                refShapeLineElement2.ExportMode = "2";
            }
            else
            {
                ISingleShape singleShape2Item1 = shapeInnenbeinVorneSizeItem.Shapes().FirstOrDefault(x => x.MetaData.Key.Key == 1297);
                IShapeElement singleShape2ShapeElementItem1 = singleShape2Item1.ShapeElements().First();
                // Mirrors the even-key pick above but takes the first odd key. With {573, 655},
                // 573 % 2 is 1, so 573 is used. With no odd key, the default Key16 is passed.
                Key16 toleranceElementsSingleShape2Item1 = singleShape2ShapeElementItem1.ToleranceShapeElements().FirstOrDefault(x => x.Key % 2 == 1);
                // The tolerance element created here is keyed 1283, the other shape's key, where
                // the 1283 branch used 450.
                singleShape2ShapeElementItem1.CreateToleranceElement(new Key16(1283), toleranceElementsSingleShape2Item1, 1283 != 1);
                singleShape2ShapeElementItem1.AddReferenceShapeElement(new Key16(655));
                ITableRefShapeLine shapeInnenbeinVorneSingleShape2ShapeLineRefItem1 = singleShape2Item1.TableRefShapeLine();
                // Lines use tolerance ids 1283 then 1275 in this branch, against 1283 then 1297
                // when the shape is new. Only the second line carries the line location.
                ITableItemRefShapeLine refShapeLineElement1 = shapeInnenbeinVorneSingleShape2ShapeLineRefItem1.AddTableItemRefShapeLine();
                refShapeLineElement1.ShapeCurveTypeForMainLine = 0;
                refShapeLineElement1.Width = 1.7m;
                refShapeLineElement1.StartSlope = 0;
                refShapeLineElement1.EndSlope = 0;
                refShapeLineElement1.StartSegmentLength = 0;
                refShapeLineElement1.EndSegmentLength = 0;
                refShapeLineElement1.Color = 0;
                refShapeLineElement1.LineType = 0;
                refShapeLineElement1.NumberingValueFormat.Prefix = string.Empty;
                refShapeLineElement1.ToleranceId = new Key16(1283);
                refShapeLineElement1.Comment = "Innenbein";
                refShapeLineElement1.ExportMode = "2";
                ITableItemRefShapeLine refShapeLineElement2 = shapeInnenbeinVorneSingleShape2ShapeLineRefItem1.AddTableItemRefShapeLine();
                refShapeLineElement2.ShapeCurveTypeForMainLine = 0;
                refShapeLineElement2.LineLocationForMainLine = (LineLocation)2;
                refShapeLineElement2.Width = 1.7m;
                refShapeLineElement2.StartSlope = 0;
                refShapeLineElement2.EndSlope = 0;
                refShapeLineElement2.StartSegmentLength = 0;
                refShapeLineElement2.EndSegmentLength = 0;
                refShapeLineElement2.Color = 0;
                refShapeLineElement2.LineType = 0;
                refShapeLineElement2.NumberingValueFormat.Prefix = string.Empty;
                refShapeLineElement2.ToleranceId = new Key16(1275);
                refShapeLineElement2.Comment = "Innenbein";
                refShapeLineElement2.ExportMode = "2";
            }
        }
    }
}
