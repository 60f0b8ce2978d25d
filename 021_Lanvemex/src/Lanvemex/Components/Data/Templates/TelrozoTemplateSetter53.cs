/*
 * Fills an IShapeData with one fixed template: a header shape id, three dimensioning rows, four
 * grading-point rows, and one positioned shape element with six line segments. Each table row
 * follows the same sequence: get an item from its table or row, call its setters, then pass it
 * back to the matching Insert method. The grading rows describe the four point ids that the
 * dimensioning rows pair up, and the line segments refer back to those same ids as their grading
 * points. Only the shape part depends on existing content. It creates the shape size if absent,
 * then either builds a new position keyed 446760 and returns, or reworks that position when it
 * already exists.
 */
namespace Lanvemex.Components.Data.Templates
{
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;

    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Assigns a fixed GUID to the class through the InteropServices attribute; it is part of the
    /// type's metadata, not of the template data written below.
    /// </summary>
    [Guid("583c4123-a389-413c-8f71-7e63eecb51ba")]
    public sealed class TelrozoTemplateSetter53 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Writes the template in the order header, dimensioning, grading, shape; only the shape
        /// part inspects existing content and branches on it.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            // Header Table.
            var header = shapeData.ShapeInformation();
            // This key string is reused as each dimensioning designation's unique id and as the
            // shape size key looked up below, so all of these must change together.
            header.SetShapeId(new("135272"));

            // Dimensioning Table.
            var table1207 = shapeData.ShapeInformation().DimensioningTable();

            // First dimensioning row: individually graded, with a range key, pairing points 136138
            // and 136147 with values 10.2 and 10.
            var dimRow   = table1207.AddTableItemRef();
            dimRow.SetIsIndividuallyGraded(true);
            dimRow.SetAdditionCode(new("135345"));
            dimRow.SetCalculationRuleId(new("147611"));
            dimRow.SetDescription(new("136394"));
            dimRow.SetRange(new Key16("136403"));
            // The designation is read from the row and given the header's shape id, then passed to
            // SetDimensioningConcreteData before the concrete data is read back from the row.
            var dimDesr = dimRow.Designation;
            dimDesr.SetUniqueId(new("135272"));
            dimRow.SetDimensioningConcreteData(dimDesr);
            var value = dimRow.DimensioningConcreteData;
            value.SetDimensioningPoint1Id(new("136138"));
            value.SetDimensioningPoint2Id(new("136147"));
            value.SetValue1(10.2m);
            value.SetValue2(10m);
            // Concrete data is inserted into the row before the row is inserted into the table, so
            // the row is fully set when InsertTableItemRef receives it.
            dimRow.InsertDimensioningConcreteData(value);
            table1207.InsertTableItemRef(dimRow);

            // The second row reuses the same variables and also sets Value0 30.3 and XGradingValue
            // 1 on the designation. It carries two concrete-data entries instead of one.
            dimRow = table1207.AddTableItemRef();
            dimRow.SetIsIndividuallyGraded(true);
            dimRow.SetAdditionCode(new("135345"));
            dimRow.SetCalculationRuleId(new("147611"));
            dimRow.SetDescription(new("136120"));
            dimRow.SetRange(new Key16("136129"));
            dimDesr = dimRow.Designation;
            dimDesr.SetUniqueId(new("135272"));
            dimDesr.SetValue0(30.3m);
            dimDesr.SetXGradingValue(1);
            dimRow.SetDimensioningConcreteData(dimDesr);
            value = dimRow.DimensioningConcreteData;
            value.SetDimensioningPoint1Id(new("136156"));
            value.SetDimensioningPoint2Id(new("136165"));
            value.SetValue1(1m);
            value.SetValue2(1m);
            dimRow.InsertDimensioningConcreteData(value);
            // Re-read from the row after the first insert, then filled with a second point pair
            // (148138 and 148147, values 2 and 2) and inserted as a second entry.
            value = dimRow.DimensioningConcreteData;
            value.SetDimensioningPoint1Id(new("148138"));
            value.SetDimensioningPoint2Id(new("148147"));
            value.SetValue1(2m);
            value.SetValue2(2m);
            dimRow.InsertDimensioningConcreteData(value);
            table1207.InsertTableItemRef(dimRow);

