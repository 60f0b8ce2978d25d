/*
 * Fills a pattern's shape data from a fixed template. It first finds or creates one shape size,
 * keyed by a constant Guid, and then fills two shape slots within that size in a fixed order. For
 * each slot it checks whether the size already holds a single shape with a given metadata key (3
 * for the first slot, 4 for the second). If not, it adds a new single shape with input thickness,
 * grading and mirror settings, four control points and four reference shape lines. Otherwise it
 * extends an existing shape, keyed 6 or 8, with operation thicknesses, two control points and four
 * more reference lines. The class holds no state, so all work goes through the IShapeData passed
 * to SetTemplateData.
 */
using System.Linq;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The GuidAttribute gives this type a fixed GUID instead of one generated by the runtime, so
    /// its identity does not change between builds.
    /// </summary>
    [Guid("0bfae4e1-15ac-4574-a7fb-30f75dd68576")]

    public sealed class TelrozoTemplateSetter115 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Empty, because the class keeps no state to initialise.
        /// </summary>
        public TelrozoTemplateSetter115()
        {
        }

        /// <summary>
        /// Changes shapeData in place and returns nothing. A repeat call finds the shape size by
        /// its Guid rather than adding a second one. Each call still appends four new reference
        /// lines in whichever branch runs, so repeated calls keep growing the shapes.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            // FirstOrDefault returns null when no size has this Guid, and that null is the signal
            // to create the size just below.
            IShapeSize shapeSize = shapeData.ShapeSizes.FirstOrDefault(s => s.Id == new System.Guid("422703e2-198f-11d4-82a5-0050dab9c480"));

            if (shapeSize == null)
            {
                // The new size gets centimetre measurement and is then given the same Guid, so the
                // lookup above finds it on the next call instead of adding a duplicate.
                shapeSize = shapeData.AddShapeSize("Horizontal");
                shapeSize.MeasureInCm = true;
                shapeSize.Id = new System.Guid("422703e2-198f-11d4-82a5-0050dab9c480");
            }

            // Branch on metadata key: with no shape keyed 3, a new shape is built; otherwise the
            // shape keyed 6 is extended.
            if (!shapeSize.SingleShapes.Any(lannotation => lannotation.MetaData.Key.Key == 3))
            {
                // The new shape is created for shapeSize through shapeData, and all of the
                // settings below configure the returned object.
                ISingleShape singleShape = shapeData.AddNewSingleShape(shapeSize);

                // First() relies on the freshly added shape already containing at least one
                // element.
                IShapeElement shapeElement = singleShape.ShapeElements().First();

                // Input thickness is 13 then 17 here; the second block uses the same two values
                // swapped.
                singleShape.SetInputOperationThickness(13, 17);
                singleShape.ShapeInputType = 0;
                // Grading base line type is 1 here and 0 in the second block; mirror type is
                // likewise 0 here and 1 there.
                singleShape.GradingBaseLineType = (ShapeGradingBaseLineType)1;

                // The first element is read again after the shape-level settings. It gets mirror
                // type 0 and control points keyed 39, 40, 43 and 63.
                IShapeElement shapeElementLeft = singleShape.ShapeElements().First();

                shapeElementLeft.MirrorType = 0;
                shapeElementLeft.AddNewControlPoint(new Key16(39));
                shapeElementLeft.AddNewControlPoint(new Key16(40));
                shapeElementLeft.AddNewControlPoint(new Key16(43));
                shapeElementLeft.AddNewControlPoint(new Key16(63));

                // Each AddNewRefShapeLine call returns a new row of the shape's line table for
                // configuration. Across the four rows, Slot1Number counts 1 to 4.
                ITableRefShapeLine refShapeLine = singleShape.TableShapeLine;

                ITableItemRefShapeLine itemRefShapeLine = refShapeLine.AddNewRefShapeLine();

                // Slot2Index and ShapeMainLineType are set on the first and third rows only. The
                // second and fourth rows keep whatever values AddNewRefShapeLine gave them.
                itemRefShapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)5;
                itemRefShapeLine.Slot1Number = 1L;
                itemRefShapeLine.Slot2Number = 5L;
                itemRefShapeLine.Slot2Index = 0;
                itemRefShapeLine.Slot3Number = 6L;
                itemRefShapeLine.Slot4Number = 7L;
                itemRefShapeLine.Slot5Number = 4.0;
                itemRefShapeLine.Slot6Number = 4.8;
                itemRefShapeLine.Slot7Index = 32;
                itemRefShapeLine.ShapeMainLineType = (ShapeMainLineType)5;
                itemRefShapeLine.LineStart = 3;
                // 1L != 0L is a constant comparison that evaluates to true, so this flag and
                // ShowNumInPattern are simply set on.
                itemRefShapeLine.IsCPVisible = 1L != 0L;
                // 2147483648u equals 2^31, one more than int.MaxValue, so the literal needs the u
                // suffix. Every row in this method uses this value.
                itemRefShapeLine.SortOrder = 2147483648u;
                itemRefShapeLine.ShowNumInPattern = 1L != 0L;

                // Second row: LineStart 5 and Slot7Index 45 set it apart from the other three
                // rows, which use 3 and 32.
                itemRefShapeLine = refShapeLine.AddNewRefShapeLine();

                itemRefShapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)5;
                itemRefShapeLine.Slot1Number = 2L;
                itemRefShapeLine.Slot2Number = 5L;
                itemRefShapeLine.Slot3Number = 6L;
                itemRefShapeLine.Slot4Number = 7L;
                itemRefShapeLine.Slot5Number = 4.25;
                // 5.4000000000000004 is the round-trip printed form of the double nearest 5.4, so
                // it is the same value as the literal 5.4.
                itemRefShapeLine.Slot6Number = 5.4000000000000004;
                itemRefShapeLine.Slot7Index = 45;
                itemRefShapeLine.LineStart = 5;
                itemRefShapeLine.IsCPVisible = 1L != 0L;
                itemRefShapeLine.SortOrder = 2147483648u;
                itemRefShapeLine.ShowNumInPattern = 1L != 0L;

                itemRefShapeLine = refShapeLine.AddNewRefShapeLine();

                itemRefShapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)5;
                // The third row matches the first except for Slot1Number 3 and the 4.25 / 5.4
                // pair. It also sets LineLocationForMainLine to 0, as the fourth row does.
                itemRefShapeLine.LineLocationForMainLine = 0;
                itemRefShapeLine.Slot1Number = 3L;
                itemRefShapeLine.Slot2Number = 5L;
                itemRefShapeLine.Slot2Index = 0;
                itemRefShapeLine.Slot3Number = 6L;
                itemRefShapeLine.Slot4Number = 7L;
                itemRefShapeLine.Slot5Number = 4.25;
                itemRefShapeLine.Slot6Number = 5.4000000000000004;
                itemRefShapeLine.Slot7Index = 32;
                itemRefShapeLine.ShapeMainLineType = (ShapeMainLineType)5;
                itemRefShapeLine.LineStart = 3;
                itemRefShapeLine.IsCPVisible = 1L != 0L;
                itemRefShapeLine.SortOrder = 2147483648u;
                itemRefShapeLine.ShowNumInPattern = 1L != 0L;

                // In this branch the fourth row sets neither LineStart nor ShapeMainLineType,
                // whereas the matching row in the else branch sets LineStart to 3.
                itemRefShapeLine = refShapeLine.AddNewRefShapeLine();

                itemRefShapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)5;
                itemRefShapeLine.LineLocationForMainLine = 0;
                itemRefShapeLine.Slot1Number = 4L;
                itemRefShapeLine.Slot2Number = 5L;
                itemRefShapeLine.Slot3Number = 6L;
                itemRefShapeLine.Slot4Number = 7L;
                // Slot5Number also takes 4.25, so it holds a double; 4L widens to 4.0, the value
                // the first row assigns.
                itemRefShapeLine.Slot5Number = 4L;
                itemRefShapeLine.Slot6Number = 4.8;
                itemRefShapeLine.Slot7Index = 32;
                itemRefShapeLine.IsCPVisible = 1L != 0L;
                itemRefShapeLine.SortOrder = 2147483648u;
                itemRefShapeLine.ShowNumInPattern = 1L != 0L;
            }
            else
            {
                // Picks the shape keyed 6 to extend. FirstOrDefault gives null when no shape has
                // that key, so this path expects such a shape to exist alongside the one keyed 3.
                ISingleShape singleShape2 = shapeSize.SingleShapes.FirstOrDefault(lannotation => lannotation.MetaData.Key.Key == 6);

                IShapeElement shapeElement2 = singleShape2.ShapeElements().First();

                // The first internal key with an even Key value becomes the reference layer; for
                // example, keys 3, 4 and 8 give 4. If none is even, FirstOrDefault returns
                // default(Key16).
                Key16 refLayerKey = shapeElement2.GetShapeElementInternalData().FirstOrDefault(id => id.Key % 2 == 0);

                // Operation thickness for keys 6 and 7 is set against that same reference key,
                // with the flag true for 6 and false for 7. Control points 10 and 14 are then
                // added to this existing element rather than to a new one.
                shapeElement2.SetOperationThickness(new Key16(6), refLayerKey, true);
                shapeElement2.SetOperationThickness(new Key16(7), refLayerKey, false);
                shapeElement2.AddNewControlPoint(new Key16(10));
                shapeElement2.AddNewControlPoint(new Key16(14));
                ITableRefShapeLine refShapeLine2 = singleShape2.TableShapeLine;

                // Four more rows go into the existing shape's line table. They follow the
                // new-shape rows above and are added again on every call that takes this branch.
                ITableItemRefShapeLine itemRefShapeLine2 = refShapeLine2.AddNewRefShapeLine();

                itemRefShapeLine2.ShapeCurveTypeForMainLine = (ShapeCurveType)5;
                itemRefShapeLine2.Slot1Number = 1L;
                itemRefShapeLine2.Slot2Number = 5L;
                itemRefShapeLine2.Slot2Index = 0;
                itemRefShapeLine2.Slot3Number = 6L;
                itemRefShapeLine2.Slot4Number = 7L;
                itemRefShapeLine2.Slot5Number = 4.0;
                itemRefShapeLine2.Slot6Number = 4.8;
                itemRefShapeLine2.Slot7Index = 32;
                itemRefShapeLine2.ShapeMainLineType = (ShapeMainLineType)5;
                itemRefShapeLine2.LineStart = 3;
                itemRefShapeLine2.IsCPVisible = 1L != 0L;
                itemRefShapeLine2.SortOrder = 2147483648u;
                itemRefShapeLine2.ShowNumInPattern = 1L != 0L;

                itemRefShapeLine2 = refShapeLine2.AddNewRefShapeLine();

                itemRefShapeLine2.ShapeCurveTypeForMainLine = (ShapeCurveType)5;
                itemRefShapeLine2.Slot1Number = 2L;
                itemRefShapeLine2.Slot2Number = 5L;
                itemRefShapeLine2.Slot3Number = 6L;
                itemRefShapeLine2.Slot4Number = 7L;
                itemRefShapeLine2.Slot5Number = 4.25;
                itemRefShapeLine2.Slot6Number = 5.4000000000000004;
                itemRefShapeLine2.Slot7Index = 45;
                itemRefShapeLine2.LineStart = 5;
                itemRefShapeLine2.IsCPVisible = 1L != 0L;
                itemRefShapeLine2.SortOrder = 2147483648u;
                itemRefShapeLine2.ShowNumInPattern = 1L != 0L;

                itemRefShapeLine2 = refShapeLine2.AddNewRefShapeLine();

                itemRefShapeLine2.ShapeCurveTypeForMainLine = (ShapeCurveType)5;
                itemRefShapeLine2.LineLocationForMainLine = 0;
                itemRefShapeLine2.Slot1Number = 3L;
                itemRefShapeLine2.Slot2Number = 5L;
                itemRefShapeLine2.Slot2Index = 0;
                itemRefShapeLine2.Slot3Number = 6L;
                itemRefShapeLine2.Slot4Number = 7L;
                itemRefShapeLine2.Slot5Number = 4.25;
                itemRefShapeLine2.Slot6Number = 5.4000000000000004;
                itemRefShapeLine2.Slot7Index = 32;
                itemRefShapeLine2.ShapeMainLineType = (ShapeMainLineType)5;
                itemRefShapeLine2.LineStart = 3;
                itemRefShapeLine2.IsCPVisible = 1L != 0L;
                itemRefShapeLine2.SortOrder = 2147483648u;
                itemRefShapeLine2.ShowNumInPattern = 1L != 0L;

                itemRefShapeLine2 = refShapeLine2.AddNewRefShapeLine();

                itemRefShapeLine2.ShapeCurveTypeForMainLine = (ShapeCurveType)5;
                itemRefShapeLine2.LineLocationForMainLine = 0;
                // Unlike the fourth row of the first branch, this row uses the 4.25 / 5.4 pair and
                // sets LineStart to 3.
                itemRefShapeLine2.Slot1Number = 4L;
                itemRefShapeLine2.Slot2Number = 5L;
                itemRefShapeLine2.Slot3Number = 6L;
                itemRefShapeLine2.Slot4Number = 7L;
                itemRefShapeLine2.Slot5Number = 4.25;
                itemRefShapeLine2.Slot6Number = 5.4000000000000004;
                itemRefShapeLine2.Slot7Index = 32;
                itemRefShapeLine2.LineStart = 3;
                itemRefShapeLine2.IsCPVisible = 1L != 0L;
                itemRefShapeLine2.SortOrder = 2147483648u;
                itemRefShapeLine2.ShowNumInPattern = 1L != 0L;
            }

            // The second slot is decided independently of the first, on the same shapeSize. With
            // no shape keyed 4, a new one is built; otherwise the shape keyed 8 is extended.
            if (!shapeSize.SingleShapes.Any(lannotation => lannotation.MetaData.Key.Key == 4))
            {
                ISingleShape singleShape3 = shapeData.AddNewSingleShape(shapeSize);

                IShapeElement shapeElement3 = singleShape3.ShapeElements().First();

                // The thickness values are the first block's 13 and 17 swapped and grading base
                // line type is 0. Below, mirror type is 1 and the control points are keyed 51 to
                // 54.
                singleShape3.SetInputOperationThickness(17, 13);
                singleShape3.ShapeInputType = 0;
                singleShape3.GradingBaseLineType = 0;

                IShapeElement shapeElementLeft2 = singleShape3.ShapeElements().First();

                shapeElementLeft2.MirrorType = (ShapeMirrorType)1;
                shapeElementLeft2.AddNewControlPoint(new Key16(51));
                shapeElementLeft2.AddNewControlPoint(new Key16(52));
                shapeElementLeft2.AddNewControlPoint(new Key16(53));
                shapeElementLeft2.AddNewControlPoint(new Key16(54));

                ITableRefShapeLine refShapeLine3 = singleShape3.TableShapeLine;

                ITableItemRefShapeLine itemRefShapeLine3 = refShapeLine3.AddNewRefShapeLine();

                // Only this first row uses curve type 6; the other three rows in this block use 5.
                // It pairs 4L with 4.5999999999999996, the round-trip form of the double nearest
                // 4.6, and uses Slot7Index 20.
                itemRefShapeLine3.ShapeCurveTypeForMainLine = (ShapeCurveType)6;
                itemRefShapeLine3.Slot1Number = 1L;
                itemRefShapeLine3.Slot2Number = 5L;
                itemRefShapeLine3.Slot2Index = 0;
                itemRefShapeLine3.Slot3Number = 6L;
                itemRefShapeLine3.Slot4Number = 7L;
                itemRefShapeLine3.Slot5Number = 4L;
                itemRefShapeLine3.Slot6Number = 4.5999999999999996;
                itemRefShapeLine3.Slot7Index = 20;
                itemRefShapeLine3.ShapeMainLineType = (ShapeMainLineType)5;
                itemRefShapeLine3.LineStart = 3;
                itemRefShapeLine3.IsCPVisible = 1L != 0L;
                itemRefShapeLine3.SortOrder = 2147483648u;
                itemRefShapeLine3.ShowNumInPattern = 1L != 0L;

                itemRefShapeLine3 = refShapeLine3.AddNewRefShapeLine();

                itemRefShapeLine3.ShapeCurveTypeForMainLine = (ShapeCurveType)5;
                itemRefShapeLine3.Slot1Number = 2L;
                itemRefShapeLine3.Slot2Number = 5L;
                itemRefShapeLine3.Slot3Number = 6L;
                itemRefShapeLine3.Slot4Number = 7L;
                itemRefShapeLine3.Slot5Number = 4.25;
                // 5.0999999999999996 is the double nearest 5.1 in round-trip form. The remaining
                // rows here pair it with 4.25 and use Slot7Index 31, where the first block used 45
                // or 32.
                itemRefShapeLine3.Slot6Number = 5.0999999999999996;
                itemRefShapeLine3.Slot7Index = 31;
                itemRefShapeLine3.LineStart = 5;
                itemRefShapeLine3.IsCPVisible = 1L != 0L;
                itemRefShapeLine3.SortOrder = 2147483648u;
                itemRefShapeLine3.ShowNumInPattern = 1L != 0L;

                itemRefShapeLine3 = refShapeLine3.AddNewRefShapeLine();

                itemRefShapeLine3.ShapeCurveTypeForMainLine = (ShapeCurveType)5;
                itemRefShapeLine3.LineLocationForMainLine = 0;
                itemRefShapeLine3.Slot1Number = 3L;
                itemRefShapeLine3.Slot2Number = 5L;
                itemRefShapeLine3.Slot2Index = 0;
                itemRefShapeLine3.Slot3Number = 6L;
                itemRefShapeLine3.Slot4Number = 7L;
                itemRefShapeLine3.Slot5Number = 4.25;
                itemRefShapeLine3.Slot6Number = 5.0999999999999996;
                itemRefShapeLine3.Slot7Index = 31;
                itemRefShapeLine3.ShapeMainLineType = (ShapeMainLineType)5;
                itemRefShapeLine3.LineStart = 3;
                itemRefShapeLine3.IsCPVisible = 1L != 0L;
                itemRefShapeLine3.SortOrder = 2147483648u;
                itemRefShapeLine3.ShowNumInPattern = 1L != 0L;

                // As in the first block's new-shape path, the fourth row sets no LineStart.
                itemRefShapeLine3 = refShapeLine3.AddNewRefShapeLine();

                itemRefShapeLine3.ShapeCurveTypeForMainLine = (ShapeCurveType)5;
                itemRefShapeLine3.LineLocationForMainLine = 0;
                itemRefShapeLine3.Slot1Number = 4L;
                itemRefShapeLine3.Slot2Number = 5L;
                itemRefShapeLine3.Slot3Number = 6L;
                itemRefShapeLine3.Slot4Number = 7L;
                itemRefShapeLine3.Slot5Number = 4.25;
                itemRefShapeLine3.Slot6Number = 5.0999999999999996;
                itemRefShapeLine3.Slot7Index = 31;
                itemRefShapeLine3.IsCPVisible = 1L != 0L;
                itemRefShapeLine3.SortOrder = 2147483648u;
                itemRefShapeLine3.ShowNumInPattern = 1L != 0L;
            }
            else
            {
                // Follows the first else branch but extends the shape keyed 8. FirstOrDefault
                // gives null when no shape has that key, so this path expects one to be present.
                ISingleShape singleShape4 = shapeSize.SingleShapes.FirstOrDefault(lannotation => lannotation.MetaData.Key.Key == 8);

                IShapeElement shapeElement4 = singleShape4.ShapeElements().First();

                // The reference key is chosen as before: the first internal key whose Key is even,
                // or default(Key16) when none is.
                Key16 refLayerKey2 = shapeElement4.GetShapeElementInternalData().FirstOrDefault(id => id.Key % 2 == 0);

                // The same thickness flags and control points 10 and 14 as in the first else
                // branch are applied to this element.
                shapeElement4.SetOperationThickness(new Key16(6), refLayerKey2, true);
                shapeElement4.SetOperationThickness(new Key16(7), refLayerKey2, false);
                shapeElement4.AddNewControlPoint(new Key16(10));
                shapeElement4.AddNewControlPoint(new Key16(14));
                ITableRefShapeLine refShapeLine4 = singleShape4.TableShapeLine;

                // These rows match the new-shape rows of this block, except that the fourth one
                // sets LineStart to 3.
                ITableItemRefShapeLine itemRefShapeLine4 = refShapeLine4.AddNewRefShapeLine();

                itemRefShapeLine4.ShapeCurveTypeForMainLine = (ShapeCurveType)6;
                itemRefShapeLine4.Slot1Number = 1L;
                itemRefShapeLine4.Slot2Number = 5L;
                itemRefShapeLine4.Slot2Index = 0;
                itemRefShapeLine4.Slot3Number = 6L;
                itemRefShapeLine4.Slot4Number = 7L;
                itemRefShapeLine4.Slot5Number = 4L;
                itemRefShapeLine4.Slot6Number = 4.5999999999999996;
                itemRefShapeLine4.Slot7Index = 20;
                itemRefShapeLine4.ShapeMainLineType = (ShapeMainLineType)5;
                itemRefShapeLine4.LineStart = 3;
                itemRefShapeLine4.IsCPVisible = 1L != 0L;
                itemRefShapeLine4.SortOrder = 2147483648u;
                itemRefShapeLine4.ShowNumInPattern = 1L != 0L;

                itemRefShapeLine4 = refShapeLine4.AddNewRefShapeLine();

                itemRefShapeLine4.ShapeCurveTypeForMainLine = (ShapeCurveType)5;
                itemRefShapeLine4.Slot1Number = 2L;
                itemRefShapeLine4.Slot2Number = 5L;
                itemRefShapeLine4.Slot3Number = 6L;
                itemRefShapeLine4.Slot4Number = 7L;
                itemRefShapeLine4.Slot5Number = 4.25;
                itemRefShapeLine4.Slot6Number = 5.0999999999999996;
                itemRefShapeLine4.Slot7Index = 31;
                itemRefShapeLine4.LineStart = 5;
                itemRefShapeLine4.IsCPVisible = 1L != 0L;
                itemRefShapeLine4.SortOrder = 2147483648u;
                itemRefShapeLine4.ShowNumInPattern = 1L != 0L;

                itemRefShapeLine4 = refShapeLine4.AddNewRefShapeLine();

                itemRefShapeLine4.ShapeCurveTypeForMainLine = (ShapeCurveType)5;
                itemRefShapeLine4.LineLocationForMainLine = 0;
                itemRefShapeLine4.Slot1Number = 3L;
                itemRefShapeLine4.Slot2Number = 5L;
                itemRefShapeLine4.Slot2Index = 0;
                itemRefShapeLine4.Slot3Number = 6L;
                itemRefShapeLine4.Slot4Number = 7L;
                itemRefShapeLine4.Slot5Number = 4.25;
                itemRefShapeLine4.Slot6Number = 5.0999999999999996;
                itemRefShapeLine4.Slot7Index = 31;
                itemRefShapeLine4.ShapeMainLineType = (ShapeMainLineType)5;
                itemRefShapeLine4.LineStart = 3;
                itemRefShapeLine4.IsCPVisible = 1L != 0L;
                itemRefShapeLine4.SortOrder = 2147483648u;
                itemRefShapeLine4.ShowNumInPattern = 1L != 0L;

                itemRefShapeLine4 = refShapeLine4.AddNewRefShapeLine();

                itemRefShapeLine4.ShapeCurveTypeForMainLine = (ShapeCurveType)5;
                itemRefShapeLine4.LineLocationForMainLine = 0;
                itemRefShapeLine4.Slot1Number = 4L;
                itemRefShapeLine4.Slot2Number = 5L;
                itemRefShapeLine4.Slot3Number = 6L;
                itemRefShapeLine4.Slot4Number = 7L;
                itemRefShapeLine4.Slot5Number = 4.25;
                itemRefShapeLine4.Slot6Number = 5.0999999999999996;
                itemRefShapeLine4.Slot7Index = 31;
                itemRefShapeLine4.LineStart = 3;
                itemRefShapeLine4.IsCPVisible = 1L != 0L;
                itemRefShapeLine4.SortOrder = 2147483648u;
                itemRefShapeLine4.ShowNumInPattern = 1L != 0L;
            }
        }
    }
}
