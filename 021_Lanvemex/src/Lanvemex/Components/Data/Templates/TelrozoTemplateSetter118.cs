/*
 * Fills a shape data object with a fixed template for one shape size. It marks that size as
 * selected, then appends two dimensioning rows, four grading-point rows and edge line data. The
 * two dimensioning rows, keyed Abdeckung and Kederbreite, are tied to the later sections by shared
 * values. Each grading point and each edge line refers to a row's maximum-value key and to a
 * numeric point key, and each new edge names its row through TableItemRefId. The shape size is
 * found by its GUID or created when absent. Edges are then either built with straight lines or,
 * when the size already has an edge, its first edge is reworked and given arc lines.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// Fixes the type's GUID as reported through Type.GUID and COM interop, so it does not change
    /// from build to build.
    /// </summary>
    [Guid("4a3602b1-a11b-40e6-825c-d05469414977")]
    public sealed class TelrozoTemplateSetter118 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Default ctor
        /// </summary>
        public TelrozoTemplateSetter118()
        {
        }

        /// <summary>
        /// Writes the template into shapeData in place, in three stages whose keys must stay
        /// consistent with one another: Grading.TableDimensioning, then Grading.TableGradingPoint,
        /// then the SG118 shape size and its edges. shapeData must be non-null, because its Grading
        /// member is read on the first line.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            #region Basic dimensioning
            // The size id is parsed from TelrozoTemplates.SG118 here and again at every other site
            // that needs it, so each site stays in step with that one value.
            shapeData.Grading.SelectedShapeSizeId = new Guid(TelrozoTemplates.SG118);

            // The table reference is read once, and both dimensioning rows below are created from
            // it and added to it.
            var tableRef = shapeData.Grading.TableDimensioning;

            // First dimensioning row, rule DN06, with Comment Abdeckung; the same value is the
            // DimensionKey of the first two grading points and the TableItemRefId of the first new
            // edge.
            var tableItemRef = tableRef.NewTableItemRefDimensioning();
            tableItemRef.Comment = FakeValues.Abdeckung;
            tableItemRef.TechnicalCharacteristics = FakeValues.CS4;
            tableItemRef.ComponentRuleId = FakeValues.DN06;

            // Both dimensioning rows use this master rule value, and the first new edge sets the
            // same number as its SizeId.
            tableItemRef.MasterRule = 1445087078;
            // For SG118 the tolerance range of this row is 0 to 10; the second row uses 0 to 5.
            var sizeSpecificDimensioning = tableItemRef.NewSizeSpecificDimensioningData();
            sizeSpecificDimensioning.ShapeSizeId = new Guid(TelrozoTemplates.SG118);
            sizeSpecificDimensioning.LowerTolerance = 0.0f;
            sizeSpecificDimensioning.UpperTolerance = 10;
            // Each child object is added to the row before the row itself is added to the table.
            tableItemRef.AddSizeSpecificDimensioningData(sizeSpecificDimensioning);
            IConcreteDimensioningData concreteDimensioningData = tableItemRef.NewConcreteDimensioningData();
            // MaximumValue Message321Text is the point key that the Abdeckung grading points use
            // and that the first edge's opening line starts from.
            concreteDimensioningData.MinimumValue = FakeValues.Message320Text;
            concreteDimensioningData.MaximumValue = FakeValues.Message321Text;
            concreteDimensioningData.MasterValue = 0.0f;
            // Concrete value 50 with master value 0; the Kederbreite row uses 15 instead.
            concreteDimensioningData.Value = 50.0f;
            tableItemRef.AddConcreteDimensioningData(concreteDimensioningData);
            tableRef.Add(tableItemRef);

            // The second row reuses the same variables: Kederbreite with DN07. Its maximum value
            // Message323Text is the key used by the last two grading points and by the second
            // edge.
            tableItemRef = tableRef.NewTableItemRefDimensioning();
            tableItemRef.Comment = FakeValues.Kederbreite;
            tableItemRef.TechnicalCharacteristics = FakeValues.CS4;
            tableItemRef.ComponentRuleId = FakeValues.DN07;
            tableItemRef.MasterRule = 1445087078;
            sizeSpecificDimensioning = tableItemRef.NewSizeSpecificDimensioningData();
            sizeSpecificDimensioning.ShapeSizeId = new Guid(TelrozoTemplates.SG118);
            sizeSpecificDimensioning.LowerTolerance = 0.0f;
            sizeSpecificDimensioning.UpperTolerance = 5;
            tableItemRef.AddSizeSpecificDimensioningData(sizeSpecificDimensioning);
            concreteDimensioningData = tableItemRef.NewConcreteDimensioningData();
            concreteDimensioningData.MinimumValue = FakeValues.Message319Text;
            concreteDimensioningData.MaximumValue = FakeValues.Message323Text;
            concreteDimensioningData.MasterValue = 0.0f;
            concreteDimensioningData.Value = 15.0f;
            tableItemRef.AddConcreteDimensioningData(concreteDimensioningData);
            tableRef.Add(tableItemRef);
            #endregion
            #region Breite
            // Four grading points follow, two for each dimensioning row. Each pair links the row's
            // maximum-value key with a numeric local key in both directions: one entry depends on
            // the numeric key and names the text key as its point, and the next entry swaps the
            // two.
            var tableGradingPointRef = shapeData.Grading.TableGradingPoint;
            var tableItemGradPoint = tableGradingPointRef.NewTableItemRefGradingPoint();
            tableItemGradPoint.DimensionKey = FakeValues.Abdeckung;
            var gradingPointDependencyRef =
                tableItemGradPoint.NewGradingPointDependencyRef(GradingPointDependendyKind.Gxx);
            gradingPointDependencyRef.Orientation =
                GradingPointDependencyOrientation.Elements;
            // Here the dependency is 1450994338 and the point is Message321Text; the next entry
            // has dependency Message321Text and point 1450994338.
            gradingPointDependencyRef.DependencyPointTableLocalKey = 1450994338;
            tableItemGradPoint.AddDependency(gradingPointDependencyRef);
            tableItemGradPoint.TechnicalCharacteristics = FakeValues.CS4;
            tableItemGradPoint.DependencyPointId = FakeValues.Message321Text;
            tableGradingPointRef.Add(tableItemGradPoint);

            tableItemGradPoint = tableGradingPointRef.NewTableItemRefGradingPoint();
            tableItemGradPoint.DimensionKey = FakeValues.Abdeckung;
            gradingPointDependencyRef =
                tableItemGradPoint.NewGradingPointDependencyRef(GradingPointDependendyKind.Gxx);
            gradingPointDependencyRef.Orientation =
                GradingPointDependencyOrientation.Elements;
            gradingPointDependencyRef.DependencyPointTableLocalKey = FakeValues.Message321Text;
            tableItemGradPoint.AddDependency(gradingPointDependencyRef);
            tableItemGradPoint.TechnicalCharacteristics = FakeValues.CS4;
            tableItemGradPoint.DependencyPointId = 1450994338;
            tableGradingPointRef.Add(tableItemGradPoint);

            // The same pattern for Kederbreite, with the pair Message323Text and 1450994342.
            tableItemGradPoint = tableGradingPointRef.NewTableItemRefGradingPoint();
            tableItemGradPoint.DimensionKey = FakeValues.Kederbreite;
            gradingPointDependencyRef =
                tableItemGradPoint.NewGradingPointDependencyRef(GradingPointDependendyKind.Gxx);
            gradingPointDependencyRef.Orientation =
                GradingPointDependencyOrientation.Elements;
            gradingPointDependencyRef.DependencyPointTableLocalKey = 1450994342;
            tableItemGradPoint.AddDependency(gradingPointDependencyRef);
            tableItemGradPoint.TechnicalCharacteristics = FakeValues.CS4;
            tableItemGradPoint.DependencyPointId = FakeValues.Message323Text;
            tableGradingPointRef.Add(tableItemGradPoint);

            tableItemGradPoint = tableGradingPointRef.NewTableItemRefGradingPoint();
            tableItemGradPoint.DimensionKey = FakeValues.Kederbreite;
            gradingPointDependencyRef =
                tableItemGradPoint.NewGradingPointDependencyRef(GradingPointDependendyKind.Gxx);
            gradingPointDependencyRef.Orientation =
                GradingPointDependencyOrientation.Elements;
            gradingPointDependencyRef.DependencyPointTableLocalKey = FakeValues.Message323Text;
            tableItemGradPoint.AddDependency(gradingPointDependencyRef);
            tableItemGradPoint.TechnicalCharacteristics = FakeValues.CS4;
            tableItemGradPoint.DependencyPointId = 1450994342;
            tableGradingPointRef.Add(tableItemGradPoint);
            #endregion
            #region Epsilons
            // Finds the size by GUID, parsing a new Guid for each element compared. If none
            // matches, a new size is made from DistanceData, with StaticEpsilon turned off and the
            // SG118 id set, so the code below works on a size in either case.
            var shapeSize = shapeData.ShapeSizes.FirstOrDefault(size => size.Id == new Guid(TelrozoTemplates.SG118));

            if (shapeSize == null)
            {
                shapeSize = shapeData.NewSize(FakeValues.DistanceData);
                shapeSize.StaticEpsilon = false;
                shapeSize.Id = new Guid(TelrozoTemplates.SG118);
            }

            // Tests for any edge on the size, not for a particular edge. The result picks between
            // building a new edge with straight lines and reworking the existing first edge with
            // arcs.
            if (!shapeSize.SingleShapes.Any(shape => shape.IsOfKind(ShapeKind.Edge)))
            {
                ISingleShape edge = shapeData.NewSingleShape(shapeSize, ShapeKind.Edge);
                ISingleShape edgeShape = edge;
                // Grading point, rule and size ids are set by property name through SetS. Together
                // with TableItemRefId Abdeckung below, they tie this edge to the first
                // dimensioning row.
                edge.SetS("GradingPointId", 1446011717);
                edge.SetS("RuleId", 1445087298);
                edge.SetS("SizeId", 1445087078);
                edge.ShapeInputType = ShapeInputType.Relative;
                edge.SetS("TableItemRefId", FakeValues.Abdeckung);
                ISingleShape edge1 = edge;
                edge1.SetS("InvolutePartner", ShapeMirrorType.SymmetricalHorizontal);
                edge1.SetS("MirrorTripleId", new Key16(35));
                edge1.SetS("MirrorTripleId", new Key16(1));
                ITableRefShapeLine lineRefShape = edge.TableShapeLine;
                // The first line starts at Message321Text and the second at 1450994338, the same
                // pair the Abdeckung grading points connect. Both lines are straight, with every
                // radius, angle and offset at zero and empty GUIDs for ShapeRef and ArcSymmetry.
                ITableItemRefShapeLine lineElement = lineRefShape.NewTableItemRefShapeLine();
                lineElement.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineElement.Radius = 0;
                lineElement.RightAngleDegrees = 0.0f;
                lineElement.RoundBoardLineEdge = 0;
                lineElement.Angle = 0.0f;
                lineElement.OffsetBL = 0.0f;
                lineElement.ShapeRef = new Guid("00000000-0000-0000-0000-000000000000");
                lineElement.ArcSymmetry = new Guid("00000000-0000-0000-0000-000000000000");
                lineElement.ArcDimension = 0;
                lineElement.TransitionalRadius = 0;
                lineElement.StartPointRefKey = FakeValues.Message321Text;
                lineElement.Reference = FakeValues.CF1;
                lineRefShape.Add(lineElement);
                lineElement = lineRefShape.NewTableItemRefShapeLine();
                lineElement.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                // Only the second line of each pair sets LineLocationForMainLine (to Up). The
                // first line keeps whatever value a new line element has.
                lineElement.LineLocationForMainLine = LineLocation.Up;
                lineElement.Radius = 0;
                lineElement.RightAngleDegrees = 0.0f;
                lineElement.RoundBoardLineEdge = 0;
                lineElement.Angle = 0.0f;
                lineElement.OffsetBL = 0.0f;
                lineElement.ShapeRef = new Guid("00000000-0000-0000-0000-000000000000");
                lineElement.ArcSymmetry = new Guid("00000000-0000-0000-0000-000000000000");
                lineElement.ArcDimension = 0;
                lineElement.TransitionalRadius = 0;
                lineElement.StartPointRefKey = 1450994338;
                lineElement.Reference = FakeValues.CF1;
                lineRefShape.Add(lineElement);
            }
            else
            {
                // The Any test above returned true, so an edge is found here; it is the first edge
                // in SingleShapes order.
                var edge = shapeSize.SingleShapes.FirstOrDefault(shape => shape.IsOfKind(ShapeKind.Edge));
                ISingleShape edgeShape = edge;
                // Takes the first influencing distance whose Key is not 0. When there is none,
                // FirstOrDefault yields the default Key16 value, and that value is passed on
                // unchanged.
                Key16 key = edgeShape.InfluencingDistances().Where(distance => distance.Key != 0)
                    .FirstOrDefault();
                // Sets up the involute construct with Key16(1), the key found above and false,
                // then sets MirrorTripleId to 35.
                edgeShape.InitInvolutConstruct(new Key16(1), key, false);
                edgeShape.SetS("MirrorTripleId", new Key16(35));
                ITableRefShapeLine lineRefShape = edge.TableShapeLine;
                // Instead of straight lines this branch adds arcs, with radii -3 and 3 and
                // transitional radius 2. They use the same start keys, Message321Text and
                // 1450994338, as the new-edge branch.
                ITableItemRefShapeLine lineElement = lineRefShape.NewTableItemRefShapeLine();
                lineElement.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
                lineElement.Radius = -3;
                lineElement.RightAngleDegrees = 0.0f;
                lineElement.RoundBoardLineEdge = 0;
                lineElement.Angle = 0.0f;
                lineElement.OffsetBL = 0.0f;
                lineElement.ShapeRef = new Guid("00000000-0000-0000-0000-000000000000");
                lineElement.ArcSymmetry = new Guid("00000000-0000-0000-0000-000000000000");
                lineElement.ArcDimension = 0;
                lineElement.TransitionalRadius = 2;
                lineElement.StartPointRefKey = FakeValues.Message321Text;
                lineElement.Reference = FakeValues.CF1;
                lineRefShape.Add(lineElement);
                lineElement = lineRefShape.NewTableItemRefShapeLine();
                lineElement.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
                lineElement.LineLocationForMainLine = LineLocation.Up;
                lineElement.Radius = 3;
                lineElement.RightAngleDegrees = 0.0f;
                lineElement.RoundBoardLineEdge = 0;
                lineElement.Angle = 0.0f;
                lineElement.OffsetBL = 0.0f;
                lineElement.ShapeRef = new Guid("00000000-0000-0000-0000-000000000000");
                lineElement.ArcSymmetry = new Guid("00000000-0000-0000-0000-000000000000");
                lineElement.ArcDimension = 0;
                lineElement.TransitionalRadius = 2;
                lineElement.StartPointRefKey = 1450994338;
                lineElement.Reference = FakeValues.CF1;
                lineRefShape.Add(lineElement);
            }

            // The same any-edge test runs again against SingleShapes as it stands now. Which
            // branch runs depends on whether the block above left an edge on the size.
            if (!shapeSize.SingleShapes.Any(shape => shape.IsOfKind(ShapeKind.Edge)))
            {
                ISingleShape edge = shapeData.NewSingleShape(shapeSize, ShapeKind.Edge);
                ISingleShape edgeShape = edge;
                // These ids differ from the first edge's. Its SizeId is not the master rule value
                // used in the dimensioning rows, and TableItemRefId Kederbreite ties it to the
                // second row.
                edge.SetS("GradingPointId", 1446011721);
                edge.SetS("RuleId", 1445087356);
                edge.SetS("SizeId", 1445087134);
                edge.ShapeInputType = ShapeInputType.Relative;
                edge.SetS("TableItemRefId", FakeValues.Kederbreite);
                ISingleShape edge1 = edge;
                edge1.SetS("InvolutePartner", ShapeMirrorType.SymmetricalHorizontal);
                edge1.SetS("MirrorTripleId", new Key16(35));
                edge1.SetS("MirrorTripleId", new Key16(1));
                ITableRefShapeLine lineRefShape = edge.TableShapeLine;
                // Straight lines starting at Message323Text and 1450994342, the pair joined by the
                // Kederbreite grading points.
                ITableItemRefShapeLine lineElement = lineRefShape.NewTableItemRefShapeLine();
                lineElement.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineElement.Radius = 0;
                lineElement.RightAngleDegrees = 0.0f;
                lineElement.RoundBoardLineEdge = 0;
                lineElement.Angle = 0.0f;
                lineElement.OffsetBL = 0.0f;
                lineElement.ShapeRef = new Guid("00000000-0000-0000-0000-000000000000");
                lineElement.ArcSymmetry = new Guid("00000000-0000-0000-0000-000000000000");
                lineElement.ArcDimension = 0;
                lineElement.TransitionalRadius = 0;
                lineElement.StartPointRefKey = FakeValues.Message323Text;
                lineElement.Reference = FakeValues.CF1;
                lineRefShape.Add(lineElement);
                lineElement = lineRefShape.NewTableItemRefShapeLine();
                lineElement.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineElement.LineLocationForMainLine = LineLocation.Up;
                lineElement.Radius = 0;
                lineElement.RightAngleDegrees = 0.0f;
                lineElement.RoundBoardLineEdge = 0;
                lineElement.Angle = 0.0f;
                lineElement.OffsetBL = 0.0f;
                lineElement.ShapeRef = new Guid("00000000-0000-0000-0000-000000000000");
                lineElement.ArcSymmetry = new Guid("00000000-0000-0000-0000-000000000000");
                lineElement.ArcDimension = 0;
                lineElement.TransitionalRadius = 0;
                lineElement.StartPointRefKey = 1450994342;
                lineElement.Reference = FakeValues.CF1;
                lineRefShape.Add(lineElement);
            }
            else
            {
                // The same rework as the earlier else branch, again on the first edge found. Here
                // the arcs start at the Kederbreite keys, Message323Text and 1450994342.
                var edge = shapeSize.SingleShapes.FirstOrDefault(shape => shape.IsOfKind(ShapeKind.Edge));
                ISingleShape edgeShape = edge;
                Key16 key = edgeShape.InfluencingDistances().Where(distance => distance.Key != 0)
                    .FirstOrDefault();
                edgeShape.InitInvolutConstruct(new Key16(1), key, false);
                edgeShape.SetS("MirrorTripleId", new Key16(35));
                ITableRefShapeLine lineRefShape = edge.TableShapeLine;
                ITableItemRefShapeLine lineElement = lineRefShape.NewTableItemRefShapeLine();
                lineElement.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
                lineElement.Radius = -3;
                lineElement.RightAngleDegrees = 0.0f;
                lineElement.RoundBoardLineEdge = 0;
                lineElement.Angle = 0.0f;
                lineElement.OffsetBL = 0.0f;
                lineElement.ShapeRef = new Guid("00000000-0000-0000-0000-000000000000");
                lineElement.ArcSymmetry = new Guid("00000000-0000-0000-0000-000000000000");
                lineElement.ArcDimension = 0;
                lineElement.TransitionalRadius = 2;
                lineElement.StartPointRefKey = FakeValues.Message323Text;
                lineElement.Reference = FakeValues.CF1;
                lineRefShape.Add(lineElement);
                lineElement = lineRefShape.NewTableItemRefShapeLine();
                lineElement.ShapeCurveTypeForMainLine = ShapeCurveType.Arc;
                lineElement.LineLocationForMainLine = LineLocation.Up;
                // Radius 3 against -3 on the arc above, with transitional radius 2 on both, the
                // same values as the first arc pair.
                lineElement.Radius = 3;
                lineElement.RightAngleDegrees = 0.0f;
                lineElement.RoundBoardLineEdge = 0;
                lineElement.Angle = 0.0f;
                lineElement.OffsetBL = 0.0f;
                lineElement.ShapeRef = new Guid("00000000-0000-0000-0000-000000000000");
                lineElement.ArcSymmetry = new Guid("00000000-0000-0000-0000-000000000000");
                lineElement.ArcDimension = 0;
                lineElement.TransitionalRadius = 2;
                lineElement.StartPointRefKey = 1450994342;
                lineElement.Reference = FakeValues.CF1;
                lineRefShape.Add(lineElement);
            }
            #endregion
        }
    }
}