            // The third row differs from the first two: it is not marked individually graded, it
            // sets a range end instead of a range, and both of its values are zero.
            dimRow   = table1207.AddTableItemRef();
            dimRow.SetAdditionCode(new("135345"));
            dimRow.SetCalculationRuleId(new("147611"));
            dimRow.SetDescription(new("136219"));
            dimRow.SetRangeEnd(new Key16("136230"));
            dimDesr = dimRow.Designation;
            dimDesr.SetUniqueId(new("135272"));
            dimRow.SetDimensioningConcreteData(dimDesr);
            value = dimRow.DimensioningConcreteData;
            value.SetDimensioningPoint1Id(new("135450"));
            value.SetDimensioningPoint2Id(new("136147"));
            value.SetValue1(0m);
            value.SetValue2(0m);
            dimRow.InsertDimensioningConcreteData(value);
            table1207.InsertTableItemRef(dimRow);


            // Grading Table.
            var table1105    = shapeData.ShapeInformation().GradingPointTable();
            // Four grading rows follow, one for each point id used by the first two dimensioning
            // rows: 136138, 136156, 136147 and 136165, each stored as the row's description.
            var gradRow      = table1105.AddTableItemRef();
            gradRow.SetAdditionCode(new("135345"));
            // Each row gets exactly one dependency, inserted into the row before the calculation
            // rule and description are set and before the row enters the table.
            var gradDep      = gradRow.AddGradingPointDependency
            (
             GradingPointDependendyKind.GradingPointDependency
            );
            // 136138 depends on 136147, the other point of the first dimensioning pair, as a plain
            // grading-point dependency with row-before-column orientation.
            gradDep.SetOrientation(GradingPointDependencyOrientation.RowBeforeColumn);
            gradDep.SetGradingPointId(new Key16("136147"));
            gradRow.InsertDependency(gradDep);
            gradRow.SetCalculationRuleId(new("147611"));
            gradRow.SetDescription(new("136138"));
            table1105.InsertTableItemRef(gradRow);

            gradRow = table1105.AddTableItemRef();
            gradRow.SetAdditionCode(new("135345"));
            gradDep = gradRow.AddGradingPointDependency
            (
             GradingPointDependendyKind.GradingPointDependency
            );
            // The second pair, 136156 on 136165, uses column-before-row, the only row in this
            // table with that orientation.
            gradDep.SetOrientation(GradingPointDependencyOrientation.ColumnBeforeRow);
            gradDep.SetGradingPointId(new Key16("136165"));
            gradRow.InsertDependency(gradDep);
            gradRow.SetCalculationRuleId(new("147611"));
            gradRow.SetDescription(new("136156"));
            table1105.InsertTableItemRef(gradRow);

            gradRow = table1105.AddTableItemRef();
            gradRow.SetAdditionCode(new("135345"));
            // The last two rows point the other way as common reference points: 136147 refers to
            // 136138 and 136165 to 136156, so each pair is linked in both directions.
            gradDep = gradRow.AddGradingPointDependency
            (
             GradingPointDependendyKind.CommonReferencePoint
            );
            gradDep.SetOrientation(GradingPointDependencyOrientation.RowBeforeColumn);
            gradDep.SetGradingPointId(new Key16("136138"));
            gradRow.InsertDependency(gradDep);
            gradRow.SetCalculationRuleId(new("147611"));
            gradRow.SetDescription(new("136147"));
            table1105.InsertTableItemRef(gradRow);

            gradRow = table1105.AddTableItemRef();
            gradRow.SetAdditionCode(new("135345"));
            gradDep = gradRow.AddGradingPointDependency
            (
             GradingPointDependendyKind.CommonReferencePoint
            );
            gradDep.SetOrientation(GradingPointDependencyOrientation.RowBeforeColumn);
            gradDep.SetGradingPointId(new Key16("136156"));
            gradRow.InsertDependency(gradDep);
            gradRow.SetCalculationRuleId(new("147611"));
            gradRow.SetDescription(new("136165"));
            table1105.InsertTableItemRef(gradRow);


            // Shape Table.
            var shapes = shapeData.ShapeSizes;
            // Looks for an existing shape size keyed by the header's shape id; the query runs over
            // whatever shapeData already holds.
            var shape  = shapes.FirstOrDefault
                                   (a => a.LanvemexShapeSizeId == new Key16("135272"));
            // When no size is found, a new one is created, marked as the base size and given the
            // header's shape id; a size that is found is used as it is, without these setters.
            if (shape == null)
            {
                shape = shapeData.AddShapeSize("74325");
                shape.SetBaseSize(true);
                shape.SetShapeId(new("135272"));
            }

