/*
 * Builds one fixed template into the shape data passed to SetTemplateData, in three stages that
 * share a single Guid. First it calls RemoveTemplateData on the grading with that Guid. It then
 * fills the dimensioning table and the grading-point table with hard-coded rows. Last, it makes
 * sure a shape size with that Guid exists and holds two single shapes, found by base element keys
 * 11280 and 7070. A missing shape is built with its base element, internal keys and contour lines.
 * An existing one gets mirror targets, extra internal keys and the same lines appended. The Key16
 * numbers link the stages: the SingleShapeKey values match the shapes' MetaData keys, and
 * grading-point Keys reappear as dimension endpoints and as line GradingPointKey values, so an
 * edit in one place must be repeated in the others.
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
    /// Represents an extended type.
    /// </summary>
    [Guid("d3ebdb74-c807-4923-9d95-242f6814a105")]
    public sealed class TelrozoTemplateSetter79 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TelrozoTemplateSetter79"/> class.
        /// </summary>
        public TelrozoTemplateSetter79()
        {
        }

        /// <summary>
        /// 表示 <see cref="TelrozoTemplateSetter79"/> 拥有的 <see cref="SetTemplateData"/> 逻辑。
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            // Every grading change in this method goes through this one object, reached from
            // shapeData.Grading. The shape sizes and single shapes are reached later through
            // shapeData itself.
            var shape = shapeData.Grading;
            // RemoveTemplateData is the first call made on the grading, ahead of every table Add
            // below. Its Guid is the same value later written into each ShapeSizeId and used to
            // find the shape size, and it also matches the class's Guid attribute, so all of these
            // must be changed together.
            shape.RemoveTemplateData(new Guid("{d3ebdb74-c807-4923-9d95-242f6814a105}"));
            // Ten dimensioning rows are added here, each by the same steps: get a row from Add(),
            // set its keys, attach size-specific data tied to the template Guid, add one or two
            // point-to-point entries, then pass the row to Add(unit). Six rows carry
            // SingleShapeKey 135345 and four carry 74527, matching the MetaData keys of the two
            // single shapes built near the end.
            var patternTable = shape.TableDimensioning;
            {
                // The row from the parameterless Add is only handed to Add(unit) at the end of its
                // block, after all of its fields and entries are set. Every row, entry, dependency
                // and shape line in this method follows the same get, fill, add order.
                var unit = patternTable.Add();
                // IsL3 is set to false on this row and on four others. The other five rows leave
                // IsL3 at whatever value the row has when it comes from Add().
                unit.IsL3 = false;
                unit.SingleShapeKey = new Key16(135345);
                // ContainmentKey 152673 is the same on every dimensioning row and every
                // grading-point row this method adds.
                unit.ContainmentKey = new Key16(152673);
                unit.Key = new Key16(143606);
                // Each row sets either MeasurementKey or FormulaKey, never both. Seven rows use a
                // measurement key and the three rows with Keys 147684, 137427 and 137396 use a
                // formula key. MeasurementKey 137458 is shared with the third row.
                unit.MeasurementKey = new Key16(137458);
                // The size-specific data is created, given the template Guid as ShapeSizeId, and
                // attached before any entry is added. The shape size found or created further down
                // is given the same Guid as its Id.
                var totalSize = unit.CreateSizeSpecificData();
                totalSize.ShapeSizeId = new Guid("{d3ebdb74-c807-4923-9d95-242f6814a105}");
                unit.AddSizeSpecificDimensioningData(totalSize);
                {
                    // This entry runs from grading point 151218 to 151453. Both are Keys of
                    // grading-point rows added below, where each is set as the other's mirrored
                    // copy.
                    var index = unit.Add();
                    index.StartGradingPointKey = new Key16(151218);
                    index.EndGradingPointKey = new Key16(151453);
                    // In every entry of this method, Tolerance is written as 8 more than Value.
                    // Nothing computes one from the other, so editing either number leaves its
                    // partner as written.
                    index.Value = 216640;
                    index.Tolerance = 216648;
                    unit.Add(index);
                }
                {
                    // A row can hold several entries; they are passed to unit.Add in the order
                    // shown. This one spans 136138 to 136147, another mirrored pair from the
                    // grading-point table.
                    var index = unit.Add();
                    index.StartGradingPointKey = new Key16(136138);
                    index.EndGradingPointKey = new Key16(136147);
                    index.Value = 216656;
                    index.Tolerance = 216664;
                    unit.Add(index);
                }
                // Each of the ten blocks ends with this call, after the row's own data and every
                // one of its entries have been filled in.
                patternTable.Add(unit);
            }
            {
                // This second row has one entry, from 136138 to 136156. These two points come from
                // different mirror pairs. Its MeasurementKey 139616 is shared with the tenth row.
                var unit = patternTable.Add();
                unit.IsL3 = false;
                unit.SingleShapeKey = new Key16(135345);
                unit.ContainmentKey = new Key16(152673);
                unit.Key = new Key16(144734);
                unit.MeasurementKey = new Key16(139616);
                var totalSize = unit.CreateSizeSpecificData();
                totalSize.ShapeSizeId = new Guid("{d3ebdb74-c807-4923-9d95-242f6814a105}");
                unit.AddSizeSpecificDimensioningData(totalSize);
                {
                    var index = unit.Add();
                    index.StartGradingPointKey = new Key16(136138);
                    index.EndGradingPointKey = new Key16(136156);
                    index.Value = 216676;
                    index.Tolerance = 216684;
                    unit.Add(index);
                }
                patternTable.Add(unit);
            }
            {
                // This third row is the first with SingleShapeKey 74527. Its entries span the
                // pairs 151227/151462 and 136201/136210, which the grading-point table below
                // assigns to that same shape key.
                var unit = patternTable.Add();
                unit.IsL3 = false;
                unit.SingleShapeKey = new Key16(74527);
                unit.ContainmentKey = new Key16(152673);
                unit.Key = new Key16(137449);
                unit.MeasurementKey = new Key16(137458);
                var totalSize = unit.CreateSizeSpecificData();
                totalSize.ShapeSizeId = new Guid("{d3ebdb74-c807-4923-9d95-242f6814a105}");
                unit.AddSizeSpecificDimensioningData(totalSize);
                {
                    var index = unit.Add();
                    index.StartGradingPointKey = new Key16(151227);
                    index.EndGradingPointKey = new Key16(151462);
                    index.Value = 216696;
                    index.Tolerance = 216704;
                    unit.Add(index);
                }
                {
                    var index = unit.Add();
                    index.StartGradingPointKey = new Key16(136201);
                    index.EndGradingPointKey = new Key16(136210);
                    index.Value = 216712;
                    index.Tolerance = 216720;
                    unit.Add(index);
                }
                patternTable.Add(unit);
            }
            {
                // This row sets no IsL3 and uses FormulaKey 141333 instead of a measurement key.
                // Its start point 135441 is not the Key of any grading-point row this method adds.
                var unit = patternTable.Add();
                unit.SingleShapeKey = new Key16(135345);
                unit.ContainmentKey = new Key16(152673);
                unit.Key = new Key16(147684);
                unit.FormulaKey = new Key16(141333);
                var totalSize = unit.CreateSizeSpecificData();
                totalSize.ShapeSizeId = new Guid("{d3ebdb74-c807-4923-9d95-242f6814a105}");
                unit.AddSizeSpecificDimensioningData(totalSize);
                {
                    var index = unit.Add();
                    index.StartGradingPointKey = new Key16(135441);
                    index.EndGradingPointKey = new Key16(136138);
                    index.Value = 216728;
                    index.Tolerance = 216736;
                    unit.Add(index);
                }
                patternTable.Add(unit);
            }
            {
                // This row is for shape key 74527 and uses FormulaKey 136263. Its single entry
                // runs from 135486, which is not one of this method's grading-point Keys, to
                // 136183, which is.
                var unit = patternTable.Add();
                unit.SingleShapeKey = new Key16(74527);
                unit.ContainmentKey = new Key16(152673);
                unit.Key = new Key16(137427);
                unit.FormulaKey = new Key16(136263);
                var totalSize = unit.CreateSizeSpecificData();
                totalSize.ShapeSizeId = new Guid("{d3ebdb74-c807-4923-9d95-242f6814a105}");
                unit.AddSizeSpecificDimensioningData(totalSize);
                {
                    var index = unit.Add();
                    index.StartGradingPointKey = new Key16(135486);
                    index.EndGradingPointKey = new Key16(136183);
                    index.Value = 216744;
                    index.Tolerance = 216752;
                    unit.Add(index);
                }
                patternTable.Add(unit);
            }
            {
                // Both entries of this row start at 151218 and end at different points, 136138 and
                // 136156. The entries are kept in the order added.
                var unit = patternTable.Add();
                unit.SingleShapeKey = new Key16(135345);
                unit.ContainmentKey = new Key16(152673);
                unit.Key = new Key16(155643);
                unit.MeasurementKey = new Key16(153771);
                var totalSize = unit.CreateSizeSpecificData();
                totalSize.ShapeSizeId = new Guid("{d3ebdb74-c807-4923-9d95-242f6814a105}");
                unit.AddSizeSpecificDimensioningData(totalSize);
                {
                    var index = unit.Add();
                    index.StartGradingPointKey = new Key16(151218);
                    index.EndGradingPointKey = new Key16(136138);
                    index.Value = 216760;
                    index.Tolerance = 216768;
                    unit.Add(index);
                }
                {
                    var index = unit.Add();
                    index.StartGradingPointKey = new Key16(151218);
                    index.EndGradingPointKey = new Key16(136156);
                    index.Value = 216776;
                    index.Tolerance = 216784;
                    unit.Add(index);
                }
                patternTable.Add(unit);
            }
            {
                // This row is the 74527 counterpart of the previous one. Both entries start at
                // 151227 and end at 136183 and 136201.
                var unit = patternTable.Add();
                unit.SingleShapeKey = new Key16(74527);
                unit.ContainmentKey = new Key16(152673);
                unit.Key = new Key16(155634);
                unit.MeasurementKey = new Key16(153677);
                var totalSize = unit.CreateSizeSpecificData();
                totalSize.ShapeSizeId = new Guid("{d3ebdb74-c807-4923-9d95-242f6814a105}");
                unit.AddSizeSpecificDimensioningData(totalSize);
                {
                    var index = unit.Add();
                    index.StartGradingPointKey = new Key16(151227);
                    index.EndGradingPointKey = new Key16(136183);
                    index.Value = 216792;
                    index.Tolerance = 216800;
                    unit.Add(index);
                }
                {
                    var index = unit.Add();
                    index.StartGradingPointKey = new Key16(151227);
                    index.EndGradingPointKey = new Key16(136201);
                    index.Value = 216808;
                    index.Tolerance = 216816;
                    unit.Add(index);
                }
                patternTable.Add(unit);
            }
            {
                // The single entry here spans 155652 to 155661. In the grading-point table these
                // two points are mirrored copies of each other.
                var unit = patternTable.Add();
                unit.IsL3 = false;
                unit.SingleShapeKey = new Key16(135345);
                unit.ContainmentKey = new Key16(152673);
                unit.Key = new Key16(137396);
                unit.FormulaKey = new Key16(137407);
                var totalSize = unit.CreateSizeSpecificData();
                totalSize.ShapeSizeId = new Guid("{d3ebdb74-c807-4923-9d95-242f6814a105}");
                unit.AddSizeSpecificDimensioningData(totalSize);
                {
                    var index = unit.Add();
                    index.StartGradingPointKey = new Key16(155652);
                    index.EndGradingPointKey = new Key16(155661);
                    index.Value = 216828;
                    index.Tolerance = 216836;
                    unit.Add(index);
                }
                patternTable.Add(unit);
            }
            {
                // Both entries start at 136165. One ends at 155661 and the other at 155670, so
                // they reach into two different mirror pairs.
                var unit = patternTable.Add();
                unit.SingleShapeKey = new Key16(135345);
                unit.ContainmentKey = new Key16(152673);
                unit.Key = new Key16(144754);
                unit.MeasurementKey = new Key16(138327);
                var totalSize = unit.CreateSizeSpecificData();
                totalSize.ShapeSizeId = new Guid("{d3ebdb74-c807-4923-9d95-242f6814a105}");
                unit.AddSizeSpecificDimensioningData(totalSize);
                {
                    var index = unit.Add();
                    index.StartGradingPointKey = new Key16(136165);
                    index.EndGradingPointKey = new Key16(155661);
                    index.Value = 216844;
                    index.Tolerance = 216852;
                    unit.Add(index);
                }
                {
                    var index = unit.Add();
                    index.StartGradingPointKey = new Key16(136165);
                    index.EndGradingPointKey = new Key16(155670);
                    index.Value = 216860;
                    index.Tolerance = 216868;
                    unit.Add(index);
                }
                patternTable.Add(unit);
            }
            {
                // This last dimensioning row is for shape key 74527. Its one entry goes from
                // 136201 to 136183, and its MeasurementKey 139616 repeats the one on the second
                // row.
                var unit = patternTable.Add();
                unit.IsL3 = false;
                unit.SingleShapeKey = new Key16(74527);
                unit.ContainmentKey = new Key16(152673);
                unit.Key = new Key16(147844);
                unit.MeasurementKey = new Key16(139616);
                var totalSize = unit.CreateSizeSpecificData();
                totalSize.ShapeSizeId = new Guid("{d3ebdb74-c807-4923-9d95-242f6814a105}");
                unit.AddSizeSpecificDimensioningData(totalSize);
                {
                    var index = unit.Add();
                    index.StartGradingPointKey = new Key16(136201);
                    index.EndGradingPointKey = new Key16(136183);
                    index.Value = 216880;
                    index.Tolerance = 216888;
                    unit.Add(index);
                }
                patternTable.Add(unit);
            }

            // Sixteen grading-point rows are added here, forming eight pairs. Each row gets
            // exactly one Copy dependency with Mirrored orientation, pointing at its partner. For
            // example, 136138 points to 136147 and 136147 points back to 136138. Ten rows belong
            // to shape key 135345 and six to 74527.
            var shapeTable = shape.TableGradingPoint;
            {
                var unit = shapeTable.Add();
                unit.SingleShapeKey = new Key16(135345);
                {
                    // unit.Add(kind) returns a dependency of the given kind. Its orientation and
                    // the partner point are filled in before the dependency is passed back to
                    // unit.Add(index).
                    var index = unit.Add(GradingPointDependendyKind.Copy);
                    index.Orientation = GradingPointDependencyOrientation.Mirrored;
                    index.KindPositionGradingPoint = new Key16(136147);
                    unit.Add(index);
                }
                // Unlike the dimensioning rows, these rows set ContainmentKey and Key only after
                // the dependency is added. ContainmentKey is assigned the plain number 152673
                // here, not new Key16(...), but it is the same value.
                unit.ContainmentKey = 152673;
                // Key 136138 is the GradingPointKey of the first contour line of the 11280 shape,
                // and it is also an endpoint of several dimension entries above.
                unit.Key = new Key16(136138);
                shapeTable.Add(unit);
            }
            {
                // This is the partner of the previous row: 136147 mirrors 136138. The Back-side
                // line that follows the 136138 line in the 11280 shape uses 136147.
                var unit = shapeTable.Add();
                unit.SingleShapeKey = new Key16(135345);
                {
                    var index = unit.Add(GradingPointDependendyKind.Copy);
                    index.Orientation = GradingPointDependencyOrientation.Mirrored;
                    index.KindPositionGradingPoint = new Key16(136138);
                    unit.Add(index);
                }
                unit.ContainmentKey = 152673;
                unit.Key = new Key16(136147);
                shapeTable.Add(unit);
            }
            {
                // 136156 and the next row, 136165, form a pair. They are the grading points of the
                // 11280 shape's Key 136334 and 136364 lines.
                var unit = shapeTable.Add();
                unit.SingleShapeKey = new Key16(135345);
                {
                    var index = unit.Add(GradingPointDependendyKind.Copy);
                    index.Orientation = GradingPointDependencyOrientation.Mirrored;
                    index.KindPositionGradingPoint = new Key16(136165);
                    unit.Add(index);
                }
                unit.ContainmentKey = 152673;
                unit.Key = new Key16(136156);
                shapeTable.Add(unit);
            }
            {
                // This row closes the 136156/136165 pair by pointing back at 136156.
                var unit = shapeTable.Add();
                unit.SingleShapeKey = new Key16(135345);
                {
                    var index = unit.Add(GradingPointDependendyKind.Copy);
                    index.Orientation = GradingPointDependencyOrientation.Mirrored;
                    index.KindPositionGradingPoint = new Key16(136156);
                    unit.Add(index);
                }
                unit.ContainmentKey = 152673;
                unit.Key = new Key16(136165);
                shapeTable.Add(unit);
            }
            {
                // 155652 and 155661 form the pair used by the 11280 lines that carry a split-way
                // Invert value of 36.
                var unit = shapeTable.Add();
                unit.SingleShapeKey = new Key16(135345);
                {
                    var index = unit.Add(GradingPointDependendyKind.Copy);
                    index.Orientation = GradingPointDependencyOrientation.Mirrored;
                    index.KindPositionGradingPoint = new Key16(155661);
                    unit.Add(index);
                }
                unit.ContainmentKey = 152673;
                unit.Key = new Key16(155652);
                shapeTable.Add(unit);
            }
            {
                // This row's dependency points back at 155652, completing that pair.
                var unit = shapeTable.Add();
                unit.SingleShapeKey = new Key16(135345);
                {
                    var index = unit.Add(GradingPointDependendyKind.Copy);
                    index.Orientation = GradingPointDependencyOrientation.Mirrored;
                    index.KindPositionGradingPoint = new Key16(155652);
                    unit.Add(index);
                }
                unit.ContainmentKey = 152673;
                unit.Key = new Key16(155661);
                shapeTable.Add(unit);
            }
            {
                // Here the row with Key 155679 is added before its partner 155670, the reverse of
                // numeric order. The table follows the order of these Add calls. The pair is used
                // by the lines that carry ShapeLocationAlteration 145485.
                var unit = shapeTable.Add();
                unit.SingleShapeKey = new Key16(135345);
                {
                    var index = unit.Add(GradingPointDependendyKind.Copy);
                    index.Orientation = GradingPointDependencyOrientation.Mirrored;
                    index.KindPositionGradingPoint = new Key16(155670);
                    unit.Add(index);
                }
                unit.ContainmentKey = 152673;
                unit.Key = new Key16(155679);
                shapeTable.Add(unit);
            }
            {
                // This row is the partner of 155679 and the last of the ten rows for shape key
                // 135345 that are linked to contour lines.
                var unit = shapeTable.Add();
                unit.SingleShapeKey = new Key16(135345);
                {
                    var index = unit.Add(GradingPointDependendyKind.Copy);
                    index.Orientation = GradingPointDependencyOrientation.Mirrored;
                    index.KindPositionGradingPoint = new Key16(155679);
                    unit.Add(index);
                }
                unit.ContainmentKey = 152673;
                unit.Key = new Key16(155670);
                shapeTable.Add(unit);
            }
            {
                // The first 74527 pair is 136201 and 136210. These are the grading points of the
                // 7070 shape's split-way lines.
                var unit = shapeTable.Add();
                unit.SingleShapeKey = new Key16(74527);
                {
                    var index = unit.Add(GradingPointDependendyKind.Copy);
                    index.Orientation = GradingPointDependencyOrientation.Mirrored;
                    index.KindPositionGradingPoint = new Key16(136210);
                    unit.Add(index);
                }
                unit.ContainmentKey = 152673;
                unit.Key = new Key16(136201);
                shapeTable.Add(unit);
            }
            {
                // The second 74527 pair is 136183 and 136192, used by the 7070 shape's two plain
                // lines.
                var unit = shapeTable.Add();
                unit.SingleShapeKey = new Key16(74527);
                {
                    var index = unit.Add(GradingPointDependendyKind.Copy);
                    index.Orientation = GradingPointDependencyOrientation.Mirrored;
                    index.KindPositionGradingPoint = new Key16(136192);
                    unit.Add(index);
                }
                unit.ContainmentKey = 152673;
                unit.Key = new Key16(136183);
                shapeTable.Add(unit);
            }
            {
                // This row closes the 136201/136210 pair by pointing back at 136201.
                var unit = shapeTable.Add();
                unit.SingleShapeKey = new Key16(74527);
                {
                    var index = unit.Add(GradingPointDependendyKind.Copy);
                    index.Orientation = GradingPointDependencyOrientation.Mirrored;
                    index.KindPositionGradingPoint = new Key16(136201);
                    unit.Add(index);
                }
                unit.ContainmentKey = 152673;
                unit.Key = new Key16(136210);
                shapeTable.Add(unit);
            }
            {
                // This row closes the 136183/136192 pair.
                var unit = shapeTable.Add();
                unit.SingleShapeKey = new Key16(74527);
                {
                    var index = unit.Add(GradingPointDependendyKind.Copy);
                    index.Orientation = GradingPointDependencyOrientation.Mirrored;
                    index.KindPositionGradingPoint = new Key16(136183);
                    unit.Add(index);
                }
                unit.ContainmentKey = 152673;
                unit.Key = new Key16(136192);
                shapeTable.Add(unit);
            }
            {
                // 151218 and 151453 appear only as dimension endpoints. No contour line in this
                // method has either of them as its GradingPointKey.
                var unit = shapeTable.Add();
                unit.SingleShapeKey = new Key16(135345);
                {
                    var index = unit.Add(GradingPointDependendyKind.Copy);
                    index.Orientation = GradingPointDependencyOrientation.Mirrored;
                    index.KindPositionGradingPoint = new Key16(151453);
                    unit.Add(index);
                }
                unit.ContainmentKey = 152673;
                unit.Key = new Key16(151218);
                shapeTable.Add(unit);
            }
            {
                // This is the mirror partner of 151218 and, like it, belongs to shape key 135345.
                var unit = shapeTable.Add();
                unit.SingleShapeKey = new Key16(135345);
                {
                    var index = unit.Add(GradingPointDependendyKind.Copy);
                    index.Orientation = GradingPointDependencyOrientation.Mirrored;
                    index.KindPositionGradingPoint = new Key16(151218);
                    unit.Add(index);
                }
                unit.ContainmentKey = 152673;
                unit.Key = new Key16(151453);
                shapeTable.Add(unit);
            }
            {
                // 151227 and 151462 are the 74527 counterparts of the previous pair. They too are
                // used only by dimension entries.
                var unit = shapeTable.Add();
                unit.SingleShapeKey = new Key16(74527);
                {
                    var index = unit.Add(GradingPointDependendyKind.Copy);
                    index.Orientation = GradingPointDependencyOrientation.Mirrored;
                    index.KindPositionGradingPoint = new Key16(151462);
                    unit.Add(index);
                }
                unit.ContainmentKey = 152673;
                unit.Key = new Key16(151227);
                shapeTable.Add(unit);
            }
            {
                // This is the last grading-point row and closes the 151227/151462 pair.
                var unit = shapeTable.Add();
                unit.SingleShapeKey = new Key16(74527);
                {
                    var index = unit.Add(GradingPointDependendyKind.Copy);
                    index.Orientation = GradingPointDependencyOrientation.Mirrored;
                    index.KindPositionGradingPoint = new Key16(151227);
                    unit.Add(index);
                }
                unit.ContainmentKey = 152673;
                unit.Key = new Key16(151462);
                shapeTable.Add(unit);
            }

            // From here on the method works on the shape sizes and single shapes of shapeData. The
            // grading tables are not touched again.
            var shapeSizes = shapeData.ShapeSizes;
            // FirstOrDefault builds a new Guid for each item and returns null when no size
            // matches. Because IShapeSize is an interface, its default value is null.
            IShapeSize oldSize = shapeSizes.FirstOrDefault(item => item.Id == new Guid("{d3ebdb74-c807-4923-9d95-242f6814a105}"));
            if (oldSize == null)
            {
                // A size is created only when none carries the template Guid. It is added with a
                // different Guid string, then IsBase is set to true and its Id is overwritten with
                // the template Guid, so it matches both the lookup above and the ShapeSizeId
                // values written earlier. A size that already exists keeps its own IsBase value.
                oldSize = shapeData.Add("{10da7b33-978c-416b-9bb4-76c203f6f549}");
                oldSize.IsBase = true;
                oldSize.Id = new Guid("{d3ebdb74-c807-4923-9d95-242f6814a105}");
            }

            // Any decides whether the single shape with base element key 11280 is built or
            // extended. Both branches add the same ten contour lines. Only the building branch
            // sets the name, input type, MetaData key, mirror type and internal keys 7060 to 7069.
            if (!oldSize.SingleShapes.Any(item => item.BaseShapeElement.Key == 11280))
            {
                // shapeData.Add(oldSize) returns the single shape filled below.
                // CreateBaseShapeElement is called before BaseShapeElement is read, and this order
                // is the same in both building branches.
                var index = shapeData.Add(oldSize);
                var element = index.CreateBaseShapeElement();
                // The 7070 shape below receives SetShapeName(3, 0) instead. Both shapes use
                // ByGeometricalRelation as their input type.
                index.SetShapeName(2, 0);
                index.ShapeInputType = ShapeInputType.ByGeometricalRelation;
                // MetaData key 135345 is the SingleShapeKey of six dimensioning rows and ten
                // grading-point rows above. This is what links those rows to this shape.
                index.MetaData.Key = new Key16(135345);
                var unit = index.BaseShapeElement;
                // Ten consecutive internal keys, 7060 to 7069, are added in order. Of these, only
                // 7060 is divisible by 10, which is the test the extending branch uses to choose
                // its mirror source key.
                unit.MirrorType = ShapeMirrorType.MirrorOnVerticalAxis;
                unit.SetShapeElementInternalDataAdd(new Key16(7060));
                unit.SetShapeElementInternalDataAdd(new Key16(7061));
                unit.SetShapeElementInternalDataAdd(new Key16(7062));
                unit.SetShapeElementInternalDataAdd(new Key16(7063));
                unit.SetShapeElementInternalDataAdd(new Key16(7064));
                unit.SetShapeElementInternalDataAdd(new Key16(7065));
                unit.SetShapeElementInternalDataAdd(new Key16(7066));
                unit.SetShapeElementInternalDataAdd(new Key16(7067));
                unit.SetShapeElementInternalDataAdd(new Key16(7068));
                unit.SetShapeElementInternalDataAdd(new Key16(7069));
                // The ten lines come in front and Back pairs. In each pair, the Back line's
                // grading point is the mirror partner of the front line's point in the
                // grading-point table, as with 136138 and 136147.
                var table = index.TableShapeLine;
                {
                    // This is a front contour line on grading point 136138. It has LineOrder 1,
                    // one arc segment and split-way values, with Key 136274 and reference 136285.
                    var shapeLine = table.Add();
                    shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Default;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.LineOrder = 1;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.ArcSegmentCount = 1;
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.GradingPointKey = new Key16(136138);
                    // The four split-way values are each set through a separate AsSplitWay() call.
                    // Lines on points 136138 and 136147 set both Kontrolliert flags to false,
                    // while the lines on 155652 and 155661 set Invert to 36 instead.
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurn = 120;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurnExportKontrolliert = false;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurnReferenzierung = 200;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayResultKontrolliert = false;
                    shapeLine.Key = new Key16(136274);
                    shapeLine.ShapeLocationReference = new Vector(136285);
                    table.Add(shapeLine);
                }
                {
                    // This line has no grading point, curve type, LineOrder or arc count. It sets
                    // EndLocationNamespace 66254 and turns off both NegPlanRotationen flags. It
                    // uses Key 137129 and reference 137140.
                    var shapeLine = table.Add();
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.EndLocationNamespace = 66254;
                    shapeLine.NegPlanRotationenDarstellen = false;
                    shapeLine.NegPlanRotationenDrucken = false;
                    shapeLine.Key = new Key16(137129);
                    shapeLine.ShapeLocationReference = new Vector(137140);
                    table.Add(shapeLine);
                }
                {
                    // This is the Back counterpart of the first line. It sits on 136147, the
                    // mirror of 136138, and repeats that line's split-way values with Key 136304
                    // and reference 136315.
                    var shapeLine = table.Add();
                    shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Default;
                    shapeLine.LineLocationForMainLine = LineLocation.Back;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.LineOrder = 1;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.ArcSegmentCount = 1;
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.GradingPointKey = new Key16(136147);
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurn = 120;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurnExportKontrolliert = false;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurnReferenzierung = 200;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayResultKontrolliert = false;
                    shapeLine.Key = new Key16(136304);
                    shapeLine.ShapeLocationReference = new Vector(136315);
                    table.Add(shapeLine);
                }
                {
                    // This is the Back counterpart of the 137129 line. Apart from
                    // LineLocation.Back, its Key 137159 and its reference 137170, it has the same
                    // values.
                    var shapeLine = table.Add();
                    shapeLine.LineLocationForMainLine = LineLocation.Back;
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.EndLocationNamespace = 66254;
                    shapeLine.NegPlanRotationenDarstellen = false;
                    shapeLine.NegPlanRotationenDrucken = false;
                    shapeLine.Key = new Key16(137159);
                    shapeLine.ShapeLocationReference = new Vector(137170);
                    table.Add(shapeLine);
                }
                {
                    // This front line on 136156 has no split-way values. Its reference 136345 is
                    // also used by the front lines on 155652 and 155679.
                    var shapeLine = table.Add();
                    shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Default;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.LineOrder = 1;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.ArcSegmentCount = 1;
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.GradingPointKey = new Key16(136156);
                    shapeLine.Key = new Key16(136334);
                    shapeLine.ShapeLocationReference = new Vector(136345);
                    table.Add(shapeLine);
                }
                {
                    // This is the Back line on 136165. Its reference 136375 is shared by the Back
                    // lines on 155661 and 155670.
                    var shapeLine = table.Add();
                    shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Default;
                    shapeLine.LineLocationForMainLine = LineLocation.Back;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.LineOrder = 1;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.ArcSegmentCount = 1;
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.GradingPointKey = new Key16(136165);
                    shapeLine.Key = new Key16(136364);
                    shapeLine.ShapeLocationReference = new Vector(136375);
                    table.Add(shapeLine);
                }
                {
                    // Grading point 155652 gets the Invert value of 36 and no Kontrolliert flags.
                    // It keeps reference 136345 but has its own Key 155688.
                    var shapeLine = table.Add();
                    shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Default;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.LineOrder = 1;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.ArcSegmentCount = 1;
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.GradingPointKey = new Key16(155652);
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurn = 120;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurnReferenzierung = 200;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayInvert = 36;
                    shapeLine.Key = new Key16(155688);
                    shapeLine.ShapeLocationReference = new Vector(136345);
                    table.Add(shapeLine);
                }
                {
                    // This is the Back mirror of the 155652 line. It sits on 155661, with Key
                    // 155699 and reference 136375.
                    var shapeLine = table.Add();
                    shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Default;
                    shapeLine.LineLocationForMainLine = LineLocation.Back;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.LineOrder = 1;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.ArcSegmentCount = 1;
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.GradingPointKey = new Key16(155661);
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurn = 120;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurnReferenzierung = 200;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayInvert = 36;
                    shapeLine.Key = new Key16(155699);
                    shapeLine.ShapeLocationReference = new Vector(136375);
                    table.Add(shapeLine);
                }
                {
                    // This line on 155679 sets ShapeLocationAlteration 145485 in place of
                    // split-way values. It has Key 155710 and reference 136345.
                    var shapeLine = table.Add();
                    shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Default;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.LineOrder = 1;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.ArcSegmentCount = 1;
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.ShapeLocationAlteration = new UnionKeyOrId(145485);
                    shapeLine.GradingPointKey = new Key16(155679);
                    shapeLine.Key = new Key16(155710);
                    shapeLine.ShapeLocationReference = new Vector(136345);
                    table.Add(shapeLine);
                }
                {
                    // This is the Back line on 155670 with the same alteration value. It is the
                    // last of the ten lines and uses Key 155721.
                    var shapeLine = table.Add();
                    shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Default;
                    shapeLine.LineLocationForMainLine = LineLocation.Back;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.LineOrder = 1;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.ArcSegmentCount = 1;
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.ShapeLocationAlteration = new UnionKeyOrId(145485);
                    shapeLine.GradingPointKey = new Key16(155670);
                    shapeLine.Key = new Key16(155721);
                    shapeLine.ShapeLocationReference = new Vector(136375);
                    table.Add(shapeLine);
                }
            }
            else
            {
                // FirstOrDefault cannot return null here, because Any has just found a matching
                // shape and nothing in between changes SingleShapes.
                var index = oldSize.SingleShapes.FirstOrDefault(item => item.BaseShapeElement.Key == 11280);
                var shape1 = index.BaseShapeElement;
                // The source key is the first internal data entry whose Key ends in 0. For
                // example, a shape holding keys 7060 to 7069 yields 7060, since 7061 % 10 is 1.
                // When no key ends in 0, FirstOrDefault gives the default value, which is passed
                // on unchanged.
                var key = shape1.GetShapeElementInternalData().FirstOrDefault(item => item.Key % 10 == 0);
                // Five mirror targets, 12050 to 12058 in steps of 2, all map to the same source
                // key. Only the first call passes true as the last argument.
                shape1.ReplaceOrAddMirrorTargetValue(new Key16(12050), key, true);
                shape1.ReplaceOrAddMirrorTargetValue(new Key16(12052), key, false);
                shape1.ReplaceOrAddMirrorTargetValue(new Key16(12054), key, false);
                shape1.ReplaceOrAddMirrorTargetValue(new Key16(12056), key, false);
                shape1.ReplaceOrAddMirrorTargetValue(new Key16(12058), key, false);
                // After the mirror targets, five more internal keys are added: the even numbers
                // 12060 to 12068.
                shape1.SetShapeElementInternalDataAdd(new Key16(12060));
                shape1.SetShapeElementInternalDataAdd(new Key16(12062));
                shape1.SetShapeElementInternalDataAdd(new Key16(12064));
                shape1.SetShapeElementInternalDataAdd(new Key16(12066));
                shape1.SetShapeElementInternalDataAdd(new Key16(12068));
                // The lines below are added to the existing shape's table alongside whatever it
                // already holds. They have the same Keys and values as the ten lines of the
                // building branch.
                var table = index.TableShapeLine;
                {
                    // This is the front line on 136138 again, with Key 136274 and reference
                    // 136285, matching the first line of the building branch.
                    var shapeLine = table.Add();
                    shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Default;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.LineOrder = 1;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.ArcSegmentCount = 1;
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.GradingPointKey = new Key16(136138);
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurn = 120;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurnExportKontrolliert = false;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurnReferenzierung = 200;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayResultKontrolliert = false;
                    shapeLine.Key = new Key16(136274);
                    shapeLine.ShapeLocationReference = new Vector(136285);
                    table.Add(shapeLine);
                }
                {
                    // This is the no-grading-point line with Key 137129, repeated exactly.
                    var shapeLine = table.Add();
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.EndLocationNamespace = 66254;
                    shapeLine.NegPlanRotationenDarstellen = false;
                    shapeLine.NegPlanRotationenDrucken = false;
                    shapeLine.Key = new Key16(137129);
                    shapeLine.ShapeLocationReference = new Vector(137140);
                    table.Add(shapeLine);
                }
                {
                    // This is the Back line on 136147, with Key 136304.
                    var shapeLine = table.Add();
                    shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Default;
                    shapeLine.LineLocationForMainLine = LineLocation.Back;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.LineOrder = 1;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.ArcSegmentCount = 1;
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.GradingPointKey = new Key16(136147);
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurn = 120;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurnExportKontrolliert = false;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurnReferenzierung = 200;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayResultKontrolliert = false;
                    shapeLine.Key = new Key16(136304);
                    shapeLine.ShapeLocationReference = new Vector(136315);
                    table.Add(shapeLine);
                }
                {
                    // This is the Back no-grading-point line with Key 137159.
                    var shapeLine = table.Add();
                    shapeLine.LineLocationForMainLine = LineLocation.Back;
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.EndLocationNamespace = 66254;
                    shapeLine.NegPlanRotationenDarstellen = false;
                    shapeLine.NegPlanRotationenDrucken = false;
                    shapeLine.Key = new Key16(137159);
                    shapeLine.ShapeLocationReference = new Vector(137170);
                    table.Add(shapeLine);
                }
                {
                    // This is the front line on 136156, with reference 136345.
                    var shapeLine = table.Add();
                    shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Default;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.LineOrder = 1;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.ArcSegmentCount = 1;
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.GradingPointKey = new Key16(136156);
                    shapeLine.Key = new Key16(136334);
                    shapeLine.ShapeLocationReference = new Vector(136345);
                    table.Add(shapeLine);
                }
                {
                    // This is the Back line on 136165, with reference 136375.
                    var shapeLine = table.Add();
                    shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Default;
                    shapeLine.LineLocationForMainLine = LineLocation.Back;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.LineOrder = 1;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.ArcSegmentCount = 1;
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.GradingPointKey = new Key16(136165);
                    shapeLine.Key = new Key16(136364);
                    shapeLine.ShapeLocationReference = new Vector(136375);
                    table.Add(shapeLine);
                }
                {
                    // This is the 155652 line, with Invert 36.
                    var shapeLine = table.Add();
                    shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Default;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.LineOrder = 1;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.ArcSegmentCount = 1;
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.GradingPointKey = new Key16(155652);
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurn = 120;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurnReferenzierung = 200;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayInvert = 36;
                    shapeLine.Key = new Key16(155688);
                    shapeLine.ShapeLocationReference = new Vector(136345);
                    table.Add(shapeLine);
                }
                {
                    // This is the 155661 Back line, with Invert 36.
                    var shapeLine = table.Add();
                    shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Default;
                    shapeLine.LineLocationForMainLine = LineLocation.Back;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.LineOrder = 1;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.ArcSegmentCount = 1;
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.GradingPointKey = new Key16(155661);
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurn = 120;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurnReferenzierung = 200;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayInvert = 36;
                    shapeLine.Key = new Key16(155699);
                    shapeLine.ShapeLocationReference = new Vector(136375);
                    table.Add(shapeLine);
                }
                {
                    // This is the 155679 line, with alteration 145485.
                    var shapeLine = table.Add();
                    shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Default;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.LineOrder = 1;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.ArcSegmentCount = 1;
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.ShapeLocationAlteration = new UnionKeyOrId(145485);
                    shapeLine.GradingPointKey = new Key16(155679);
                    shapeLine.Key = new Key16(155710);
                    shapeLine.ShapeLocationReference = new Vector(136345);
                    table.Add(shapeLine);
                }
                {
                    // This is the 155670 Back line and the last line of the extension.
                    var shapeLine = table.Add();
                    shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Default;
                    shapeLine.LineLocationForMainLine = LineLocation.Back;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.LineOrder = 1;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.ArcSegmentCount = 1;
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.ShapeLocationAlteration = new UnionKeyOrId(145485);
                    shapeLine.GradingPointKey = new Key16(155670);
                    shapeLine.Key = new Key16(155721);
                    shapeLine.ShapeLocationReference = new Vector(136375);
                    table.Add(shapeLine);
                }
            }

            // The second single shape is found by base element key 7070 and follows the same
            // build-or-extend choice, with fewer keys and six lines.
            if (!oldSize.SingleShapes.Any(item => item.BaseShapeElement.Key == 7070))
            {
                // Here, too, CreateBaseShapeElement runs before BaseShapeElement is read.
                var index = shapeData.Add(oldSize);
                var element = index.CreateBaseShapeElement();
                index.SetShapeName(3, 0);
                index.ShapeInputType = ShapeInputType.ByGeometricalRelation;
                // MetaData key 74527 matches the SingleShapeKey of four dimensioning rows and six
                // grading-point rows.
                index.MetaData.Key = new Key16(74527);
                var unit = index.BaseShapeElement;
                // Six internal keys are added, 7080 to 7085. Of these, 7080 is the only one
                // divisible by 10.
                unit.MirrorType = ShapeMirrorType.MirrorOnVerticalAxis;
                unit.SetShapeElementInternalDataAdd(new Key16(7080));
                unit.SetShapeElementInternalDataAdd(new Key16(7081));
                unit.SetShapeElementInternalDataAdd(new Key16(7082));
                unit.SetShapeElementInternalDataAdd(new Key16(7083));
                unit.SetShapeElementInternalDataAdd(new Key16(7084));
                unit.SetShapeElementInternalDataAdd(new Key16(7085));
                // The six lines come in three front and Back pairs. Their grading points are
                // 136201/136210 and 136183/136192, and two lines have no grading point.
                var table = index.TableShapeLine;
                {
                    // This line sits on 136201 but reuses Key 136334 and reference 136285. In the
                    // 11280 shape, those values belong to lines on other points.
                    var shapeLine = table.Add();
                    shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Default;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.LineOrder = 1;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.ArcSegmentCount = 1;
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.GradingPointKey = new Key16(136201);
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurn = 120;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurnExportKontrolliert = false;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurnReferenzierung = 200;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayResultKontrolliert = false;
                    shapeLine.Key = new Key16(136334);
                    shapeLine.ShapeLocationReference = new Vector(136285);
                    table.Add(shapeLine);
                }
                {
                    // This no-grading-point line uses Key 152790 and shares reference 137140 with
                    // the 11280 shape's 137129 line.
                    var shapeLine = table.Add();
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.EndLocationNamespace = 66254;
                    shapeLine.NegPlanRotationenDarstellen = false;
                    shapeLine.NegPlanRotationenDrucken = false;
                    shapeLine.Key = new Key16(152790);
                    shapeLine.ShapeLocationReference = new Vector(137140);
                    table.Add(shapeLine);
                }
                {
                    // This Back line sits on 136210, the mirror of 136201, with Key 136364 and
                    // reference 136315.
                    var shapeLine = table.Add();
                    shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Default;
                    shapeLine.LineLocationForMainLine = LineLocation.Back;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.LineOrder = 1;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.ArcSegmentCount = 1;
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.GradingPointKey = new Key16(136210);
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurn = 120;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurnExportKontrolliert = false;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurnReferenzierung = 200;
                    shapeLine.AsSplitWay().PaperAccordingToSplitWayResultKontrolliert = false;
                    shapeLine.Key = new Key16(136364);
                    shapeLine.ShapeLocationReference = new Vector(136315);
                    table.Add(shapeLine);
                }
                {
                    // This is the Back no-grading-point line, with Key 152801 and reference
                    // 137170.
                    var shapeLine = table.Add();
                    shapeLine.LineLocationForMainLine = LineLocation.Back;
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.EndLocationNamespace = 66254;
                    shapeLine.NegPlanRotationenDarstellen = false;
                    shapeLine.NegPlanRotationenDrucken = false;
                    shapeLine.Key = new Key16(152801);
                    shapeLine.ShapeLocationReference = new Vector(137170);
                    table.Add(shapeLine);
                }
                {
                    // This front line on 136183 has no LineOrder and no split-way values. It
                    // reuses Key 136274 with reference 136345.
                    var shapeLine = table.Add();
                    shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Default;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.ArcSegmentCount = 1;
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.GradingPointKey = new Key16(136183);
                    shapeLine.Key = new Key16(136274);
                    shapeLine.ShapeLocationReference = new Vector(136345);
                    table.Add(shapeLine);
                }
                {
                    // This Back line sits on 136192, the mirror of 136183, with Key 136304 and
                    // reference 136375. Like the previous line, it sets no LineOrder.
                    var shapeLine = table.Add();
                    shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Default;
                    shapeLine.LineLocationForMainLine = LineLocation.Back;
                    shapeLine.StartPointId = 3500;
                    shapeLine.EndPointId = 7000;
                    shapeLine.StartLocation = 200;
                    shapeLine.EndLocation = 400;
                    shapeLine.LineNamespace = 5000;
                    shapeLine.Radius_UM = 3500;
                    shapeLine.ArcSegmentCount = 1;
                    shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                    shapeLine.GradingPointKey = new Key16(136192);
                    shapeLine.Key = new Key16(136304);
                    shapeLine.ShapeLocationReference = new Vector(136375);
                    table.Add(shapeLine);
                }
            }
            else
            {
                // As in the 11280 branch, the Any check just above guarantees this finds a shape.
                var index = oldSize.SingleShapes.FirstOrDefault(item => item.BaseShapeElement.Key == 7070);
                var shape1 = index.BaseShapeElement;
                // The source key is chosen by the same divisible-by-10 rule. A shape holding 7080
                // to 7085 yields 7080.
                var key = shape1.GetShapeElementInternalData().FirstOrDefault(item => item.Key % 10 == 0);
                // Three mirror targets, 12070, 12072 and 12074, share the source key. Only the
                // first passes true.
                shape1.ReplaceOrAddMirrorTargetValue(new Key16(12070), key, true);
                shape1.ReplaceOrAddMirrorTargetValue(new Key16(12072), key, false);
                shape1.ReplaceOrAddMirrorTargetValue(new Key16(12074), key, false);
                // Three internal keys are added: 12076, 12078 and 12080.
                shape1.SetShapeElementInternalDataAdd(new Key16(12076));
                shape1.SetShapeElementInternalDataAdd(new Key16(12078));
                shape1.SetShapeElementInternalDataAdd(new Key16(12080));
                // The six lines are written without inner blocks, reusing one variable. Each
                // table.Add() call gives a fresh line to fill, and each line is passed to
                // table.Add(shapeLine) before the variable is reassigned.
                var table = index.TableShapeLine;
                var shapeLine = table.Add();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Default;
                shapeLine.StartPointId = 3500;
                shapeLine.EndPointId = 7000;
                shapeLine.LineOrder = 1;
                shapeLine.StartLocation = 200;
                shapeLine.EndLocation = 400;
                shapeLine.LineNamespace = 5000;
                shapeLine.Radius_UM = 3500;
                shapeLine.ArcSegmentCount = 1;
                shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                shapeLine.GradingPointKey = new Key16(136201);
                shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurn = 120;
                shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurnExportKontrolliert = false;
                shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurnReferenzierung = 200;
                shapeLine.AsSplitWay().PaperAccordingToSplitWayResultKontrolliert = false;
                shapeLine.Key = new Key16(136334);
                shapeLine.ShapeLocationReference = new Vector(136285);
                table.Add(shapeLine);
                // This is the no-grading-point line with Key 152790, as in the building branch.
                shapeLine = table.Add();
                shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                shapeLine.StartPointId = 3500;
                shapeLine.EndPointId = 7000;
                shapeLine.StartLocation = 200;
                shapeLine.EndLocation = 400;
                shapeLine.LineNamespace = 5000;
                shapeLine.Radius_UM = 3500;
                shapeLine.EndLocationNamespace = 66254;
                shapeLine.NegPlanRotationenDarstellen = false;
                shapeLine.NegPlanRotationenDrucken = false;
                shapeLine.Key = new Key16(152790);
                shapeLine.ShapeLocationReference = new Vector(137140);
                table.Add(shapeLine);
                // This is the Back line on 136210, with Key 136364 and reference 136315.
                shapeLine = table.Add();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Default;
                shapeLine.LineLocationForMainLine = LineLocation.Back;
                shapeLine.StartPointId = 3500;
                shapeLine.EndPointId = 7000;
                shapeLine.LineOrder = 1;
                shapeLine.StartLocation = 200;
                shapeLine.EndLocation = 400;
                shapeLine.LineNamespace = 5000;
                shapeLine.Radius_UM = 3500;
                shapeLine.ArcSegmentCount = 1;
                shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                shapeLine.GradingPointKey = new Key16(136210);
                shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurn = 120;
                shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurnExportKontrolliert = false;
                shapeLine.AsSplitWay().PaperAccordingToSplitWayYTurnReferenzierung = 200;
                shapeLine.AsSplitWay().PaperAccordingToSplitWayResultKontrolliert = false;
                shapeLine.Key = new Key16(136364);
                shapeLine.ShapeLocationReference = new Vector(136315);
                table.Add(shapeLine);
                // This is the Back no-grading-point line with Key 152801.
                shapeLine = table.Add();
                shapeLine.LineLocationForMainLine = LineLocation.Back;
                shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                shapeLine.StartPointId = 3500;
                shapeLine.EndPointId = 7000;
                shapeLine.StartLocation = 200;
                shapeLine.EndLocation = 400;
                shapeLine.LineNamespace = 5000;
                shapeLine.Radius_UM = 3500;
                shapeLine.EndLocationNamespace = 66254;
                shapeLine.NegPlanRotationenDarstellen = false;
                shapeLine.NegPlanRotationenDrucken = false;
                shapeLine.Key = new Key16(152801);
                shapeLine.ShapeLocationReference = new Vector(137170);
                table.Add(shapeLine);
                // This is the plain front line on 136183 with Key 136274. As when the shape is
                // built, it has no LineOrder.
                shapeLine = table.Add();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Default;
                shapeLine.StartPointId = 3500;
                shapeLine.EndPointId = 7000;
                shapeLine.StartLocation = 200;
                shapeLine.EndLocation = 400;
                shapeLine.LineNamespace = 5000;
                shapeLine.Radius_UM = 3500;
                shapeLine.ArcSegmentCount = 1;
                shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                shapeLine.GradingPointKey = new Key16(136183);
                shapeLine.Key = new Key16(136274);
                shapeLine.ShapeLocationReference = new Vector(136345);
                table.Add(shapeLine);
                // This is the plain Back line on 136192 with Key 136304, the last line this method
                // adds.
                shapeLine = table.Add();
                shapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Default;
                shapeLine.LineLocationForMainLine = LineLocation.Back;
                shapeLine.StartPointId = 3500;
                shapeLine.EndPointId = 7000;
                shapeLine.StartLocation = 200;
                shapeLine.EndLocation = 400;
                shapeLine.LineNamespace = 5000;
                shapeLine.Radius_UM = 3500;
                shapeLine.ArcSegmentCount = 1;
                shapeLine.ShapeMainLineType = ShapeMainLineType.Contour;
                shapeLine.GradingPointKey = new Key16(136192);
                shapeLine.Key = new Key16(136304);
                shapeLine.ShapeLocationReference = new Vector(136375);
                table.Add(shapeLine);
            }
        }
    }
}
