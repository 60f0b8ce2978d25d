/*
 * Fills a shape data object with a fixed template: it sets a size rule GUID, appends six
 * dimensioning entries and eight grading points, then makes sure a shape size with that rule GUID
 * exists and gives it a point shape and a rectangle shape. The dimensioning entries' FormulaId and
 * TargetFormulaId values are grading-point identifiers, and the shape lines' formula symbols reuse
 * those identifiers, so the three groups have to be edited together. For each shape, a missing one
 * is built with its connectors and four lines. An existing one has connectors 0xC and 0x10
 * removed, keys 1 and 2 added, and four lines appended.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System.Linq;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// GuidAttribute fixes the GUID that Type.GUID reports for this class, so it stays the same
    /// across builds; anything that locates this setter by that GUID depends on the value not
    /// changing.
    /// </summary>
    [Guid("BE86676B-8A4B-4B24-84E1-E17644B038AC")]
    public sealed class TelrozoTemplateSetter7 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Nothing here checks for dimensioning or grading entries left by an earlier call before
        /// adding new ones. Only the shape part branches on what already exists, so a second call
        /// on the same shapeData takes the else branches and appends another four lines to each
        /// shape.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            // The same rule string is used again for the shape-size lookup further down, in the
            // new shape size's SetSizeRuleGuid call, and as ShapeSizeId in every dimensioning
            // entry, so all of these must be changed together.
            shapeData.SetSizeRuleGuid(System.Guid.Parse("135272"));

            // Each of the six blocks below runs the same sequence: add an item, set its fields,
            // attach size-specific data, then read, edit and store the concrete data, then hand
            // the item back with ReplaceTableItemDimensioning.
            ITableRefDimensioning dimRefs = shapeData.GetTableRefDimensioning();

            ITableItemRefDimensioning dim = dimRefs.AddTableItemDimensioning();
            // DontAllowModifications is true on the first two entries and false on the fourth, and
            // it is not set on the third, fifth and sixth, which keep whatever
            // AddTableItemDimensioning gave them.
            dim.DontAllowModifications = true;
            // FormulaReference "135345" matches the point shape's formula id and the first four
            // grading points' formula symbol; entries with "74527" match the rectangle shape and
            // the last four grading points.
            dim.FormulaReference = "135345";
            dim.RuleGuid = System.Guid.Parse("136047");
            dim.Identifier = "136394";
            // Entries one, two and four set SegId, and the first and fourth share the value
            // "136403". Entries three, five and six set RefSegId instead.
            dim.SegId = "136403";
            // The size-specific data is created from dim, tied to the shape size id, and installed
            // with ReplaceBasicDimensioningData. In every block the concrete data is read only
            // after this step, and new entries should keep that order.
            Lanvemex.Components.Data.PatternData.Tables.ISizeSpecificDimensioningData dimSiz = dim.CreateSizeSpecificDimensioningData();
            dimSiz.ShapeSizeId = new System.Guid("135272");
            dim.ReplaceBasicDimensioningData(dimSiz);
            // The concrete data is fetched, edited and stored back through the setter on the next
            // lines. The setter call is what leaves the edited values on dim, whatever the getter
            // hands out.
            Lanvemex.Components.Data.PatternData.Tables.IConcreteDimensioningData dimCon = dim.ConcreteDimensioningData;
            // FormulaId and TargetFormulaId name grading points added below: "136138" and "136147"
            // are identifiers of the first and third grading points, and those two points also
            // reference each other.
            dimCon.FormulaId = "136138";
            dimCon.TargetFormulaId = "136147";
            // Each point kind used in this method has a single set bit; for example 0x400U is bit
            // 10 and 0x1000000U is bit 24.
            dimCon.OriginPointKind = 0x400U;
            dimCon.TargetPointKind = 0x1000000U;
            dim.ConcreteDimensioningData = dimCon;
            // Every block ends with this call before dim is reassigned to the next new item, so a
            // block's edits must all come before it.
            dimRefs.ReplaceTableItemDimensioning(dim);

            dim = dimRefs.AddTableItemDimensioning();
            dim.DontAllowModifications = true;
            dim.FormulaReference = "135345";
            dim.RuleGuid = System.Guid.Parse("136047");
            dim.Identifier = "136120";
            dim.SegId = "136129";
            dimSiz = dim.CreateSizeSpecificDimensioningData();
            dimSiz.ShapeSizeId = new System.Guid("135272");
            // Only this second entry sets SurroundingOffset and SurroundingNumber explicitly to
            // zero; the others keep what CreateSizeSpecificDimensioningData produced.
            dimSiz.SurroundingOffset = 0U;
            dimSiz.SurroundingNumber = 0;
            dim.ReplaceBasicDimensioningData(dimSiz);
            dimCon = dim.ConcreteDimensioningData;
            // Links grading points "136156" and "136165", the vertical pair among the "135345"
            // group.
            dimCon.FormulaId = "136156";
            dimCon.TargetFormulaId = "136165";
            dimCon.OriginPointKind = 0x80000U;
            dimCon.TargetPointKind = 0x10000U;
            dim.ConcreteDimensioningData = dimCon;
            dimRefs.ReplaceTableItemDimensioning(dim);

            // The third entry sets RefSegId instead of SegId and leaves DontAllowModifications
            // untouched.
            dim = dimRefs.AddTableItemDimensioning();
            dim.FormulaReference = "135345";
            dim.RuleGuid = System.Guid.Parse("136047");
            dim.Identifier = "136252";
            dim.RefSegId = "136263";
            dimSiz = dim.CreateSizeSpecificDimensioningData();
            dimSiz.ShapeSizeId = new System.Guid("135272");
            dim.ReplaceBasicDimensioningData(dimSiz);
            dimCon = dim.ConcreteDimensioningData;
            // FormulaId "135441" is not one of the grading-point identifiers added in this method,
            // while its target "136156" is. The fifth entry uses the same origin with target
            // "136138".
            dimCon.FormulaId = "135441";
            dimCon.TargetFormulaId = "136156";
            dimCon.OriginPointKind = 0x1000000U;
            dimCon.TargetPointKind = 0x8000000U;
            dim.ConcreteDimensioningData = dimCon;
            dimRefs.ReplaceTableItemDimensioning(dim);

            // The fourth entry is the only one with DontAllowModifications set to false, and the
            // first to use FormulaReference "74527".
            dim = dimRefs.AddTableItemDimensioning();
            dim.DontAllowModifications = false;
            dim.FormulaReference = "74527";
            dim.RuleGuid = System.Guid.Parse("136047");
            dim.Identifier = "136412";
            dim.SegId = "136403";
            dimSiz = dim.CreateSizeSpecificDimensioningData();
            dimSiz.ShapeSizeId = new System.Guid("135272");
            dim.ReplaceBasicDimensioningData(dimSiz);
            // Here the concrete data goes through two read-edit-store passes. The second pass
            // reads back what the first stored and assigns all four fields again, first with the
            // "136183"/"136192" pair and then with "136201"/"136210".
            Lanvemex.Components.Data.PatternData.Tables.IConcreteDimensioningData dimConAux = dim.ConcreteDimensioningData;
            dimConAux.FormulaId = "136183";
            dimConAux.TargetFormulaId = "136192";
            dimConAux.OriginPointKind = 0x2000000U;
            dimConAux.TargetPointKind = 0x20000000U;
            dim.ConcreteDimensioningData = dimConAux;
            // This second read must follow the store on the line above so that it starts from what
            // the first pass left on dim.
            dimConAux = dim.ConcreteDimensioningData;
            dimConAux.FormulaId = "136201";
            dimConAux.TargetFormulaId = "136210";
            dimConAux.OriginPointKind = 0x8000000U;
            dimConAux.TargetPointKind = 0x10000000U;
            dim.ConcreteDimensioningData = dimConAux;
            dimRefs.ReplaceTableItemDimensioning(dim);

            // The fifth and sixth entries share RefSegId "136230", and neither sets
            // DontAllowModifications.
            dim = dimRefs.AddTableItemDimensioning();
            dim.FormulaReference = "135345";
            dim.RuleGuid = System.Guid.Parse("136047");
            dim.Identifier = "136219";
            dim.RefSegId = "136230";
            dimSiz = dim.CreateSizeSpecificDimensioningData();
            dimSiz.ShapeSizeId = new System.Guid("135272");
            dim.ReplaceBasicDimensioningData(dimSiz);
            dimCon = dim.ConcreteDimensioningData;
            dimCon.FormulaId = "135441";
            dimCon.TargetFormulaId = "136138";
            dimCon.OriginPointKind = 0x40U;
            dimCon.TargetPointKind = 0x100000U;
            dim.ConcreteDimensioningData = dimCon;
            dimRefs.ReplaceTableItemDimensioning(dim);

            // The sixth entry starts from "135486", another identifier not defined among the
            // grading points here, and targets "136183" from the rectangle group.
            dim = dimRefs.AddTableItemDimensioning();
            dim.FormulaReference = "74527";
            dim.RuleGuid = System.Guid.Parse("136047");
            dim.Identifier = "136241";
            dim.RefSegId = "136230";
            dimSiz = dim.CreateSizeSpecificDimensioningData();
            dimSiz.ShapeSizeId = new System.Guid("135272");
            dim.ReplaceBasicDimensioningData(dimSiz);
            dimCon = dim.ConcreteDimensioningData;
            dimCon.FormulaId = "135486";
            dimCon.TargetFormulaId = "136183";
            dimCon.OriginPointKind = 0x20U;
            dimCon.TargetPointKind = 0x400000U;
            dim.ConcreteDimensioningData = dimCon;
            dimRefs.ReplaceTableItemDimensioning(dim);

            // Eight grading points come next, each with one Parallel dependency on a partner that
            // references it back: 136138↔136147 horizontal and 136156↔136165 vertical under symbol
            // "135345", then 136183↔136192 horizontal and 136201↔136210 vertical under "74527".
            ITableRefGradingPoint dimGPRefs = shapeData.GetTableRefGradingPoint();

            // The parameterless call yields the item to fill in. The overload that takes gp, at
            // the end of the block, passes the finished item back to dimGPRefs.
            ITableItemRefGradingPoint gp = dimGPRefs.AddTableItemGradingPoint();
            gp.FormulaSymbol = "135345";
            // The dependency is built from gp and then attached with AddDependency; without that
            // call it is not on gp.
            IGradingPointDependencyRef gpd = gp.CreateDependency(GradingPointDependendyKind.Parallel);
            gpd.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
            gpd.ReferencedKeywordKey = "136147";
            gp.AddDependency(gpd);
            gp.RuleGuid = System.Guid.Parse("136047");
            gp.Identifier = "136138";
            // Each grading point block ends here, after its dependency, rule GUID and identifier
            // are all set.
            dimGPRefs.AddTableItemGradingPoint(gp);

            // Vertical partner of "136165"; the two name each other in ReferencedKeywordKey.
            gp = dimGPRefs.AddTableItemGradingPoint();
            gp.FormulaSymbol = "135345";
            gpd = gp.CreateDependency(GradingPointDependendyKind.Parallel);
            gpd.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
            gpd.ReferencedKeywordKey = "136165";
            gp.AddDependency(gpd);
            gp.RuleGuid = System.Guid.Parse("136047");
            gp.Identifier = "136156";
            dimGPRefs.AddTableItemGradingPoint(gp);

            // Closes the horizontal pair with "136138" started in the first block.
            gp = dimGPRefs.AddTableItemGradingPoint();
            gp.FormulaSymbol = "135345";
            gpd = gp.CreateDependency(GradingPointDependendyKind.Parallel);
            gpd.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
            gpd.ReferencedKeywordKey = "136138";
            gp.AddDependency(gpd);
            gp.RuleGuid = System.Guid.Parse("136047");
            gp.Identifier = "136147";
            dimGPRefs.AddTableItemGradingPoint(gp);

            // Closes the vertical pair with "136156".
            gp = dimGPRefs.AddTableItemGradingPoint();
            gp.FormulaSymbol = "135345";
            gpd = gp.CreateDependency(GradingPointDependendyKind.Parallel);
            gpd.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
            gpd.ReferencedKeywordKey = "136156";
            gp.AddDependency(gpd);
            gp.RuleGuid = System.Guid.Parse("136047");
            gp.Identifier = "136165";
            dimGPRefs.AddTableItemGradingPoint(gp);

            // The rectangle group starts here under formula symbol "74527", matching the rectangle
            // shape's formula id.
            gp = dimGPRefs.AddTableItemGradingPoint();
            gp.FormulaSymbol = "74527";
            gpd = gp.CreateDependency(GradingPointDependendyKind.Parallel);
            gpd.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
            gpd.ReferencedKeywordKey = "136192";
            gp.AddDependency(gpd);
            gp.RuleGuid = System.Guid.Parse("136047");
            gp.Identifier = "136183";
            dimGPRefs.AddTableItemGradingPoint(gp);

            // Vertical partner of "136210".
            gp = dimGPRefs.AddTableItemGradingPoint();
            gp.FormulaSymbol = "74527";
            gpd = gp.CreateDependency(GradingPointDependendyKind.Parallel);
            gpd.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
            gpd.ReferencedKeywordKey = "136210";
            gp.AddDependency(gpd);
            gp.RuleGuid = System.Guid.Parse("136047");
            gp.Identifier = "136201";
            dimGPRefs.AddTableItemGradingPoint(gp);

            // Closes the horizontal pair with "136183".
            gp = dimGPRefs.AddTableItemGradingPoint();
            gp.FormulaSymbol = "74527";
            gpd = gp.CreateDependency(GradingPointDependendyKind.Parallel);
            gpd.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
            gpd.ReferencedKeywordKey = "136183";
            gp.AddDependency(gpd);
            gp.RuleGuid = System.Guid.Parse("136047");
            gp.Identifier = "136192";
            dimGPRefs.AddTableItemGradingPoint(gp);

            // Closes the vertical pair with "136201"; the rectangle shape's last two lines use
            // these two identifiers.
            gp = dimGPRefs.AddTableItemGradingPoint();
            gp.FormulaSymbol = "74527";
            gpd = gp.CreateDependency(GradingPointDependendyKind.Parallel);
            gpd.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
            gpd.ReferencedKeywordKey = "136201";
            gp.AddDependency(gpd);
            gp.RuleGuid = System.Guid.Parse("136047");
            gp.Identifier = "136210";
            dimGPRefs.AddTableItemGradingPoint(gp);

            //pointshape
            IShapeSize pointType = shapeData.GetShapeSizes().FirstOrDefault(shapeSize => shapeSize.GetSizeRuleGuid() == System.Guid.Parse("135272"));
            // FirstOrDefault yields null when no existing shape size carries the rule GUID. The
            // size created then gets that same GUID, so the lookup succeeds on a later call.
            if (pointType == null)
            {
                // The new size is locked right after creation.
                pointType = shapeData.NewShapeSize("74325");
                pointType.IsLocked = true;
                pointType.SetSizeRuleGuid(System.Guid.Parse("135272"));
            }

            // Both the point shape and the rectangle shape are looked up and created under this
            // one shape size, pointType.
            if (!pointType.GetShapes().Any(singleShape => singleShape.GetShapeType().Key == Constants.SK_POINT))
            {
                // A new point shape is built under pointType. Its four lines get type numbers 1 to
                // 4, the same numbers as the connector keys added to its base element.
                ISingleShape pointShape = shapeData.CreateSingleShape(pointType);

                IShapeElement pointShapeElement = pointShape.GetShapeElement();
                // The text key uses the same PST constants as the rectangle shape.
                pointShape.SetTextKey(Constants.PST_KEY, Constants.PST_VALUE);
                pointShape.SetShapeInputType(PatternData.Shape.ShapeInputType.Point);
                // Formula id "135345" ties this shape to the first dimensioning entries and to the
                // grading points under that symbol.
                pointShape.SetFormulaId("135345");

                // The base element is set to not mirrored and given connectors 1 to 4.
                Lanvemex.Components.Data.PatternData.Shape.IShapeElement circleShapeElement = pointShape.BaseShapeElement;
                circleShapeElement.SetMirrorType(PatternData.Shape.ShapeMirrorType.NotMirrored);
                circleShapeElement.AddConnector(new Key16((ushort)0x1U));
                circleShapeElement.AddConnector(new Key16((ushort)0x2U));
                circleShapeElement.AddConnector(new Key16((ushort)0x3U));
                circleShapeElement.AddConnector(new Key16((ushort)0x4U));

                // Four lines follow, alternating Circle and Arc. All share connection borders 1000
                // to 3000, V angles 3000 to 5000, zero H angles and 50 points; they differ in type
                // number, formula symbol, point text and offset.
                Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine circlePointLines = pointShape.TableShapeLine;

                Lanvemex.Components.Data.PatternData.Tables.ITableItemRefShapeLine line = circlePointLines.AddTableItemShapeLine();
                line.SetShapeCurveType(PatternData.Shape.ShapeCurveType.Circle);
                line.SetConnectionLowerBorder(1000U);
                line.SetConnectionUpperBorder(3000U);
                line.SetTypeNumber((ushort)0x1U);
                line.SetVAngleStart(3000U);
                line.SetVAngleEnd(5000U);
                line.SetHAngle(0U);
                line.SetHAngleFlip(0U);
                line.PointCount = (ushort)0x32U;
                line.SetMainLineType(PatternData.Shape.ShapeMainLineType.Solid);
                line.SetFormulaSymbol("136138");
                line.SetPointText("136274");
                line.SetOffsetXY(new System.Windows.Point(20.0, -5.0));
                circlePointLines.AddTableItemShapeLine(line);

                line = circlePointLines.AddTableItemShapeLine();
                // Arc lines also set LineLocation.Center; the Circle lines leave the location as
                // created.
                line.SetShapeCurveType(PatternData.Shape.ShapeCurveType.Arc);
                line.SetLineLocation(PatternData.Shape.LineLocation.Center);
                line.SetConnectionLowerBorder(1000U);
                line.SetConnectionUpperBorder(3000U);
                line.SetTypeNumber((ushort)0x2U);
                line.SetVAngleStart(3000U);
                line.SetVAngleEnd(5000U);
                line.SetHAngle(0U);
                line.SetHAngleFlip(0U);
                line.PointCount = (ushort)0x32U;
                line.SetMainLineType(PatternData.Shape.ShapeMainLineType.Solid);
                line.SetFormulaSymbol("136147");
                line.SetPointText("136304");
                line.SetOffsetXY(new System.Windows.Point(-10.0, 20.0));
                circlePointLines.AddTableItemShapeLine(line);

                line = circlePointLines.AddTableItemShapeLine();
                line.SetShapeCurveType(PatternData.Shape.ShapeCurveType.Circle);
                line.SetConnectionLowerBorder(1000U);
                line.SetConnectionUpperBorder(3000U);
                line.SetTypeNumber((ushort)0x3U);
                line.SetVAngleStart(3000U);
                line.SetVAngleEnd(5000U);
                line.SetHAngle(0U);
                line.SetHAngleFlip(0U);
                line.PointCount = (ushort)0x32U;
                line.SetFormulaSymbol("136156");
                line.SetPointText("136334");
                line.SetOffsetXY(new System.Windows.Point(10.0, 40.0));
                circlePointLines.AddTableItemShapeLine(line);

                line = circlePointLines.AddTableItemShapeLine();
                line.SetShapeCurveType(PatternData.Shape.ShapeCurveType.Arc);
                line.SetLineLocation(PatternData.Shape.LineLocation.Center);
                line.SetConnectionLowerBorder(1000U);
                line.SetConnectionUpperBorder(3000U);
                line.SetTypeNumber((ushort)0x4U);
                line.SetVAngleStart(3000U);
                line.SetVAngleEnd(5000U);
                line.SetHAngle(0U);
                line.SetHAngleFlip(0U);
                line.PointCount = (ushort)0x32U;
                line.SetFormulaSymbol("136165");
                line.SetPointText("136364");
                line.SetOffsetXY(new System.Windows.Point(-35.0, 5.0));
                circlePointLines.AddTableItemShapeLine(line);

            }
            else
            {
                // Any above found a match for this same predicate, so this returns the first
                // existing point shape.
                ISingleShape pointShape = pointType.GetShapes().FirstOrDefault(singleShape1 => singleShape1.GetShapeType().Key == Constants.SK_POINT);
                IShapeElement pointShapeElement = pointShape.BaseShapeElement;
                // Picks the first internal key whose low byte is 0x0F. For example, 0x030F % 0x100
                // = 0x0F matches, while 0x0310 gives 0x10 and does not; 0x10 is the low byte the
                // rectangle branch looks for.
                Key16 circleShape = pointShapeElement.GetShapeElementInternalData().FirstOrDefault(subshapeKey => subshapeKey.Key % 0x100U == 0xFU);
                // Connectors 0xC (12) and 0x10 (16) are removed from that sub-shape, with false as
                // the third argument in both calls.
                pointShapeElement.RemoveConnector(new Key16((ushort)0xCU), circleShape, false);
                pointShapeElement.RemoveConnector(new Key16((ushort)0x10U), circleShape, false);

                // Only connectors 1 and 2 are added here, while the creation branch adds 1 to 4.
                pointShapeElement.AddConnector(new Key16((ushort)0x1U));
                pointShapeElement.AddConnector(new Key16((ushort)0x2U));

                // Lines are appended to the existing table without clearing it first, so each run
                // through this branch adds four more.
                Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine circlePointLines = pointShape.TableShapeLine;

                Lanvemex.Components.Data.PatternData.Tables.ITableItemRefShapeLine line = circlePointLines.AddTableItemShapeLine();
                line.SetShapeCurveType(PatternData.Shape.ShapeCurveType.Circle);
                // 0x3E8U is 1000 and 0xBB8U is 3000, so these lines carry the same values as the
                // creation branch, written in a different notation.
                line.SetConnectionLowerBorder(0x3E8U);
                line.SetConnectionUpperBorder(3000U);
                line.SetTypeNumber(1);
                line.SetVAngleStart(0xBB8U);
                line.SetVAngleEnd(5000U);
                line.SetHAngle(0U);
                line.SetHAngleFlip(0U);
                line.PointCount = 50;
                line.SetMainLineType(PatternData.Shape.ShapeMainLineType.Solid);
                line.SetFormulaSymbol("136138");
                line.SetPointText("136274");
                line.SetOffsetXY(new System.Windows.Point(20.0, -5.0));
                circlePointLines.AddTableItemShapeLine(line);

                line = circlePointLines.AddTableItemShapeLine();
                line.SetShapeCurveType(PatternData.Shape.ShapeCurveType.Arc);
                line.SetLineLocation(PatternData.Shape.LineLocation.Center);
                line.SetConnectionLowerBorder(0x3E8U);
                line.SetConnectionUpperBorder(3000U);
                line.SetTypeNumber(2);
                line.SetVAngleStart(0xBB8U);
                line.SetVAngleEnd(5000U);
                line.SetHAngle(0U);
                line.SetHAngleFlip(0U);
                line.PointCount = 50;
                line.SetMainLineType(PatternData.Shape.ShapeMainLineType.Solid);
                line.SetFormulaSymbol("136147");
                line.SetPointText("136304");
                line.SetOffsetXY(new System.Windows.Point(-10.0, 20.0));
                circlePointLines.AddTableItemShapeLine(line);

                line = circlePointLines.AddTableItemShapeLine();
                line.SetShapeCurveType(PatternData.Shape.ShapeCurveType.Circle);
                line.SetConnectionLowerBorder(0x3E8U);
                line.SetConnectionUpperBorder(3000U);
                line.SetTypeNumber(3);
                line.SetVAngleStart(0xBB8U);
                line.SetVAngleEnd(5000U);
                line.SetHAngle(0U);
                line.SetHAngleFlip(0U);
                line.PointCount = 50;
                line.SetFormulaSymbol("136156");
                line.SetPointText("136334");
                line.SetOffsetXY(new System.Windows.Point(10.0, 40.0));
                circlePointLines.AddTableItemShapeLine(line);

                line = circlePointLines.AddTableItemShapeLine();
                line.SetShapeCurveType(PatternData.Shape.ShapeCurveType.Arc);
                line.SetLineLocation(PatternData.Shape.LineLocation.Center);
                line.SetConnectionLowerBorder(0x3E8U);
                line.SetConnectionUpperBorder(3000U);
                line.SetTypeNumber(4);
                line.SetVAngleStart(0xBB8U);
                line.SetVAngleEnd(5000U);
                line.SetHAngle(0U);
                line.SetHAngleFlip(0U);
                line.PointCount = 50;
                line.SetFormulaSymbol("136165");
                line.SetPointText("136364");
                line.SetOffsetXY(new System.Windows.Point(-35.0, 5.0));
                circlePointLines.AddTableItemShapeLine(line);
            }

            //rectshape
            if (!pointType.GetShapes().Any(singleShape => singleShape.GetShapeType().Key == Constants.SK_RECTANGLE))
            {
                // The rectangle shape is created under pointType, so it shares a shape size with
                // the point shape.
                ISingleShape rectShape = shapeData.CreateSingleShape(pointType);

                IShapeElement rectShapeElement = rectShape.GetShapeElement();
                rectShape.SetTextKey(Constants.PST_KEY, Constants.PST_VALUE);
                // Input type Rectangle and formula id "74527" tie this shape to the last four
                // grading points and the "74527" dimensioning entries.
                rectShape.SetShapeInputType(PatternData.Shape.ShapeInputType.Rectangle);
                rectShape.SetFormulaId("74527");

                // The connectors are 1, 2, 5 and 6, unlike the point shape's 1 to 4.
                Lanvemex.Components.Data.PatternData.Shape.IShapeElement rectSquareShapeElement = rectShape.BaseShapeElement;
                rectSquareShapeElement.SetMirrorType(PatternData.Shape.ShapeMirrorType.NotMirrored);
                rectSquareShapeElement.AddConnector(new Key16((ushort)0x1U));
                rectSquareShapeElement.AddConnector(new Key16((ushort)0x2U));
                rectSquareShapeElement.AddConnector(new Key16((ushort)0x5U));
                rectSquareShapeElement.AddConnector(new Key16((ushort)0x6U));

                Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine rectPointLines = rectShape.TableShapeLine;

                // The first two lines, a Circle and an Arc, use the rectangle group's horizontal
                // pair "136183" and "136192" but reuse the point shape's point texts and offsets.
                Lanvemex.Components.Data.PatternData.Tables.ITableItemRefShapeLine circleLine = rectPointLines.AddTableItemShapeLine();
                circleLine.SetShapeCurveType(PatternData.Shape.ShapeCurveType.Circle);
                circleLine.SetConnectionLowerBorder(0x3E8U);
                circleLine.SetConnectionUpperBorder(3000U);
                circleLine.SetTypeNumber(1);
                circleLine.SetVAngleStart(0xBB8U);
                circleLine.SetVAngleEnd(5000U);
                circleLine.SetHAngle(0U);
                circleLine.SetHAngleFlip(0U);
                circleLine.PointCount = 50;
                circleLine.SetMainLineType(PatternData.Shape.ShapeMainLineType.Solid);
                circleLine.SetFormulaSymbol("136183");
                circleLine.SetPointText("136274");
                circleLine.SetOffsetXY(new System.Windows.Point(20.0, -5.0));
                rectPointLines.AddTableItemShapeLine(circleLine);

                circleLine = rectPointLines.AddTableItemShapeLine();
                circleLine.SetShapeCurveType(PatternData.Shape.ShapeCurveType.Arc);
                circleLine.SetLineLocation(PatternData.Shape.LineLocation.Center);
                circleLine.SetConnectionLowerBorder(0x3E8U);
                circleLine.SetConnectionUpperBorder(3000U);
                circleLine.SetTypeNumber(2);
                circleLine.SetVAngleStart(0xBB8U);
                // 0x1770U is 6000, so this Arc's V angle runs from 3000 to 6000, while the Circle
                // line above stops at 5000.
                circleLine.SetVAngleEnd(0x1770U);
                circleLine.SetHAngle(0U);
                circleLine.SetHAngleFlip(0U);
                circleLine.PointCount = 50;
                circleLine.SetMainLineType(PatternData.Shape.ShapeMainLineType.Solid);
                circleLine.SetFormulaSymbol("136192");
                circleLine.SetPointText("136304");
                circleLine.SetOffsetXY(new System.Windows.Point(-10.0, 20.0));
                rectPointLines.AddTableItemShapeLine(circleLine);

                // A Line curve for grading point "136201", with offset (1, 4). Neither of the last
                // two lines calls SetTypeNumber or SetMainLineType.
                Lanvemex.Components.Data.PatternData.Tables.ITableItemRefShapeLine rectLine = rectPointLines.AddTableItemShapeLine();
                rectLine.SetShapeCurveType(PatternData.Shape.ShapeCurveType.Line);
                rectLine.SetConnectionLowerBorder(0x3E8U);
                rectLine.SetConnectionUpperBorder(3000U);
                rectLine.SetVAngleStart(0xBB8U);
                rectLine.SetVAngleEnd(0x1770U);
                rectLine.SetHAngle(0U);
                rectLine.SetHAngleFlip(0U);
                rectLine.PointCount = 50;
                rectLine.SetFormulaSymbol("136201");
                rectLine.SetPointText("136334");
                rectLine.SetOffsetXY(new System.Windows.Point(1.0, 4.0));
                rectPointLines.AddTableItemShapeLine(rectLine);

                // The final Arc, for "136210", keeps the same Center location and 3000 to 6000 V
                // angle as the second line.
                rectLine = rectPointLines.AddTableItemShapeLine();
                rectLine.SetShapeCurveType(PatternData.Shape.ShapeCurveType.Arc);
                rectLine.SetLineLocation(PatternData.Shape.LineLocation.Center);
                rectLine.SetConnectionLowerBorder(0x3E8U);
                rectLine.SetConnectionUpperBorder(3000U);
                rectLine.SetVAngleStart(0xBB8U);
                rectLine.SetVAngleEnd(0x1770U);
                rectLine.SetHAngle(0U);
                rectLine.SetHAngleFlip(0U);
                rectLine.PointCount = 50;
                rectLine.SetFormulaSymbol("136210");
                rectLine.SetPointText("136364");
                rectLine.SetOffsetXY(new System.Windows.Point(-10.0, 20.0));
                rectPointLines.AddTableItemShapeLine(rectLine);
            }
            else
            {
                // As in the point branch, Any above guarantees this returns an existing rectangle
                // shape.
                ISingleShape rectShape = pointType.GetShapes().FirstOrDefault(singleShape1 => singleShape1.GetShapeType().Key == Constants.SK_RECTANGLE);
                IShapeElement rectShapeElement = rectShape.BaseShapeElement;
                // Looks for a low byte of 0x10 rather than 0x0F. For example, 0x0210 % 0x100 =
                // 0x10 matches.
                Key16 rectSquareShape = rectShapeElement.GetShapeElementInternalData().FirstOrDefault(subshapeKey => subshapeKey.Key % 0x100U == 0x10U);
                // The same two connectors, 0xC and 0x10, are removed as in the point branch, but
                // from the sub-shape found above.
                rectShapeElement.RemoveConnector(new Key16((ushort)0xCU), rectSquareShape, false);
                rectShapeElement.RemoveConnector(new Key16((ushort)0x10U), rectSquareShape, false);

                // Connectors 1 and 2 are added, but not 5 and 6 as in the creation branch.
                rectShapeElement.AddConnector(new Key16((ushort)0x1U));
                rectShapeElement.AddConnector(new Key16((ushort)0x2U));

                // Lines are appended to what the existing rectangle already holds.
                Lanvemex.Components.Data.PatternData.Tables.ITableRefShapeLine rectPointLines = rectShape.TableShapeLine;

                // The four lines below repeat the creation branch value for value, including the
                // 5000 end on the Circle and 6000 on the others.
                Lanvemex.Components.Data.PatternData.Tables.ITableItemRefShapeLine circleLine = rectPointLines.AddTableItemShapeLine();
                circleLine.SetShapeCurveType(PatternData.Shape.ShapeCurveType.Circle);
                circleLine.SetConnectionLowerBorder(0x3E8U);
                circleLine.SetConnectionUpperBorder(3000U);
                circleLine.SetTypeNumber(1);
                circleLine.SetVAngleStart(0xBB8U);
                circleLine.SetVAngleEnd(5000U);
                circleLine.SetHAngle(0U);
                circleLine.SetHAngleFlip(0U);
                circleLine.PointCount = 50;
                circleLine.SetMainLineType(PatternData.Shape.ShapeMainLineType.Solid);
                circleLine.SetFormulaSymbol("136183");
                circleLine.SetPointText("136274");
                circleLine.SetOffsetXY(new System.Windows.Point(20.0, -5.0));
                rectPointLines.AddTableItemShapeLine(circleLine);

                circleLine = rectPointLines.AddTableItemShapeLine();
                circleLine.SetShapeCurveType(PatternData.Shape.ShapeCurveType.Arc);
                circleLine.SetLineLocation(PatternData.Shape.LineLocation.Center);
                circleLine.SetConnectionLowerBorder(0x3E8U);
                circleLine.SetConnectionUpperBorder(3000U);
                circleLine.SetTypeNumber(2);
                circleLine.SetVAngleStart(0xBB8U);
                circleLine.SetVAngleEnd(0x1770U);
                circleLine.SetHAngle(0U);
                circleLine.SetHAngleFlip(0U);
                circleLine.PointCount = 50;
                circleLine.SetMainLineType(PatternData.Shape.ShapeMainLineType.Solid);
                circleLine.SetFormulaSymbol("136192");
                circleLine.SetPointText("136304");
                circleLine.SetOffsetXY(new System.Windows.Point(-10.0, 20.0));
                rectPointLines.AddTableItemShapeLine(circleLine);

                // The Line entry again has no type number and no main line type.
                Lanvemex.Components.Data.PatternData.Tables.ITableItemRefShapeLine rectLine = rectPointLines.AddTableItemShapeLine();
                rectLine.SetShapeCurveType(PatternData.Shape.ShapeCurveType.Line);
                rectLine.SetConnectionLowerBorder(0x3E8U);
                rectLine.SetConnectionUpperBorder(3000U);
                rectLine.SetVAngleStart(0xBB8U);
                rectLine.SetVAngleEnd(0x1770U);
                rectLine.SetHAngle(0U);
                rectLine.SetHAngleFlip(0U);
                rectLine.PointCount = 50;
                rectLine.SetFormulaSymbol("136201");
                rectLine.SetPointText("136334");
                rectLine.SetOffsetXY(new System.Windows.Point(1.0, 4.0));
                rectPointLines.AddTableItemShapeLine(rectLine);

                // The closing Arc for "136210"; after it the method ends without further checks on
                // either shape.
                rectLine = rectPointLines.AddTableItemShapeLine();
                rectLine.SetShapeCurveType(PatternData.Shape.ShapeCurveType.Arc);
                rectLine.SetLineLocation(PatternData.Shape.LineLocation.Center);
                rectLine.SetConnectionLowerBorder(0x3E8U);
                rectLine.SetConnectionUpperBorder(3000U);
                rectLine.SetVAngleStart(0xBB8U);
                rectLine.SetVAngleEnd(0x1770U);
                rectLine.SetHAngle(0U);
                rectLine.SetHAngleFlip(0U);
                rectLine.PointCount = 50;
                rectLine.SetFormulaSymbol("136210");
                rectLine.SetPointText("136364");
                rectLine.SetOffsetXY(new System.Windows.Point(-10.0, 20.0));
                rectPointLines.AddTableItemShapeLine(rectLine);
            }

        }
    }
}