            // Key 446760 chooses the branch: if it is absent, a new position is built and the
            // method returns; if it is present, control falls through and the existing position is
            // reworked.
            if (!shape.SingleShapes.Any(a => a.LanvemexPointId.Key == 446760))
            {
                var pos1 = shapeData.AddShapePosition(shape);
                // The first argument is the same 446760 tested just above; the second is 446764.
                pos1.SetShapePositionRelativeToDimPoints(446760, 446764);
                pos1.SetShapeInputType(ShapeInputType.AbsoluteRelativeToDimensioningPoint);
                pos1.SetShapeElementId(new("135345"));
                var loc1 = pos1.BaseShapeElement;
                loc1.SetMirrorType(ShapeMirrorType.NotMirrored);
                // Six attachments for the new position; 1098 and 1212 also appear in the shorter
                // list used on the reconnection path.
                loc1.AddAttachment(new Key16(1112));
                loc1.AddAttachment(new Key16(1098));
                loc1.AddAttachment(new Key16(1212));
                loc1.AddAttachment(new Key16(1380));
                loc1.AddAttachment(new Key16(1484));
                loc1.AddAttachment(new Key16(1496));
                // Segments are taken from the line, set and inserted one at a time; their stretch
                // ranges run 136-144, 144-152, 160-168, 176-184, 192-200 and 208-216, each 8 wide.
                var line1 = pos1.TableShapeLine;
                var lseg1 = line1.ShapeLineSegmentRel;
                lseg1.SetShapeCurveType(ShapeCurveType.Line);
                lseg1.SetStretchFirst(136);
                lseg1.SetStretchLast(144);
                lseg1.SetGradingAccuracy(3041);
                lseg1.SetFirstAngle(540);
                lseg1.SetLastAngle(540);
                // LineLast 84.7778 equals the next segment's LineFirst, and that segment's
                // LineLast 84.0222 equals the third segment's LineFirst.
                lseg1.SetLineFirst(73.8889m);
                lseg1.SetLineLast(84.7778m);
                lseg1.SetLineBetaFirst(106);
                lseg1.SetShapeMainLineType(ShapeMainLineType.Universal);
                // The grading point ids on segments one, three, five and six are the four ids
                // described in the grading table.
                lseg1.SetGradingPointId(new("136138"));
                lseg1.Collection.SetElementId(10);
                lseg1.Collection.SetIsSymmetrical(false);
                // 137129 matches the description key of the next segment; segment three likewise
                // uses 137170, the remark key of segment four.
                lseg1.Collection.SetNumberOfHeights(137129);
                lseg1.Collection.SetNOV(true);
                lseg1.SetDescription(new("136274"));
                lseg1.SetRemark(new("136285"));
                line1.InsertTableItemRef(lseg1);

                lseg1 = line1.ShapeLineSegmentRel;
                // Segments two and four set no curve type, grading accuracy or grading point;
                // instead they share common point 66254 and are fixed and not horizontal.
                lseg1.SetShapeMainLineType(ShapeMainLineType.ElementSpecificShapeComponent);
                lseg1.SetStretchFirst(144);
                lseg1.SetStretchLast(152);
                lseg1.SetFirstAngle(540);
                lseg1.SetLastAngle(540);
                lseg1.SetLineFirst(84.7778m);
                lseg1.SetLineLast(84.0222m);
                lseg1.SetCommonPoint(new("66254"));
                lseg1.SetIsHorizontal(false);
                lseg1.SetIsFixed(true);
                lseg1.SetDescription(new("137129"));
                lseg1.SetRemark(new("137140"));
                line1.InsertTableItemRef(lseg1);

                lseg1 = line1.ShapeLineSegmentRel;
                // Only the third segment is a curve, and it is the only one whose first and last
                // angles differ (594 and 525).
                lseg1.SetShapeCurveType(ShapeCurveType.Curve);
                lseg1.SetLocation(LineLocation.RightHalf);
                lseg1.SetStretchFirst(160);
                lseg1.SetStretchLast(168);
                lseg1.SetGradingAccuracy(3041);
                lseg1.SetFirstAngle(594);
                lseg1.SetLastAngle(525);
                lseg1.SetLineFirst(84.0222m);
                lseg1.SetLineLast(76.6817m);
                lseg1.SetLineBetaFirst(106);
                lseg1.SetShapeMainLineType(ShapeMainLineType.Universal);
                lseg1.SetGradingPointId(new("136147"));
                lseg1.Collection.SetElementId(11);
                lseg1.Collection.SetIsSymmetrical(false);
                lseg1.Collection.SetNumberOfHeights(137170);
                lseg1.Collection.SetNOV(true);
                lseg1.SetDescription(new("136304"));
                lseg1.SetRemark(new("136315"));
                line1.InsertTableItemRef(lseg1);

                lseg1 = line1.ShapeLineSegmentRel;
                lseg1.SetLocation(LineLocation.RightHalf);
                lseg1.SetShapeMainLineType(ShapeMainLineType.Universal);
                lseg1.SetStretchFirst(176);
                lseg1.SetStretchLast(184);
                lseg1.SetFirstAngle(540);
                lseg1.SetLastAngle(540);
                lseg1.SetLineFirst(66.5639m);
                lseg1.SetLineLast(69.7361m);
                lseg1.SetCommonPoint(new("66254"));
                lseg1.SetIsHorizontal(false);
                lseg1.SetIsFixed(true);
                lseg1.SetDescription(new("137159"));
                lseg1.SetRemark(new("137170"));
                line1.InsertTableItemRef(lseg1);

                lseg1 = line1.ShapeLineSegmentRel;
                // Segments five and six are length lines without a main line type or collection
                // settings; segment six keeps a length of 20.26 at both ends, with angle 533.
                lseg1.SetShapeCurveType(ShapeCurveType.LengthLine);
                lseg1.SetStretchFirst(192);
                lseg1.SetStretchLast(200);
                lseg1.SetGradingAccuracy(3041);
                lseg1.SetFirstAngle(540);
                lseg1.SetLastAngle(540);
                lseg1.SetLineFirst(36.25m);
                lseg1.SetLineLast(16.25m);
                lseg1.SetLineBetaFirst(106);
                lseg1.SetGradingPointId(new("136156"));
                lseg1.SetDescription(new("136334"));
                lseg1.SetRemark(new("136345"));
                line1.InsertTableItemRef(lseg1);

                lseg1 = line1.ShapeLineSegmentRel;
                lseg1.SetShapeCurveType(ShapeCurveType.LengthLine);
                lseg1.SetLocation(LineLocation.RightHalf);
                lseg1.SetStretchFirst(208);
                lseg1.SetStretchLast(216);
                lseg1.SetGradingAccuracy(3041);
                lseg1.SetFirstAngle(533);
                lseg1.SetLastAngle(533);
                lseg1.SetLineFirst(20.26m);
                lseg1.SetLineLast(20.26m);
                lseg1.SetLineBetaFirst(106);
                lseg1.SetGradingPointId(new("136165"));
                lseg1.SetDescription(new("136364"));
                lseg1.SetRemark(new("136375"));
                line1.InsertTableItemRef(lseg1);

                // Returning here skips the reconnection block, so a newly created position
                // receives only the attachments and segments above.
                return;
            }

