/*
 * Makes sure the given shape data holds a size with system id 1 that carries a FOOT shape and a
 * BACK shape, each with an outline and four reference lines. The size is looked up by system id
 * and is created under the name "555" only when it is missing, so every later step works on that
 * one size object. Each shape key then takes one of two paths. If the shape is absent, it is
 * created with area defaults, shape type, input group, a mirrored outline and its lines. If it is
 * present, its outline gains two moved points and two added points, and the same four lines are
 * appended. Every line is built by taking an item from the table's AddItem(), setting its fields
 * and passing it to the AddItem overload that takes an item.
 */
using System.Linq;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    [System.Runtime.InteropServices.GuidAttribute("4a3602b1-a11b-40e6-825c-d05469414977")]
    public sealed partial class TelrozoTemplateSetter35 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// The FOOT and BACK sections each choose between create and extend on their own, so one
        /// call can create a BACK shape while it extends an existing FOOT shape, or the other way
        /// round.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            // Only the first size with system id 1 is used. Any further sizes with the same id are
            // left untouched.
            IShapeSize footwearSize = shapeData.GetSizes()
                .FirstOrDefault(size => size.GetSystemId() == 1);

            // When no such size exists one is created here, so everything below can treat
            // footwearSize as set.
            if (footwearSize == null)
            {
                // The new size is added under the name "555" and then given system id 1, which is
                // what lets the lookup above find it on the next call instead of adding another
                // size.
                footwearSize = shapeData.AddSize("555");

                footwearSize.SetIsFootwearMarker(false);
                footwearSize.SetSystemId(1);
            }

            // Declared once and reused by both sections: each one assigns it either a newly added
            // shape or the existing shape it found by key.
            ISingleShape shape;

            // Only the create branch sets area defaults, shape type, input group, mirror type and
            // the first outline points, so an existing FOOT shape keeps the values it already has
            // for these.
            if (!footwearSize.GetShapes().Any(x => x.GetKey().Key == ShapeKeys.FOOT))
            {
                shape = shapeData.AddShape(footwearSize, ShapeKeys.FOOT);

                // Areas
                IShapeElement footArea = shape.GetArea();

                // FOOT uses area key defaults (0, 0), while BACK below uses (0, 30).
                shape.SetAreaKeyDefaultValues(0, 0);
                shape.SetAreaShapeType(ShapeType.Foot);
                shape.SetInputGroup(FOOT_AREA_INPUT_GROUP);

                // Lines
                IShapeElement outlineLine = footArea.GetLine();

                // The FOOT outline uses MirrorBack, while the BACK outline below uses MirrorFront.
                outlineLine.SetMirrorType(ShapeMirrorType.MirrorBack);
                // The outline points are 1 to 4. BACK uses 501 to 504, the same numbers offset by
                // 500, and the extend branches rely on that offset when they pick an anchor by key
                // modulo 1000.
                outlineLine.AddLinePoint(new Key16(001));
                outlineLine.AddLinePoint(new Key16(002));
                outlineLine.AddLinePoint(new Key16(003));
                outlineLine.AddLinePoint(new Key16(004));

                // Line 1
                ITableRefShapeLine lineRef = shape.GetLinesRef();
                // AddItem() with no argument returns the item to fill. At the end of each block
                // the filled item is passed to AddItem(item), so keep both calls when adding or
                // removing a line.
                ITableItemRefShapeLine lineRefItem = lineRef.AddItem();

                // All four lines in every set use curve type FlexibleBreak, angle 29999 and
                // mainline type Through. In each line the average height is below the height, here
                // 25999 against 28250.
                lineRefItem.SetCurveType(ShapeCurveType.FlexibleBreak);
                lineRefItem.SetAverageHeight(25999);
                lineRefItem.SetHeight(28250);
                lineRefItem.SetWidth(114);
                lineRefItem.SetAngle(29999);
                lineRefItem.SetLine(390);
                // Every line in this file passes five values to girth and five to cross-section.
                lineRefItem.SetGirth(new short[] { 276, 290, 292, 293, 292 });
                lineRefItem.SetCrossSection(new short[] { 28, 28, 28, 28, 29 });
                lineRefItem.SetMainlineType(ShapeMainLineType.Through);
                lineRefItem.SetGradingPoint(137418);
                lineRefItem.SetIsFixed(true);

                // Only the first two lines of each set are marked fixed and given stepping. Lines
                // three and four skip both.
                ILineStepping stepping1 = lineRefItem.GetStepping();
                // The step equals the line's first girth entry: 276 here, and 249 in the second
                // line.
                stepping1.SetStep(276);
                stepping1.SetStepping(SteppingHeight.LayerB);
                stepping1.SetIsXMirrored(false);
                stepping1.SetIsHandOut(false);
                stepping1.SetHorizontalBend(2);
                stepping1.SetVerticalBend(-1);

                // The name and group are set after the stepping. All lines in this file share
                // group 19000113.
                lineRefItem.SetName(137494);
                lineRefItem.SetGroup(19000113);

                // This hands the finished first line to the table. The next statement starts a
                // fresh item for the second line.
                lineRef.AddItem(lineRefItem);

                // The second line is the first one with an explicit location, LLeft. Lines one and
                // three leave the location unset.
                lineRefItem = lineRef.AddItem();

                lineRefItem.SetCurveType(ShapeCurveType.FlexibleBreak);
                lineRefItem.SetLineLocation(LineLocation.LLeft);
                lineRefItem.SetAverageHeight(10090);
                lineRefItem.SetHeight(11280);
                lineRefItem.SetWidth(234);
                lineRefItem.SetAngle(29999);
                lineRefItem.SetLine(281);
                lineRefItem.SetGirth(new short[] { 249, 257, 262, 266, 267 });
                lineRefItem.SetCrossSection(new short[] { 28, 28, 28, 29, 29 });
                lineRefItem.SetMainlineType(ShapeMainLineType.Through);
                lineRefItem.SetGradingPoint(137485);
                lineRefItem.SetIsFixed(true);

                ILineStepping stepping2 = lineRefItem.GetStepping();
                stepping2.SetStep(249);
                stepping2.SetStepping(SteppingHeight.LayerB);
                stepping2.SetIsXMirrored(false);
                stepping2.SetIsHandOut(false);
                stepping2.SetHorizontalBend(1);
                stepping2.SetVerticalBend(0);

                lineRefItem.SetName(137505);
                lineRefItem.SetGroup(19000113);

                lineRef.AddItem(lineRefItem);

                // For the third line no location, fixed flag or stepping is set. Its curve, sizes,
                // angle, girth, cross-section, mainline type, grading point, name and group are
                // set.
                lineRefItem = lineRef.AddItem();

                lineRefItem.SetCurveType(ShapeCurveType.FlexibleBreak);
                lineRefItem.SetAverageHeight(16999);
                lineRefItem.SetHeight(18705);
                lineRefItem.SetWidth(105);
                lineRefItem.SetAngle(29999);
                lineRefItem.SetLine(418);
                lineRefItem.SetGirth(new short[] { 272, 287, 287, 286, 283 });
                lineRefItem.SetCrossSection(new short[] { 27, 28, 28, 28, 28 });
                lineRefItem.SetMainlineType(ShapeMainLineType.Through);
                lineRefItem.SetGradingPoint(147786);
                lineRefItem.SetName(147853);
                lineRefItem.SetGroup(19000113);

                lineRef.AddItem(lineRefItem);

                lineRefItem = lineRef.AddItem();

                lineRefItem.SetCurveType(ShapeCurveType.FlexibleBreak);
                // The fourth line sits at LBelow and, like the third, has no fixed flag or
                // stepping.
                lineRefItem.SetLineLocation(LineLocation.LBelow);
                lineRefItem.SetAverageHeight(7999);
                lineRefItem.SetHeight(8800);
                lineRefItem.SetWidth(236);
                lineRefItem.SetAngle(29999);
                lineRefItem.SetLine(250);
                lineRefItem.SetGirth(new short[] { 236, 243, 247, 247, 246 });
                lineRefItem.SetCrossSection(new short[] { 28, 29, 29, 29, 29 });
                lineRefItem.SetMainlineType(ShapeMainLineType.Through);
                lineRefItem.SetGradingPoint(147795);
                lineRefItem.SetName(147864);
                lineRefItem.SetGroup(19000113);

                // This is the last line of the created FOOT shape. Control then goes on to the
                // BACK section.
                lineRef.AddItem(lineRefItem);
            }
            else
            {
                // Areas
                shape = footwearSize.GetShapes().FirstOrDefault(s => s.GetKey().Key == ShapeKeys.FOOT);
                // The shape came from the same FOOT key test as the branch condition, so a FOOT
                // shape is known to exist here.
                IShapeElement footArea = shape.GetArea();

                // The anchor is the first outline point whose key modulo 1000 is 2. For example,
                // key 2 and key 1002 both give 2 and match, while 1005 gives 5 and does not.
                Key16 outlineLinePoint = footArea.GetLine().GetLinePoints().FirstOrDefault(x => x.Key % 1000 == 2);

                // Points 1005 and 1006 are both placed relative to the same anchor and differ only
                // in the boolean flag, so changing the anchor rule moves both of them.
                footArea.MoveLinePoint(new Key16(1005), outlineLinePoint, true);
                footArea.MoveLinePoint(new Key16(1006), outlineLinePoint, false);
                // Points 1010 and 1011 are added without an anchor, after the two moves.
                footArea.AddLinePoint(new Key16(1010));
                footArea.AddLinePoint(new Key16(1011));

                // Line 1
                ITableRefShapeLine lineRef = shape.GetLinesRef();
                // The four lines appended here repeat the create branch's FOOT values exactly,
                // including grading points 137418, 137485, 147786 and 147795, so a change to one
                // set has to be copied to the other.
                ITableItemRefShapeLine lineRefItem = lineRef.AddItem();

                lineRefItem.SetCurveType(ShapeCurveType.FlexibleBreak);
                lineRefItem.SetAverageHeight(25999);
                lineRefItem.SetHeight(28250);
                lineRefItem.SetWidth(114);
                lineRefItem.SetAngle(29999);
                lineRefItem.SetLine(390);
                lineRefItem.SetGirth(new short[] { 276, 290, 292, 293, 292 });
                lineRefItem.SetCrossSection(new short[] { 28, 28, 28, 28, 29 });
                lineRefItem.SetMainlineType(ShapeMainLineType.Through);
                lineRefItem.SetGradingPoint(137418);
                lineRefItem.SetIsFixed(true);

                ILineStepping stepping1 = lineRefItem.GetStepping();
                stepping1.SetStep(276);
                stepping1.SetStepping(SteppingHeight.LayerB);
                stepping1.SetIsXMirrored(false);
                stepping1.SetIsHandOut(false);
                stepping1.SetHorizontalBend(2);
                stepping1.SetVerticalBend(-1);

                lineRefItem.SetName(137494);
                lineRefItem.SetGroup(19000113);

                // This is the first appended FOOT line, fixed and with stepping, the same as in
                // the create branch.
                lineRef.AddItem(lineRefItem);

                lineRefItem = lineRef.AddItem();

                lineRefItem.SetCurveType(ShapeCurveType.FlexibleBreak);
                lineRefItem.SetLineLocation(LineLocation.LLeft);
                lineRefItem.SetAverageHeight(10090);
                lineRefItem.SetHeight(11280);
                lineRefItem.SetWidth(234);
                lineRefItem.SetAngle(29999);
                lineRefItem.SetLine(281);
                lineRefItem.SetGirth(new short[] { 249, 257, 262, 266, 267 });
                lineRefItem.SetCrossSection(new short[] { 28, 28, 28, 29, 29 });
                lineRefItem.SetMainlineType(ShapeMainLineType.Through);
                lineRefItem.SetGradingPoint(137485);
                lineRefItem.SetIsFixed(true);

                ILineStepping stepping2 = lineRefItem.GetStepping();
                stepping2.SetStep(249);
                stepping2.SetStepping(SteppingHeight.LayerB);
                stepping2.SetIsXMirrored(false);
                stepping2.SetIsHandOut(false);
                stepping2.SetHorizontalBend(1);
                stepping2.SetVerticalBend(0);

                lineRefItem.SetName(137505);
                lineRefItem.SetGroup(19000113);

                // This is the second appended FOOT line, located LLeft.
                lineRef.AddItem(lineRefItem);

                lineRefItem = lineRef.AddItem();

                lineRefItem.SetCurveType(ShapeCurveType.FlexibleBreak);
                lineRefItem.SetAverageHeight(16999);
                lineRefItem.SetHeight(18705);
                lineRefItem.SetWidth(105);
                lineRefItem.SetAngle(29999);
                lineRefItem.SetLine(418);
                lineRefItem.SetGirth(new short[] { 272, 287, 287, 286, 283 });
                lineRefItem.SetCrossSection(new short[] { 27, 28, 28, 28, 28 });
                lineRefItem.SetMainlineType(ShapeMainLineType.Through);
                lineRefItem.SetGradingPoint(147786);
                lineRefItem.SetName(147853);
                lineRefItem.SetGroup(19000113);

                // This is the third appended FOOT line, with no fixed flag or stepping.
                lineRef.AddItem(lineRefItem);

                lineRefItem = lineRef.AddItem();

                lineRefItem.SetCurveType(ShapeCurveType.FlexibleBreak);
                lineRefItem.SetLineLocation(LineLocation.LBelow);
                lineRefItem.SetAverageHeight(7999);
                lineRefItem.SetHeight(8800);
                lineRefItem.SetWidth(236);
                lineRefItem.SetAngle(29999);
                lineRefItem.SetLine(250);
                lineRefItem.SetGirth(new short[] { 236, 243, 247, 247, 246 });
                lineRefItem.SetCrossSection(new short[] { 28, 29, 29, 29, 29 });
                lineRefItem.SetMainlineType(ShapeMainLineType.Through);
                lineRefItem.SetGradingPoint(147795);
                lineRefItem.SetName(147864);
                lineRefItem.SetGroup(19000113);

                // This is the last FOOT line on the extend path. The method then continues with
                // the BACK shape whichever FOOT branch ran.
                lineRef.AddItem(lineRefItem);
            }

            // BACK is checked on the same size object. Its create branch follows the FOOT one,
            // with point keys offset by 500 and its own grading points.
            if (!footwearSize.GetShapes().Any(x => x.GetKey().Key == ShapeKeys.BACK))
            {
                shape = shapeData.AddShape(footwearSize, ShapeKeys.BACK);

                // Areas
                IShapeElement backArea = shape.GetArea();

                // BACK uses area key defaults (0, 30), where FOOT uses (0, 0).
                shape.SetAreaKeyDefaultValues(0, 30);
                shape.SetAreaShapeType(ShapeType.Back);
                shape.SetInputGroup(BACK_AREA_INPUT_GROUP);

                // Lines
                IShapeElement outlineLine = backArea.GetLine();

                // MirrorFront here pairs with MirrorBack on the FOOT outline.
                outlineLine.SetMirrorType(ShapeMirrorType.MirrorFront);
                // Outline points 501 to 504 are the FOOT points 1 to 4 plus 500.
                outlineLine.AddLinePoint(new Key16(501));
                outlineLine.AddLinePoint(new Key16(502));
                outlineLine.AddLinePoint(new Key16(503));
                outlineLine.AddLinePoint(new Key16(504));

                // Line 1
                ITableRefShapeLine lineRef = shape.GetLinesRef();
                // The BACK lines reuse the FOOT line values except for the grading points. 137111,
                // 137120, 147804 and 147813 replace 137418, 137485, 147786 and 147795, while the
                // names 137494, 137505, 147853 and 147864 stay the same.
                ITableItemRefShapeLine lineRefItem = lineRef.AddItem();

                lineRefItem.SetCurveType(ShapeCurveType.FlexibleBreak);
                lineRefItem.SetAverageHeight(25999);
                lineRefItem.SetHeight(28250);
                lineRefItem.SetWidth(114);
                lineRefItem.SetAngle(29999);
                lineRefItem.SetLine(390);
                lineRefItem.SetGirth(new short[] { 276, 290, 292, 293, 292 });
                lineRefItem.SetCrossSection(new short[] { 28, 28, 28, 28, 29 });
                lineRefItem.SetMainlineType(ShapeMainLineType.Through);
                lineRefItem.SetGradingPoint(137111);
                lineRefItem.SetIsFixed(true);

                ILineStepping stepping1 = lineRefItem.GetStepping();
                stepping1.SetStep(276);
                stepping1.SetStepping(SteppingHeight.LayerB);
                stepping1.SetIsXMirrored(false);
                stepping1.SetIsHandOut(false);
                stepping1.SetHorizontalBend(2);
                stepping1.SetVerticalBend(-1);

                lineRefItem.SetName(137494);
                lineRefItem.SetGroup(19000113);

                lineRef.AddItem(lineRefItem);

                // For the second BACK line the location is LLeft and the grading point is 137120.
                lineRefItem = lineRef.AddItem();

                lineRefItem.SetCurveType(ShapeCurveType.FlexibleBreak);
                lineRefItem.SetLineLocation(LineLocation.LLeft);
                lineRefItem.SetAverageHeight(10090);
                lineRefItem.SetHeight(11280);
                lineRefItem.SetWidth(234);
                lineRefItem.SetAngle(29999);
                lineRefItem.SetLine(281);
                lineRefItem.SetGirth(new short[] { 249, 257, 262, 266, 267 });
                lineRefItem.SetCrossSection(new short[] { 28, 28, 28, 29, 29 });
                lineRefItem.SetMainlineType(ShapeMainLineType.Through);
                lineRefItem.SetGradingPoint(137120);
                lineRefItem.SetIsFixed(true);

                ILineStepping stepping2 = lineRefItem.GetStepping();
                stepping2.SetStep(249);
                stepping2.SetStepping(SteppingHeight.LayerB);
                stepping2.SetIsXMirrored(false);
                stepping2.SetIsHandOut(false);
                stepping2.SetHorizontalBend(1);
                stepping2.SetVerticalBend(0);

                lineRefItem.SetName(137505);
                lineRefItem.SetGroup(19000113);

                lineRef.AddItem(lineRefItem);

                // The third BACK line has no location, fixed flag or stepping, and its grading
                // point is 147804.
                lineRefItem = lineRef.AddItem();

                lineRefItem.SetCurveType(ShapeCurveType.FlexibleBreak);
                lineRefItem.SetAverageHeight(16999);
                lineRefItem.SetHeight(18705);
                lineRefItem.SetWidth(105);
                lineRefItem.SetAngle(29999);
                lineRefItem.SetLine(418);
                lineRefItem.SetGirth(new short[] { 272, 287, 287, 286, 283 });
                lineRefItem.SetCrossSection(new short[] { 27, 28, 28, 28, 28 });
                lineRefItem.SetMainlineType(ShapeMainLineType.Through);
                lineRefItem.SetGradingPoint(147804);
                lineRefItem.SetName(147853);
                lineRefItem.SetGroup(19000113);

                lineRef.AddItem(lineRefItem);

                lineRefItem = lineRef.AddItem();

                lineRefItem.SetCurveType(ShapeCurveType.FlexibleBreak);
                lineRefItem.SetLineLocation(LineLocation.LBelow);
                lineRefItem.SetAverageHeight(7999);
                lineRefItem.SetHeight(8800);
                lineRefItem.SetWidth(236);
                lineRefItem.SetAngle(29999);
                lineRefItem.SetLine(250);
                lineRefItem.SetGirth(new short[] { 236, 243, 247, 247, 246 });
                lineRefItem.SetCrossSection(new short[] { 28, 29, 29, 29, 29 });
                lineRefItem.SetMainlineType(ShapeMainLineType.Through);
                lineRefItem.SetGradingPoint(147813);
                lineRefItem.SetName(147864);
                lineRefItem.SetGroup(19000113);

                // This is the last created BACK line. Nothing follows this branch, so the method
                // returns after it.
                lineRef.AddItem(lineRefItem);
            }
            else
            {
                // Areas
                shape = footwearSize.GetShapes().FirstOrDefault(s => s.GetKey().Key == ShapeKeys.BACK);
                // This variable holds the BACK shape's area even though it is named footArea. The
                // shape came from the same BACK key test as the branch condition.
                IShapeElement footArea = shape.GetArea();

                // Mirrors the foot branch's rule shifted by 500: picks the first back outline point
                // whose key is 502 within its thousand, for example 502 or 1502.
                Key16 outlineLinePoint = footArea.GetLine().GetLinePoints().FirstOrDefault(x => x.Key % 1000 == 502);

                // These are the same moves as in the FOOT extend branch, offset by 500: 1505 with
                // true and 1506 with false, both around the anchor found above.
                footArea.MoveLinePoint(new Key16(1505), outlineLinePoint, true);
                footArea.MoveLinePoint(new Key16(1506), outlineLinePoint, false);
                // 1510 and 1511 correspond to FOOT's 1010 and 1011, and they are likewise added
                // without an anchor.
                footArea.AddLinePoint(new Key16(1510));
                footArea.AddLinePoint(new Key16(1511));

                // Line 1
                ITableRefShapeLine lineRef = shape.GetLinesRef();
                // This appends the BACK line set with the same values as the BACK create branch,
                // grading points included.
                ITableItemRefShapeLine lineRefItem = lineRef.AddItem();

                lineRefItem.SetCurveType(ShapeCurveType.FlexibleBreak);
                lineRefItem.SetAverageHeight(25999);
                lineRefItem.SetHeight(28250);
                lineRefItem.SetWidth(114);
                lineRefItem.SetAngle(29999);
                lineRefItem.SetLine(390);
                lineRefItem.SetGirth(new short[] { 276, 290, 292, 293, 292 });
                lineRefItem.SetCrossSection(new short[] { 28, 28, 28, 28, 29 });
                lineRefItem.SetMainlineType(ShapeMainLineType.Through);
                lineRefItem.SetGradingPoint(137111);
                lineRefItem.SetIsFixed(true);

                ILineStepping stepping1 = lineRefItem.GetStepping();
                stepping1.SetStep(276);
                stepping1.SetStepping(SteppingHeight.LayerB);
                stepping1.SetIsXMirrored(false);
                stepping1.SetIsHandOut(false);
                stepping1.SetHorizontalBend(2);
                stepping1.SetVerticalBend(-1);

                lineRefItem.SetName(137494);
                lineRefItem.SetGroup(19000113);

                // This is the first appended BACK line, fixed and with stepping, step 276.
                lineRef.AddItem(lineRefItem);

                lineRefItem = lineRef.AddItem();

                lineRefItem.SetCurveType(ShapeCurveType.FlexibleBreak);
                lineRefItem.SetLineLocation(LineLocation.LLeft);
                lineRefItem.SetAverageHeight(10090);
                lineRefItem.SetHeight(11280);
                lineRefItem.SetWidth(234);
                lineRefItem.SetAngle(29999);
                lineRefItem.SetLine(281);
                lineRefItem.SetGirth(new short[] { 249, 257, 262, 266, 267 });
                lineRefItem.SetCrossSection(new short[] { 28, 28, 28, 29, 29 });
                lineRefItem.SetMainlineType(ShapeMainLineType.Through);
                lineRefItem.SetGradingPoint(137120);
                lineRefItem.SetIsFixed(true);

                ILineStepping stepping2 = lineRefItem.GetStepping();
                stepping2.SetStep(249);
                stepping2.SetStepping(SteppingHeight.LayerB);
                stepping2.SetIsXMirrored(false);
                stepping2.SetIsHandOut(false);
                stepping2.SetHorizontalBend(1);
                stepping2.SetVerticalBend(0);

                lineRefItem.SetName(137505);
                lineRefItem.SetGroup(19000113);

                // This is the second appended BACK line, fixed and with stepping, step 249.
                lineRef.AddItem(lineRefItem);

                lineRefItem = lineRef.AddItem();

                lineRefItem.SetCurveType(ShapeCurveType.FlexibleBreak);
                lineRefItem.SetAverageHeight(16999);
                lineRefItem.SetHeight(18705);
                lineRefItem.SetWidth(105);
                lineRefItem.SetAngle(29999);
                lineRefItem.SetLine(418);
                lineRefItem.SetGirth(new short[] { 272, 287, 287, 286, 283 });
                lineRefItem.SetCrossSection(new short[] { 27, 28, 28, 28, 28 });
                lineRefItem.SetMainlineType(ShapeMainLineType.Through);
                lineRefItem.SetGradingPoint(147804);
                lineRefItem.SetName(147853);
                lineRefItem.SetGroup(19000113);

                // This is the third appended BACK line, with grading point 147804 and no stepping.
                lineRef.AddItem(lineRefItem);

                lineRefItem = lineRef.AddItem();

                lineRefItem.SetCurveType(ShapeCurveType.FlexibleBreak);
                lineRefItem.SetLineLocation(LineLocation.LBelow);
                lineRefItem.SetAverageHeight(7999);
                lineRefItem.SetHeight(8800);
                lineRefItem.SetWidth(236);
                lineRefItem.SetAngle(29999);
                lineRefItem.SetLine(250);
                lineRefItem.SetGirth(new short[] { 236, 243, 247, 247, 246 });
                lineRefItem.SetCrossSection(new short[] { 28, 29, 29, 29, 29 });
                lineRefItem.SetMainlineType(ShapeMainLineType.Through);
                lineRefItem.SetGradingPoint(147813);
                lineRefItem.SetName(147864);
                lineRefItem.SetGroup(19000113);

                // This is the final BACK line. The method returns after it, with both shapes
                // created or extended.
                lineRef.AddItem(lineRefItem);
            }
        }
    }
}