            // This looks up the same key 446760 tested above, so the position found here is the
            // one whose presence sent this call down the reconnection path.
            var pos   = shape.SingleShapes.FirstOrDefault
                             (a => a.LanvemexPointId.Key == 446760);
            var loc   = pos.BaseShapeElement;
            // Only points with odd keys are candidates, and the first in sequence order is taken;
            // if none has an odd key, point is null and null is passed to all three SetConnection
            // calls.
            var point = loc.ShapePoints.FirstOrDefault
                            (a => a.Key % 2 == 1);
            // Three connections, 1016, 1002 and 1376, all go to the same point and all pass false
            // as the last argument.
            loc.SetConnection(new Key16(1016), point, false);
            loc.SetConnection(new Key16(1002), point, false);
            loc.SetConnection(new Key16(1376), point, false);
            // Adds 1088 plus 1098 and 1212, the latter two also in the new-position list; whether
            // a repeated id is kept depends on AddAttachment.
            loc.AddAttachment(new Key16(1088));
            loc.AddAttachment(new Key16(1098));
            loc.AddAttachment(new Key16(1212));

            // The six segments below repeat the new-position segments value for value, written
            // through the existing position's TableShapeLine; any change to one list must be made
            // in the other to keep both paths producing the same segments.
            var line = pos.TableShapeLine;
            var lseg = line.ShapeLineSegmentRel;
            lseg.SetShapeCurveType(ShapeCurveType.Line);
            lseg.SetStretchFirst(136);
            lseg.SetStretchLast(144);
            lseg.SetGradingAccuracy(3041);
            lseg.SetFirstAngle(540);
            lseg.SetLastAngle(540);
            lseg.SetLineFirst(73.8889m);
            lseg.SetLineLast(84.7778m);
            lseg.SetLineBetaFirst(106);
            lseg.SetShapeMainLineType(ShapeMainLineType.Universal);
            lseg.SetGradingPointId(new("136138"));
            lseg.Collection.SetElementId(10);
            lseg.Collection.SetIsSymmetrical(false);
            lseg.Collection.SetNumberOfHeights(137129);
            lseg.Collection.SetNOV(true);
            lseg.SetDescription(new("136274"));
            lseg.SetRemark(new("136285"));
            line.InsertTableItemRef(lseg);

            lseg = line.ShapeLineSegmentRel;
            lseg.SetShapeMainLineType(ShapeMainLineType.ElementSpecificShapeComponent);
            lseg.SetStretchFirst(144);
            lseg.SetStretchLast(152);
            lseg.SetFirstAngle(540);
            lseg.SetLastAngle(540);
            lseg.SetLineFirst(84.7778m);
            lseg.SetLineLast(84.0222m);
            lseg.SetCommonPoint(new("66254"));
            lseg.SetIsHorizontal(false);
            lseg.SetIsFixed(true);
            lseg.SetDescription(new("137129"));
            lseg.SetRemark(new("137140"));
            line.InsertTableItemRef(lseg);

            lseg = line.ShapeLineSegmentRel;
            lseg.SetShapeCurveType(ShapeCurveType.Curve);
            lseg.SetLocation(LineLocation.RightHalf);
            lseg.SetStretchFirst(160);
            lseg.SetStretchLast(168);
            lseg.SetGradingAccuracy(3041);
            lseg.SetFirstAngle(594);
            lseg.SetLastAngle(525);
            lseg.SetLineFirst(84.0222m);
            lseg.SetLineLast(76.6817m);
            lseg.SetLineBetaFirst(106);
            lseg.SetShapeMainLineType(ShapeMainLineType.Universal);
            lseg.SetGradingPointId(new("136147"));
            lseg.Collection.SetElementId(11);
            lseg.Collection.SetIsSymmetrical(false);
            lseg.Collection.SetNumberOfHeights(137170);
            lseg.Collection.SetNOV(true);
            lseg.SetDescription(new("136304"));
            lseg.SetRemark(new("136315"));
            line.InsertTableItemRef(lseg);

            lseg = line.ShapeLineSegmentRel;
            lseg.SetLocation(LineLocation.RightHalf);
            lseg.SetShapeMainLineType(ShapeMainLineType.Universal);
            lseg.SetStretchFirst(176);
            lseg.SetStretchLast(184);
            lseg.SetFirstAngle(540);
            lseg.SetLastAngle(540);
            lseg.SetLineFirst(66.5639m);
            lseg.SetLineLast(69.7361m);
            lseg.SetCommonPoint(new("66254"));
            lseg.SetIsHorizontal(false);
            lseg.SetIsFixed(true);
            lseg.SetDescription(new("137159"));
            lseg.SetRemark(new("137170"));
            line.InsertTableItemRef(lseg);

            lseg = line.ShapeLineSegmentRel;
            lseg.SetShapeCurveType(ShapeCurveType.LengthLine);
            lseg.SetStretchFirst(192);
            lseg.SetStretchLast(200);
            lseg.SetGradingAccuracy(3041);
            lseg.SetFirstAngle(540);
            lseg.SetLastAngle(540);
            lseg.SetLineFirst(36.25m);
            lseg.SetLineLast(16.25m);
            lseg.SetLineBetaFirst(106);
            lseg.SetGradingPointId(new("136156"));
            lseg.SetDescription(new("136334"));
            lseg.SetRemark(new("136345"));
            line.InsertTableItemRef(lseg);

            lseg = line.ShapeLineSegmentRel;
            lseg.SetShapeCurveType(ShapeCurveType.LengthLine);
            lseg.SetLocation(LineLocation.RightHalf);
            lseg.SetStretchFirst(208);
            lseg.SetStretchLast(216);
            lseg.SetGradingAccuracy(3041);
            lseg.SetFirstAngle(533);
            lseg.SetLastAngle(533);
            lseg.SetLineFirst(20.26m);
            lseg.SetLineLast(20.26m);
            lseg.SetLineBetaFirst(106);
            lseg.SetGradingPointId(new("136165"));
            lseg.SetDescription(new("136364"));
            lseg.SetRemark(new("136375"));
            // The method returns nothing, so callers see its result only through the changes made
            // to shapeData.
            line.InsertTableItemRef(lseg);
        }
    }
}
