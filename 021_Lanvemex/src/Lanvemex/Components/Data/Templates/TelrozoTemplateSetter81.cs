/*
 * Fills a shape data object with one fixed template: six dimensioning rows, twenty grading rows, a
 * shape size with a fixed Guid, and a start and an end marker shape. All of the work is in
 * SetTemplateData, which runs in a set order: dimensioning rows first, then grading rows, then the
 * size lookup, then the two marker sections, which both need that size. The dimensioning items and
 * the size are tied together only by the same Guid literal. The dimensioning GradingPointId values
 * 26, 27 and 30 appear again as Key values among the grading rows. Each marker section either
 * builds a new marker shape or, when a shape with a given key already exists in the size, edits
 * the shape keyed 4098 instead.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates {
    /// <summary>
    /// The interop Guid attribute gives this type a fixed identity that does not depend on the
    /// class name, so renaming the class leaves that identity unchanged.
    /// </summary>
    [System.Runtime.InteropServices.Guid("354e1283-d72b-4725-a406-380192c1ab52")]
    public sealed class TelrozoTemplateSetter81 : ITelrozoTemplateSetter {
        /// <summary>
        /// Public parameterless constructor; there is no state to set up, so an instance is ready
        /// to use as soon as it is created.
        /// </summary>
        public TelrozoTemplateSetter81() { }

        /// <summary>
        /// Appends the template to shapeData. Nothing here checks for rows left by an earlier call,
        /// so a second call on the same data appends the dimensioning and grading rows again, while
        /// the shape size and the marker shapes are looked up first. shapeData is dereferenced on
        /// the first statement, so it must not be null.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData) {
            // Assure a single IWaistRise dimensioning.
            Debug.Assert(shapeData.GetComponents<IWaistRise>().WaistRise.Count() == 1);

            // All six dimensioning rows go into this one reference table. Each row follows the
            // same steps: NewTableItemRef creates the row, its text, format and grading fields are
            // set, one size-specific item is created from the row and attached, two points are
            // created from that item and attached, and only then is the row added to the table.
            var sizeSpecificTableRefDimensioningData = shapeData.GetComponents<IDimensioning>().ReferenceTable;
            // First row, WaistRiseMin. It is marked as used, and its identifier and tooltip
            // strings are wrapped in I18NString as they stand; Description is left empty in every
            // dimensioning row here.
            var sizeSpecificTableItemRefDimensioning = sizeSpecificTableRefDimensioningData.NewTableItemRef();
            sizeSpecificTableItemRefDimensioning.IsUsed = true;
            sizeSpecificTableItemRefDimensioning.Identifier = new I18NString(@"WaistRiseMin");
            sizeSpecificTableItemRefDimensioning.Description = I18NString.Empty;
            sizeSpecificTableItemRefDimensioning.Tooltip = new I18NString(@"WaistRiseMinTooltip");
            // The two waist-rise rows use the format string "flng=>1", the two width rows "clng"
            // and the two waist-rise width rows "flng"; each is passed through unchanged.
            sizeSpecificTableItemRefDimensioning.CalcDisplayFormat = new I18NString(@"flng=>1");
            sizeSpecificTableItemRefDimensioning.CalcTooltip = new I18NString(@"WaistRiseMinTooltip");
            // GradingPointId 26 matches the Key 26 given to three of the grading rows added
            // further down; both waist-rise rows use 26.
            sizeSpecificTableItemRefDimensioning.GradingPointId = new Key16(26);
            // The size-specific item is created from its own row and carries the same Guid literal
            // as the shape size found or created near the end of the method. If the two literals
            // ever differ, these items name a size that this method does not make.
            var sizeSpecificDimensioningData = sizeSpecificTableItemRefDimensioning.NewTableItem();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid(@"fd89f306-eaff-9746-e199-dd4a594dd4ae");
            // Unlike the five later items, this one sets neither CurveIndex nor TrackIndex on
            // itself. It is attached to the row before its two points are created.
            sizeSpecificTableItemRefDimensioning.Add(sizeSpecificDimensioningData);
            // Every one of the twelve points in this section sets the same four fields:
            // CurveIndex, Parameter (only 0 or 1 anywhere here), Station32(3) and Location 1000.
            // Only CurveIndex and Parameter vary between points.
            var concreteDimensioningData = sizeSpecificDimensioningData.NewItem();
            concreteDimensioningData.CurveIndex = 439;
            concreteDimensioningData.Parameter = 1.0000000000000000d;
            concreteDimensioningData.Station = new Station32(3);
            concreteDimensioningData.Location = 1000;
            sizeSpecificDimensioningData.Add(concreteDimensioningData);
            // Second WaistRiseMin point, on curve 421 with Parameter 0, against curve 439 with
            // Parameter 1 in the first.
            concreteDimensioningData = sizeSpecificDimensioningData.NewItem();
            concreteDimensioningData.CurveIndex = 421;
            concreteDimensioningData.Parameter = 0.0000000000000000d;
            concreteDimensioningData.Station = new Station32(3);
            concreteDimensioningData.Location = 1000;
            sizeSpecificDimensioningData.Add(concreteDimensioningData);
            // The finished row joins the table only now, after its item and both points are in
            // place; the same order holds for all six rows.
            sizeSpecificTableRefDimensioningData.Add(sizeSpecificTableItemRefDimensioning);
            // Second row, WaistRiseMax. It reuses both variables and shares grading point 26 and
            // the "flng=>1" format with WaistRiseMin.
            sizeSpecificTableItemRefDimensioning = sizeSpecificTableRefDimensioningData.NewTableItemRef();
            sizeSpecificTableItemRefDimensioning.IsUsed = true;
            sizeSpecificTableItemRefDimensioning.Identifier = new I18NString(@"WaistRiseMax");
            sizeSpecificTableItemRefDimensioning.Description = I18NString.Empty;
            sizeSpecificTableItemRefDimensioning.Tooltip = new I18NString(@"WaistRiseMaxTooltip");
            sizeSpecificTableItemRefDimensioning.CalcDisplayFormat = new I18NString(@"flng=>1");
            sizeSpecificTableItemRefDimensioning.CalcTooltip = new I18NString(@"WaistRiseMaxTooltip");
            sizeSpecificTableItemRefDimensioning.GradingPointId = new Key16(26);
            // From this item on, CurveIndex and TrackIndex are set on the item itself, here curve
            // 473 on track 1, in addition to the curves of its two points, 475 with Parameter 1
            // and 456 with Parameter 0.
            sizeSpecificDimensioningData = sizeSpecificTableItemRefDimensioning.NewTableItem();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid(@"fd89f306-eaff-9746-e199-dd4a594dd4ae");
            sizeSpecificDimensioningData.CurveIndex = 473;
            sizeSpecificDimensioningData.TrackIndex = 1;
            sizeSpecificTableItemRefDimensioning.Add(sizeSpecificDimensioningData);
            concreteDimensioningData = sizeSpecificDimensioningData.NewItem();
            concreteDimensioningData.CurveIndex = 475;
            concreteDimensioningData.Parameter = 1.0000000000000000d;
            concreteDimensioningData.Station = new Station32(3);
            concreteDimensioningData.Location = 1000;
            sizeSpecificDimensioningData.Add(concreteDimensioningData);
            concreteDimensioningData = sizeSpecificDimensioningData.NewItem();
            concreteDimensioningData.CurveIndex = 456;
            concreteDimensioningData.Parameter = 0.0000000000000000d;
            concreteDimensioningData.Station = new Station32(3);
            concreteDimensioningData.Location = 1000;
            sizeSpecificDimensioningData.Add(concreteDimensioningData);
            sizeSpecificTableRefDimensioningData.Add(sizeSpecificTableItemRefDimensioning);

            // Third row, WidthMin, uses grading point 27 and format "clng". Its item sits on curve
            // 16467 with TrackIndex 0; every other item that sets a track uses 1.
            sizeSpecificTableItemRefDimensioning = sizeSpecificTableRefDimensioningData.NewTableItemRef();
            sizeSpecificTableItemRefDimensioning.IsUsed = true;
            sizeSpecificTableItemRefDimensioning.Identifier = new I18NString(@"WidthMin");
            sizeSpecificTableItemRefDimensioning.Description = I18NString.Empty;
            sizeSpecificTableItemRefDimensioning.Tooltip = new I18NString(@"WidthMinTooltip");
            sizeSpecificTableItemRefDimensioning.CalcDisplayFormat = new I18NString(@"clng");
            sizeSpecificTableItemRefDimensioning.CalcTooltip = new I18NString(@"WidthMinTooltip");
            sizeSpecificTableItemRefDimensioning.GradingPointId = new Key16(27);
            sizeSpecificDimensioningData = sizeSpecificTableItemRefDimensioning.NewTableItem();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid(@"fd89f306-eaff-9746-e199-dd4a594dd4ae");
            sizeSpecificDimensioningData.CurveIndex = 16467;
            sizeSpecificDimensioningData.TrackIndex = 0;
            sizeSpecificTableItemRefDimensioning.Add(sizeSpecificDimensioningData);
            // Both WidthMin points use Parameter 0, on curves 430 and 474.
            concreteDimensioningData = sizeSpecificDimensioningData.NewItem();
            concreteDimensioningData.CurveIndex = 430;
            concreteDimensioningData.Parameter = 0.0000000000000000d;
            concreteDimensioningData.Station = new Station32(3);
            concreteDimensioningData.Location = 1000;
            sizeSpecificDimensioningData.Add(concreteDimensioningData);
            concreteDimensioningData = sizeSpecificDimensioningData.NewItem();
            concreteDimensioningData.CurveIndex = 474;
            concreteDimensioningData.Parameter = 0.0000000000000000d;
            concreteDimensioningData.Station = new Station32(3);
            concreteDimensioningData.Location = 1000;
            sizeSpecificDimensioningData.Add(concreteDimensioningData);
            sizeSpecificTableRefDimensioningData.Add(sizeSpecificTableItemRefDimensioning);
            // Fourth row, WidthMax, shares grading point 27 and format "clng" with WidthMin; its
            // item sits on curve 479, track 1.
            sizeSpecificTableItemRefDimensioning = sizeSpecificTableRefDimensioningData.NewTableItemRef();
            sizeSpecificTableItemRefDimensioning.IsUsed = true;
            sizeSpecificTableItemRefDimensioning.Identifier = new I18NString(@"WidthMax");
            sizeSpecificTableItemRefDimensioning.Description = I18NString.Empty;
            sizeSpecificTableItemRefDimensioning.Tooltip = new I18NString(@"WidthMinTooltip");
            sizeSpecificTableItemRefDimensioning.CalcDisplayFormat = new I18NString(@"clng");
            sizeSpecificTableItemRefDimensioning.CalcTooltip = new I18NString(@"WidthMinTooltip");
            sizeSpecificTableItemRefDimensioning.GradingPointId = new Key16(27);
            sizeSpecificDimensioningData = sizeSpecificTableItemRefDimensioning.NewTableItem();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid(@"fd89f306-eaff-9746-e199-dd4a594dd4ae");
            sizeSpecificDimensioningData.CurveIndex = 479;
            sizeSpecificDimensioningData.TrackIndex = 1;
            sizeSpecificTableItemRefDimensioning.Add(sizeSpecificDimensioningData);
            // Both WidthMax points use Parameter 1, on curves 18491 and 459, whereas both WidthMin
            // points use 0.
            concreteDimensioningData = sizeSpecificDimensioningData.NewItem();
            concreteDimensioningData.CurveIndex = 18491;
            concreteDimensioningData.Parameter = 1.0000000000000000d;
            concreteDimensioningData.Station = new Station32(3);
            concreteDimensioningData.Location = 1000;
            sizeSpecificDimensioningData.Add(concreteDimensioningData);
            concreteDimensioningData = sizeSpecificDimensioningData.NewItem();
            concreteDimensioningData.CurveIndex = 459;
            concreteDimensioningData.Parameter = 1.0000000000000000d;
            concreteDimensioningData.Station = new Station32(3);
            concreteDimensioningData.Location = 1000;
            sizeSpecificDimensioningData.Add(concreteDimensioningData);
            sizeSpecificTableRefDimensioningData.Add(sizeSpecificTableItemRefDimensioning);

            // Fifth row, WaistRiseWidthMinimum. It and the sixth row share grading point 30,
            // format "flng" and the tooltip string WaistRiseWidth; their items sit on curves 18503
            // and 481, both on track 1.
            sizeSpecificTableItemRefDimensioning = sizeSpecificTableRefDimensioningData.NewTableItemRef();
            sizeSpecificTableItemRefDimensioning.IsUsed = true;
            sizeSpecificTableItemRefDimensioning.Identifier = new I18NString(@"WaistRiseWidthMinimum");
            sizeSpecificTableItemRefDimensioning.Description = I18NString.Empty;
            sizeSpecificTableItemRefDimensioning.Tooltip = new I18NString(@"WaistRiseWidth");
            sizeSpecificTableItemRefDimensioning.CalcDisplayFormat = new I18NString(@"flng");
            sizeSpecificTableItemRefDimensioning.CalcTooltip = new I18NString(@"WaistRiseWidth");
            sizeSpecificTableItemRefDimensioning.GradingPointId = new Key16(30);
            sizeSpecificDimensioningData = sizeSpecificTableItemRefDimensioning.NewTableItem();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid(@"fd89f306-eaff-9746-e199-dd4a594dd4ae");
            sizeSpecificDimensioningData.CurveIndex = 18503;
            sizeSpecificDimensioningData.TrackIndex = 1;
            sizeSpecificTableItemRefDimensioning.Add(sizeSpecificDimensioningData);
            // Both points of the minimum row use Parameter 0 (curves 420 and 476), while both
            // points of the maximum row below use 1 (curves 461 and 18494), the same split as the
            // two width rows.
            concreteDimensioningData = sizeSpecificDimensioningData.NewItem();
            concreteDimensioningData.CurveIndex = 420;
            concreteDimensioningData.Parameter = 0.0000000000000000d;
            concreteDimensioningData.Station = new Station32(3);
            concreteDimensioningData.Location = 1000;
            sizeSpecificDimensioningData.Add(concreteDimensioningData);
            concreteDimensioningData = sizeSpecificDimensioningData.NewItem();
            concreteDimensioningData.CurveIndex = 476;
            concreteDimensioningData.Parameter = 0.0000000000000000d;
            concreteDimensioningData.Station = new Station32(3);
            concreteDimensioningData.Location = 1000;
            sizeSpecificDimensioningData.Add(concreteDimensioningData);
            sizeSpecificTableRefDimensioningData.Add(sizeSpecificTableItemRefDimensioning);
            // Sixth and last dimensioning row; once it is added, the table holds six more rows
            // than it did before the call.
            sizeSpecificTableItemRefDimensioning = sizeSpecificTableRefDimensioningData.NewTableItemRef();
            sizeSpecificTableItemRefDimensioning.IsUsed = true;
            sizeSpecificTableItemRefDimensioning.Identifier = new I18NString(@"WaistRiseWidthMaximum");
            sizeSpecificTableItemRefDimensioning.Description = I18NString.Empty;
            sizeSpecificTableItemRefDimensioning.Tooltip = new I18NString(@"WaistRiseWidth");
            sizeSpecificTableItemRefDimensioning.CalcDisplayFormat = new I18NString(@"flng");
            sizeSpecificTableItemRefDimensioning.CalcTooltip = new I18NString(@"WaistRiseWidth");
            sizeSpecificTableItemRefDimensioning.GradingPointId = new Key16(30);
            sizeSpecificDimensioningData = sizeSpecificTableItemRefDimensioning.NewTableItem();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid(@"fd89f306-eaff-9746-e199-dd4a594dd4ae");
            sizeSpecificDimensioningData.CurveIndex = 481;
            sizeSpecificDimensioningData.TrackIndex = 1;
            sizeSpecificTableItemRefDimensioning.Add(sizeSpecificDimensioningData);
            concreteDimensioningData = sizeSpecificDimensioningData.NewItem();
            concreteDimensioningData.CurveIndex = 461;
            concreteDimensioningData.Parameter = 1.0000000000000000d;
            concreteDimensioningData.Station = new Station32(3);
            concreteDimensioningData.Location = 1000;
            sizeSpecificDimensioningData.Add(concreteDimensioningData);
            concreteDimensioningData = sizeSpecificDimensioningData.NewItem();
            concreteDimensioningData.CurveIndex = 18494;
            concreteDimensioningData.Parameter = 1.0000000000000000d;
            concreteDimensioningData.Station = new Station32(3);
            concreteDimensioningData.Location = 1000;
            sizeSpecificDimensioningData.Add(concreteDimensioningData);
            sizeSpecificTableRefDimensioningData.Add(sizeSpecificTableItemRefDimensioning);

            // Twenty grading rows follow, each built the same way: NewTableItemRef, a display
            // format, one dependency made by NewRef with a kind and the Positive orientation, that
            // dependency's KindPositionGradingPoint, then Description and Key, and last the Add
            // into the table.
            var tableRefGradingPoints = shapeData.GetComponents<IGrading>().ReferenceTable;
            // Declared once and reassigned for every row, as is gradingPointDependencyRef below.
            ITableItemRefGradingPoint tableItemRefGradingPoint;

            // Row 1, Key 26, with an OffsetX dependency on point 24. Rows 1 to 3 use format "E"
            // and are the only rows with an OffsetX or OffsetY dependency; the other seventeen are
            // all OffsetFarBack.
            tableItemRefGradingPoint = tableRefGradingPoints.NewTableItemRef();
            tableItemRefGradingPoint.CalcDisplayFormat = new I18NString(@"E");
            // NewRef is called on the row, and its result is added back to that same row; the
            // dependency is attached before Description and Key are set.
            IGradingPointDependencyRef gradingPointDependencyRef = tableItemRefGradingPoint.NewRef(GradingPointDependendyKind.OffsetX, GradingPointDependencyOrientation.Positive);
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(24);
            tableItemRefGradingPoint.Add(gradingPointDependencyRef);
            tableItemRefGradingPoint.Description = I18NString.Empty;
            // Key 26 is the value that both waist-rise dimensioning rows use as GradingPointId.
            tableItemRefGradingPoint.Key = new Key16(26);
            tableRefGradingPoints.Add(tableItemRefGradingPoint);

            // Row 2 also carries Key 26, now with an OffsetY dependency on point 27. Key values
            // are not unique in this table: 26 appears three times, 28 four times, and 23, 27 and
            // 29 twice each.
            tableItemRefGradingPoint = tableRefGradingPoints.NewTableItemRef();
            tableItemRefGradingPoint.CalcDisplayFormat = new I18NString(@"E");
            gradingPointDependencyRef = tableItemRefGradingPoint.NewRef(GradingPointDependendyKind.OffsetY, GradingPointDependencyOrientation.Positive);
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(27);
            tableItemRefGradingPoint.Add(gradingPointDependencyRef);
            tableItemRefGradingPoint.Description = I18NString.Empty;
            tableItemRefGradingPoint.Key = new Key16(26);
            tableRefGradingPoints.Add(tableItemRefGradingPoint);

            // Row 3, Key 19, with an OffsetY dependency on point 24; row 4 then uses 19 as its
            // dependency point.
            tableItemRefGradingPoint = tableRefGradingPoints.NewTableItemRef();
            tableItemRefGradingPoint.CalcDisplayFormat = new I18NString(@"E");
            gradingPointDependencyRef = tableItemRefGradingPoint.NewRef(GradingPointDependendyKind.OffsetY, GradingPointDependencyOrientation.Positive);
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(24);
            tableItemRefGradingPoint.Add(gradingPointDependencyRef);
            tableItemRefGradingPoint.Description = I18NString.Empty;
            tableItemRefGradingPoint.Key = new Key16(19);
            tableRefGradingPoints.Add(tableItemRefGradingPoint);

            // Rows 4 to 13 use format "D". Row 4 gives Key 12 an OffsetFarBack dependency on point
            // 19.
            tableItemRefGradingPoint = tableRefGradingPoints.NewTableItemRef();
            tableItemRefGradingPoint.CalcDisplayFormat = new I18NString(@"D");
            gradingPointDependencyRef = tableItemRefGradingPoint.NewRef(GradingPointDependendyKind.OffsetFarBack, GradingPointDependencyOrientation.Positive);
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(19);
            tableItemRefGradingPoint.Add(gradingPointDependencyRef);
            tableItemRefGradingPoint.Description = I18NString.Empty;
            tableItemRefGradingPoint.Key = new Key16(12);
            tableRefGradingPoints.Add(tableItemRefGradingPoint);

            // Rows 5 and 6 both carry Key 23, with dependencies on point 25 and point 24
            // respectively.
            tableItemRefGradingPoint = tableRefGradingPoints.NewTableItemRef();
            tableItemRefGradingPoint.CalcDisplayFormat = new I18NString(@"D");
            gradingPointDependencyRef = tableItemRefGradingPoint.NewRef(GradingPointDependendyKind.OffsetFarBack, GradingPointDependencyOrientation.Positive);
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(25);
            tableItemRefGradingPoint.Add(gradingPointDependencyRef);
            tableItemRefGradingPoint.Description = I18NString.Empty;
            tableItemRefGradingPoint.Key = new Key16(23);
            tableRefGradingPoints.Add(tableItemRefGradingPoint);

            tableItemRefGradingPoint = tableRefGradingPoints.NewTableItemRef();
            tableItemRefGradingPoint.CalcDisplayFormat = new I18NString(@"D");
            gradingPointDependencyRef = tableItemRefGradingPoint.NewRef(GradingPointDependendyKind.OffsetFarBack, GradingPointDependencyOrientation.Positive);
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(24);
            tableItemRefGradingPoint.Add(gradingPointDependencyRef);
            tableItemRefGradingPoint.Description = I18NString.Empty;
            tableItemRefGradingPoint.Key = new Key16(23);
            tableRefGradingPoints.Add(tableItemRefGradingPoint);

            // Row 7, Key 22, depends on point 24.
            tableItemRefGradingPoint = tableRefGradingPoints.NewTableItemRef();
            tableItemRefGradingPoint.CalcDisplayFormat = new I18NString(@"D");
            gradingPointDependencyRef = tableItemRefGradingPoint.NewRef(GradingPointDependendyKind.OffsetFarBack, GradingPointDependencyOrientation.Positive);
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(24);
            tableItemRefGradingPoint.Add(gradingPointDependencyRef);
            tableItemRefGradingPoint.Description = I18NString.Empty;
            tableItemRefGradingPoint.Key = new Key16(22);
            tableRefGradingPoints.Add(tableItemRefGradingPoint);

            // Row 8, Key 24, depends on point 26; point 24 is itself the dependency point of rows
            // 1, 3, 6 and 7.
            tableItemRefGradingPoint = tableRefGradingPoints.NewTableItemRef();
            tableItemRefGradingPoint.CalcDisplayFormat = new I18NString(@"D");
            gradingPointDependencyRef = tableItemRefGradingPoint.NewRef(GradingPointDependendyKind.OffsetFarBack, GradingPointDependencyOrientation.Positive);
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(26);
            tableItemRefGradingPoint.Add(gradingPointDependencyRef);
            tableItemRefGradingPoint.Description = I18NString.Empty;
            tableItemRefGradingPoint.Key = new Key16(24);
            tableRefGradingPoints.Add(tableItemRefGradingPoint);

            // Row 9, Key 25, depends on point 28.
            tableItemRefGradingPoint = tableRefGradingPoints.NewTableItemRef();
            tableItemRefGradingPoint.CalcDisplayFormat = new I18NString(@"D");
            gradingPointDependencyRef = tableItemRefGradingPoint.NewRef(GradingPointDependendyKind.OffsetFarBack, GradingPointDependencyOrientation.Positive);
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(28);
            tableItemRefGradingPoint.Add(gradingPointDependencyRef);
            tableItemRefGradingPoint.Description = I18NString.Empty;
            tableItemRefGradingPoint.Key = new Key16(25);
            tableRefGradingPoints.Add(tableItemRefGradingPoint);

            // Row 10, Key 11, depends on point 23, which is the Key of rows 5 and 6.
            tableItemRefGradingPoint = tableRefGradingPoints.NewTableItemRef();
            tableItemRefGradingPoint.CalcDisplayFormat = new I18NString(@"D");
            gradingPointDependencyRef = tableItemRefGradingPoint.NewRef(GradingPointDependendyKind.OffsetFarBack, GradingPointDependencyOrientation.Positive);
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(23);
            tableItemRefGradingPoint.Add(gradingPointDependencyRef);
            tableItemRefGradingPoint.Description = I18NString.Empty;
            tableItemRefGradingPoint.Key = new Key16(11);
            tableRefGradingPoints.Add(tableItemRefGradingPoint);

            // Row 11, Key 28, depends on point 30, the value the two waist-rise width dimensioning
            // rows use as GradingPointId.
            tableItemRefGradingPoint = tableRefGradingPoints.NewTableItemRef();
            tableItemRefGradingPoint.CalcDisplayFormat = new I18NString(@"D");
            gradingPointDependencyRef = tableItemRefGradingPoint.NewRef(GradingPointDependendyKind.OffsetFarBack, GradingPointDependencyOrientation.Positive);
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(30);
            tableItemRefGradingPoint.Add(gradingPointDependencyRef);
            tableItemRefGradingPoint.Description = I18NString.Empty;
            tableItemRefGradingPoint.Key = new Key16(28);
            tableRefGradingPoints.Add(tableItemRefGradingPoint);

            // Row 12, Key 27, depends on point 29; 27 is the GradingPointId of the two width
            // dimensioning rows.
            tableItemRefGradingPoint = tableRefGradingPoints.NewTableItemRef();
            tableItemRefGradingPoint.CalcDisplayFormat = new I18NString(@"D");
            gradingPointDependencyRef = tableItemRefGradingPoint.NewRef(GradingPointDependendyKind.OffsetFarBack, GradingPointDependencyOrientation.Positive);
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(29);
            tableItemRefGradingPoint.Add(gradingPointDependencyRef);
            tableItemRefGradingPoint.Description = I18NString.Empty;
            tableItemRefGradingPoint.Key = new Key16(27);
            tableRefGradingPoints.Add(tableItemRefGradingPoint);

            // Row 13, the third row with Key 26, depends on point 28.
            tableItemRefGradingPoint = tableRefGradingPoints.NewTableItemRef();
            tableItemRefGradingPoint.CalcDisplayFormat = new I18NString(@"D");
            gradingPointDependencyRef = tableItemRefGradingPoint.NewRef(GradingPointDependendyKind.OffsetFarBack, GradingPointDependencyOrientation.Positive);
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(28);
            tableItemRefGradingPoint.Add(gradingPointDependencyRef);
            tableItemRefGradingPoint.Description = I18NString.Empty;
            tableItemRefGradingPoint.Key = new Key16(26);
            tableRefGradingPoints.Add(tableItemRefGradingPoint);

            // Rows 14 to 17 use format "C". Row 14 gives Key 27 a dependency on point 26, while
            // row 12 gave Key 27 a dependency on point 29.
            tableItemRefGradingPoint = tableRefGradingPoints.NewTableItemRef();
            tableItemRefGradingPoint.CalcDisplayFormat = new I18NString(@"C");
            gradingPointDependencyRef = tableItemRefGradingPoint.NewRef(GradingPointDependendyKind.OffsetFarBack, GradingPointDependencyOrientation.Positive);
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(26);
            tableItemRefGradingPoint.Add(gradingPointDependencyRef);
            tableItemRefGradingPoint.Description = I18NString.Empty;
            tableItemRefGradingPoint.Key = new Key16(27);
            tableRefGradingPoints.Add(tableItemRefGradingPoint);

            // Rows 15 and 16 both carry Key 28, with dependencies on points 27 and 29.
            tableItemRefGradingPoint = tableRefGradingPoints.NewTableItemRef();
            tableItemRefGradingPoint.CalcDisplayFormat = new I18NString(@"C");
            gradingPointDependencyRef = tableItemRefGradingPoint.NewRef(GradingPointDependendyKind.OffsetFarBack, GradingPointDependencyOrientation.Positive);
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(27);
            tableItemRefGradingPoint.Add(gradingPointDependencyRef);
            tableItemRefGradingPoint.Description = I18NString.Empty;
            tableItemRefGradingPoint.Key = new Key16(28);
            tableRefGradingPoints.Add(tableItemRefGradingPoint);

            tableItemRefGradingPoint = tableRefGradingPoints.NewTableItemRef();
            tableItemRefGradingPoint.CalcDisplayFormat = new I18NString(@"C");
            gradingPointDependencyRef = tableItemRefGradingPoint.NewRef(GradingPointDependendyKind.OffsetFarBack, GradingPointDependencyOrientation.Positive);
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(29);
            tableItemRefGradingPoint.Add(gradingPointDependencyRef);
            tableItemRefGradingPoint.Description = I18NString.Empty;
            tableItemRefGradingPoint.Key = new Key16(28);
            tableRefGradingPoints.Add(tableItemRefGradingPoint);

            // Row 17, Key 29, depends on point 31, the highest dependency point in this table.
            tableItemRefGradingPoint = tableRefGradingPoints.NewTableItemRef();
            tableItemRefGradingPoint.CalcDisplayFormat = new I18NString(@"C");
            gradingPointDependencyRef = tableItemRefGradingPoint.NewRef(GradingPointDependendyKind.OffsetFarBack, GradingPointDependencyOrientation.Positive);
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(31);
            tableItemRefGradingPoint.Add(gradingPointDependencyRef);
            tableItemRefGradingPoint.Description = I18NString.Empty;
            tableItemRefGradingPoint.Key = new Key16(29);
            tableRefGradingPoints.Add(tableItemRefGradingPoint);

            // Rows 18 to 20 use format "B" and close the table: Key 28 from point 30, Key 29 from
            // point 28, and Key 30 from point 29. Row 18 has the same Key and dependency as row 11
            // and differs from it only in format.
            tableItemRefGradingPoint = tableRefGradingPoints.NewTableItemRef();
            tableItemRefGradingPoint.CalcDisplayFormat = new I18NString(@"B");
            gradingPointDependencyRef = tableItemRefGradingPoint.NewRef(GradingPointDependendyKind.OffsetFarBack, GradingPointDependencyOrientation.Positive);
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(30);
            tableItemRefGradingPoint.Add(gradingPointDependencyRef);
            tableItemRefGradingPoint.Description = I18NString.Empty;
            tableItemRefGradingPoint.Key = new Key16(28);
            tableRefGradingPoints.Add(tableItemRefGradingPoint);

            tableItemRefGradingPoint = tableRefGradingPoints.NewTableItemRef();
            tableItemRefGradingPoint.CalcDisplayFormat = new I18NString(@"B");
            gradingPointDependencyRef = tableItemRefGradingPoint.NewRef(GradingPointDependendyKind.OffsetFarBack, GradingPointDependencyOrientation.Positive);
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(28);
            tableItemRefGradingPoint.Add(gradingPointDependencyRef);
            tableItemRefGradingPoint.Description = I18NString.Empty;
            tableItemRefGradingPoint.Key = new Key16(29);
            tableRefGradingPoints.Add(tableItemRefGradingPoint);

            tableItemRefGradingPoint = tableRefGradingPoints.NewTableItemRef();
            tableItemRefGradingPoint.CalcDisplayFormat = new I18NString(@"B");
            gradingPointDependencyRef = tableItemRefGradingPoint.NewRef(GradingPointDependendyKind.OffsetFarBack, GradingPointDependencyOrientation.Positive);
            gradingPointDependencyRef.KindPositionGradingPoint = new Key16(29);
            tableItemRefGradingPoint.Add(gradingPointDependencyRef);
            tableItemRefGradingPoint.Description = I18NString.Empty;
            tableItemRefGradingPoint.Key = new Key16(30);
            tableRefGradingPoints.Add(tableItemRefGradingPoint);

            // Looks up the shape size by the same Guid that the dimensioning items carry.
            // FirstOrDefault returns null when no size matches, and only then is a size created,
            // so a repeated call reuses the existing size instead of adding another.
            var shapeSize = shapeData.GetComponents<ISize>().ShapeSizes.FirstOrDefault(a => a.Id == new Guid(@"fd89f306-eaff-9746-e199-dd4a594dd4ae"));
            if (shapeSize == null) {
                // The new size gets an empty name, ShapeItemId true and the Guid as Id, so a later
                // lookup by this Guid finds it.
                shapeSize = shapeData.AddShapeSize(string.Empty);
                shapeSize.ShapeItemId = true;
                shapeSize.Id = new Guid(@"fd89f306-eaff-9746-e199-dd4a594dd4ae");
            }

            // The start marker section looks in this size for a shape whose metadata key is 4100.
            // A null result builds a new marker, and any other result edits the shape keyed 4098
            // instead. The variable named line is reused later for the end marker.
            var line = shapeSize.SingleShapes.FirstOrDefault(a => a.MetaData.Key.Key == 4100);
            if (line == null) {
                // AddShape places the new shape in the size found or created above, with both
                // numeric arguments 0. CreateBaseShapeElement must run first, because the polyline
                // is added to the element it returns.
                line = shapeData.AddShape(shapeSize, 0, 0);
                var shapeElement = line.CreateBaseShapeElement();
                // The shape is made a Marker named StartMarker; the end marker section builds its
                // counterpart, named EndMarker, with the same steps.
                line.ShapeInputType = ShapeInputType.Marker;
                line.MetaData.Name = new I18NString(@"StartMarker");
                var polyline = shapeElement.AddPolylineVector();
                // The polyline is not mirrored and gets eight vector keys in this order: 80, 176,
                // 96, 84, 70, 75, 59 and 58. The update branch below adds only the first four.
                polyline.MirrorType = ShapeMirrorType.NotMirrored;
                polyline.AddVector(new Key16(80));
                polyline.AddVector(new Key16(176));
                polyline.AddVector(new Key16(96));
                polyline.AddVector(new Key16(84));
                polyline.AddVector(new Key16(70));
                polyline.AddVector(new Key16(75));
                polyline.AddVector(new Key16(59));
                polyline.AddVector(new Key16(58));
                // Seven line rows go into the new shape's own TableShapeLine. Each row sets curve
                // type Line, BeginPoint, EndPoint, CustomCurve 0, start and end keys, a Station32
                // CurveIndex and a ReferenceTable key. In every row of this method
                // CurveTableColumn equals the ReferenceTable number, so keep the two equal when
                // editing either.
                var tableRefShapeLine = line.TableShapeLine;
                var tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                // BeginPoint and EndPoint are copied as literals. Some rows begin near 100 and
                // others between 0 and 1, and EndPoint can be negative, as it is here.
                tableItemRefShapeLine.BeginPoint = 100.99875746196326000d;
                tableItemRefShapeLine.EndPoint = -0.99987305355892404d;
                tableItemRefShapeLine.CustomCurve = 0d;
                tableItemRefShapeLine.StartKeyId = new Key16(355);
                tableItemRefShapeLine.EndKeyId = new Key16(361);
                tableItemRefShapeLine.CurveIndex = new Station32(354);
                // In the create branch this row uses table 269. The update branch uses 268 for the
                // matching row, which is also the first key it passes to UpdateWalkVertex.
                tableItemRefShapeLine.ReferenceTable = new Key16(269);
                tableItemRefShapeLine.CurveTableColumn = 269;
                tableRefShapeLine.Add(tableItemRefShapeLine);
                // Second row, keys 343 to 341 on station 785; its table is 332 here and 340 in the
                // update branch.
                tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.BeginPoint = 0.91652478093305312d;
                tableItemRefShapeLine.EndPoint = 0.65081746393583007d;
                tableItemRefShapeLine.CustomCurve = 0d;
                tableItemRefShapeLine.StartKeyId = new Key16(343);
                tableItemRefShapeLine.EndKeyId = new Key16(341);
                tableItemRefShapeLine.CurveIndex = new Station32(785);
                tableItemRefShapeLine.ReferenceTable = new Key16(332);
                tableItemRefShapeLine.CurveTableColumn = 332;
                tableRefShapeLine.Add(tableItemRefShapeLine);
                // Third row, which ends at key 361 like the first. It is the row given
                // Location32.Maximum(true), and the row on station 506 gets Minimum(true); the
                // same holds in all four marker blocks.
                tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.BeginPoint = 99.998100144672492d;
                tableItemRefShapeLine.EndPoint = 0.65419047189944925d;
                tableItemRefShapeLine.CustomCurve = 0d;
                tableItemRefShapeLine.StartKeyId = new Key16(356);
                tableItemRefShapeLine.EndKeyId = new Key16(361);
                tableItemRefShapeLine.CurveIndex = new Station32(464);
                tableItemRefShapeLine.Location = Location32.Maximum(true);
                tableItemRefShapeLine.ReferenceTable = new Key16(54);
                tableItemRefShapeLine.CurveTableColumn = 54;
                tableRefShapeLine.Add(tableItemRefShapeLine);
                // From here on the rows set LineLocationForMainLine: two LeftHalf rows (stations
                // 500 and 548), then two RightHalf rows (stations 767 and 506). The first three
                // rows leave it unset.
                tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.LineLocationForMainLine = LineLocation.LeftHalf;
                tableItemRefShapeLine.BeginPoint = 99.999688049313783d;
                tableItemRefShapeLine.EndPoint = 1.0000619513706183d;
                tableItemRefShapeLine.CustomCurve = 0d;
                tableItemRefShapeLine.StartKeyId = new Key16(358);
                tableItemRefShapeLine.EndKeyId = new Key16(364);
                tableItemRefShapeLine.CurveIndex = new Station32(500);
                tableItemRefShapeLine.ReferenceTable = new Key16(85);
                tableItemRefShapeLine.CurveTableColumn = 85;
                tableRefShapeLine.Add(tableItemRefShapeLine);
                // Keys 345 to 343 on station 548, table 328; the update branch gives the matching
                // row table 332.
                tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.LineLocationForMainLine = LineLocation.LeftHalf;
                tableItemRefShapeLine.BeginPoint = 0.078528881964863575d;
                tableItemRefShapeLine.EndPoint = 0.077462537814402281d;
                tableItemRefShapeLine.CustomCurve = 0d;
                tableItemRefShapeLine.StartKeyId = new Key16(345);
                tableItemRefShapeLine.EndKeyId = new Key16(343);
                tableItemRefShapeLine.CurveIndex = new Station32(548);
                tableItemRefShapeLine.ReferenceTable = new Key16(328);
                tableItemRefShapeLine.CurveTableColumn = 328;
                tableRefShapeLine.Add(tableItemRefShapeLine);
                // The station 767 row, table 78. It is added only when the marker is newly built,
                // so the update branch appends six rows against the seven here.
                tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.LineLocationForMainLine = LineLocation.RightHalf;
                tableItemRefShapeLine.BeginPoint = 100.99967359671587d;
                tableItemRefShapeLine.EndPoint = 0.98909331452851101d;
                tableItemRefShapeLine.CustomCurve = 0d;
                tableItemRefShapeLine.StartKeyId = new Key16(350);
                tableItemRefShapeLine.EndKeyId = new Key16(347);
                tableItemRefShapeLine.CurveIndex = new Station32(767);
                tableItemRefShapeLine.ReferenceTable = new Key16(78);
                tableItemRefShapeLine.CurveTableColumn = 78;
                tableRefShapeLine.Add(tableItemRefShapeLine);
                // Last row, keys 360 to 365, table 91. Tables 91 and 54 (on the station 464 row)
                // are the only ones that the create and update branches share.
                tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.LineLocationForMainLine = LineLocation.RightHalf;
                tableItemRefShapeLine.BeginPoint = 100.00025057974853d;
                tableItemRefShapeLine.EndPoint = 0.99912560566574038d;
                tableItemRefShapeLine.CustomCurve = 0d;
                tableItemRefShapeLine.StartKeyId = new Key16(360);
                tableItemRefShapeLine.EndKeyId = new Key16(365);
                tableItemRefShapeLine.CurveIndex = new Station32(506);
                tableItemRefShapeLine.Location = Location32.Minimum(true);
                tableItemRefShapeLine.ReferenceTable = new Key16(91);
                tableItemRefShapeLine.CurveTableColumn = 91;
                tableRefShapeLine.Add(tableItemRefShapeLine);
            }
            else {
                // Runs when a shape keyed 4100 already exists. The edits go to the shape keyed
                // 4098, not to the one found. Neither shape nor walkVertex is checked for null, so
                // this branch needs a shape 4098 whose base element has internal data keyed 354.
                var shape = shapeSize.SingleShapes.FirstOrDefault(a => a.MetaData.Key.Key == 4098);
                // The key 354 is the same number used as the Station32 CurveIndex of the first
                // line row appended below.
                var walkVertex = shape.BaseShapeElement.GetShapeElementInternalData().FirstOrDefault(a => a.Key == 354);
                // Four updates on the same vertex with keys 268, 388, 272 and 276, alternating
                // true and false. 268 is the ReferenceTable of this branch's first line row, and
                // 272 is the table that the end marker's create branch gives its first row.
                shape.UpdateWalkVertex(walkVertex, new Key16(268), true);
                shape.UpdateWalkVertex(walkVertex, new Key16(388), false);
                shape.UpdateWalkVertex(walkVertex, new Key16(272), true);
                shape.UpdateWalkVertex(walkVertex, new Key16(276), false);
                // Adds the first four vector keys of a newly built start marker, 80, 176, 96 and
                // 84, directly to shape 4098; the end marker's update branch adds the same four
                // keys.
                shape.AddPolylineVector(new Key16(80));
                shape.AddPolylineVector(new Key16(176));
                shape.AddPolylineVector(new Key16(96));
                shape.AddPolylineVector(new Key16(84));
                // Six rows are appended to shape 4098's existing TableShapeLine. They match the
                // create branch row for row, except that the station 767 row is absent and four
                // table keys differ: 268, 340, 86 and 332 take the place of 269, 332, 85 and 328.
                var tableRefShapeLine = shape.TableShapeLine;
                var tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.BeginPoint = 100.99875746196326000d;
                tableItemRefShapeLine.EndPoint = -0.99987305355892404d;
                tableItemRefShapeLine.CustomCurve = 0d;
                tableItemRefShapeLine.StartKeyId = new Key16(355);
                tableItemRefShapeLine.EndKeyId = new Key16(361);
                tableItemRefShapeLine.CurveIndex = new Station32(354);
                tableItemRefShapeLine.ReferenceTable = new Key16(268);
                tableItemRefShapeLine.CurveTableColumn = 268;
                tableRefShapeLine.Add(tableItemRefShapeLine);
                tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.BeginPoint = 0.91652478093305312d;
                tableItemRefShapeLine.EndPoint = 0.65081746393583007d;
                tableItemRefShapeLine.CustomCurve = 0d;
                tableItemRefShapeLine.StartKeyId = new Key16(343);
                tableItemRefShapeLine.EndKeyId = new Key16(341);
                tableItemRefShapeLine.CurveIndex = new Station32(785);
                tableItemRefShapeLine.ReferenceTable = new Key16(340);
                tableItemRefShapeLine.CurveTableColumn = 340;
                tableRefShapeLine.Add(tableItemRefShapeLine);
                tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.BeginPoint = 99.998100144672492d;
                tableItemRefShapeLine.EndPoint = 0.65419047189944925d;
                tableItemRefShapeLine.CustomCurve = 0d;
                tableItemRefShapeLine.StartKeyId = new Key16(356);
                tableItemRefShapeLine.EndKeyId = new Key16(361);
                tableItemRefShapeLine.CurveIndex = new Station32(464);
                tableItemRefShapeLine.Location = Location32.Maximum(true);
                tableItemRefShapeLine.ReferenceTable = new Key16(54);
                tableItemRefShapeLine.CurveTableColumn = 54;
                tableRefShapeLine.Add(tableItemRefShapeLine);
                tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.LineLocationForMainLine = LineLocation.LeftHalf;
                tableItemRefShapeLine.BeginPoint = 99.999688049313783d;
                tableItemRefShapeLine.EndPoint = 1.0000619513706183d;
                tableItemRefShapeLine.CustomCurve = 0d;
                tableItemRefShapeLine.StartKeyId = new Key16(358);
                tableItemRefShapeLine.EndKeyId = new Key16(364);
                tableItemRefShapeLine.CurveIndex = new Station32(500);
                tableItemRefShapeLine.ReferenceTable = new Key16(86);
                tableItemRefShapeLine.CurveTableColumn = 86;
                tableRefShapeLine.Add(tableItemRefShapeLine);
                tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.LineLocationForMainLine = LineLocation.LeftHalf;
                tableItemRefShapeLine.BeginPoint = 0.078528881964863575d;
                tableItemRefShapeLine.EndPoint = 0.077462537814402281d;
                tableItemRefShapeLine.CustomCurve = 0d;
                tableItemRefShapeLine.StartKeyId = new Key16(345);
                tableItemRefShapeLine.EndKeyId = new Key16(343);
                tableItemRefShapeLine.CurveIndex = new Station32(548);
                tableItemRefShapeLine.ReferenceTable = new Key16(332);
                tableItemRefShapeLine.CurveTableColumn = 332;
                tableRefShapeLine.Add(tableItemRefShapeLine);
                tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.LineLocationForMainLine = LineLocation.RightHalf;
                tableItemRefShapeLine.BeginPoint = 100.00025057974853d;
                tableItemRefShapeLine.EndPoint = 0.99912560566574038d;
                tableItemRefShapeLine.CustomCurve = 0d;
                tableItemRefShapeLine.StartKeyId = new Key16(360);
                tableItemRefShapeLine.EndKeyId = new Key16(365);
                tableItemRefShapeLine.CurveIndex = new Station32(506);
                tableItemRefShapeLine.Location = Location32.Minimum(true);
                tableItemRefShapeLine.ReferenceTable = new Key16(91);
                tableItemRefShapeLine.CurveTableColumn = 91;
                tableRefShapeLine.Add(tableItemRefShapeLine);
            }

            // Uses Any, because the matching shape itself is not needed. When no shape keyed 4099
            // is present, an EndMarker is built on the same size.
            if (!shapeSize.SingleShapes.Any(a => a.MetaData.Key.Key == 4099)) {
                // line is reassigned to the new end marker; nothing after this reads the start
                // marker reference.
                line = shapeData.AddShape(shapeSize, 0, 0);
                var shapeElement = line.CreateBaseShapeElement();
                line.ShapeInputType = ShapeInputType.Marker;
                line.MetaData.Name = new I18NString(@"EndMarker");
                // Eight vector keys again, 94, 92, 90, 105, 49, 57, 51 and 53, none of them shared
                // with the start marker's list.
                var polyline = shapeElement.AddPolylineVector();
                polyline.MirrorType = ShapeMirrorType.NotMirrored;
                polyline.AddVector(new Key16(94));
                polyline.AddVector(new Key16(92));
                polyline.AddVector(new Key16(90));
                polyline.AddVector(new Key16(105));
                polyline.AddVector(new Key16(49));
                polyline.AddVector(new Key16(57));
                polyline.AddVector(new Key16(51));
                polyline.AddVector(new Key16(53));
                // Seven rows with the same station order as the start marker (354, 785, 464, 500,
                // 548, 767, 506), but with their own keys, positions and tables: 272, 336, 58, 93,
                // 344, 106 and 103.
                var tableRefShapeLine = line.TableShapeLine;
                var tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.BeginPoint = 102.98302578021707d;
                tableItemRefShapeLine.EndPoint = -0.98025196198144936d;
                tableItemRefShapeLine.CustomCurve = 0d;
                // Start key 367 is also the internal data key that the update branch below looks
                // up.
                tableItemRefShapeLine.StartKeyId = new Key16(367);
                tableItemRefShapeLine.EndKeyId = new Key16(373);
                tableItemRefShapeLine.CurveIndex = new Station32(354);
                tableItemRefShapeLine.ReferenceTable = new Key16(272);
                tableItemRefShapeLine.CurveTableColumn = 272;
                tableRefShapeLine.Add(tableItemRefShapeLine);
                tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.BeginPoint = 0.93543094537262981d;
                tableItemRefShapeLine.EndPoint = 0.66475325801326808d;
                tableItemRefShapeLine.CustomCurve = 0d;
                tableItemRefShapeLine.StartKeyId = new Key16(399);
                tableItemRefShapeLine.EndKeyId = new Key16(397);
                tableItemRefShapeLine.CurveIndex = new Station32(785);
                tableItemRefShapeLine.ReferenceTable = new Key16(336);
                tableItemRefShapeLine.CurveTableColumn = 336;
                tableRefShapeLine.Add(tableItemRefShapeLine);
                tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.BeginPoint = 101.35915044751853d;
                tableItemRefShapeLine.EndPoint = 0.58289228028045141d;
                tableItemRefShapeLine.CustomCurve = 0d;
                tableItemRefShapeLine.StartKeyId = new Key16(368);
                tableItemRefShapeLine.EndKeyId = new Key16(373);
                tableItemRefShapeLine.CurveIndex = new Station32(464);
                tableItemRefShapeLine.Location = Location32.Maximum(true);
                tableItemRefShapeLine.ReferenceTable = new Key16(58);
                tableItemRefShapeLine.CurveTableColumn = 58;
                tableRefShapeLine.Add(tableItemRefShapeLine);
                tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.LineLocationForMainLine = LineLocation.LeftHalf;
                tableItemRefShapeLine.BeginPoint = 101.70332422436106d;
                tableItemRefShapeLine.EndPoint = 0.55820493096580794d;
                tableItemRefShapeLine.CustomCurve = 0d;
                tableItemRefShapeLine.StartKeyId = new Key16(370);
                tableItemRefShapeLine.EndKeyId = new Key16(376);
                tableItemRefShapeLine.CurveIndex = new Station32(500);
                tableItemRefShapeLine.ReferenceTable = new Key16(93);
                tableItemRefShapeLine.CurveTableColumn = 93;
                tableRefShapeLine.Add(tableItemRefShapeLine);
                tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.LineLocationForMainLine = LineLocation.LeftHalf;
                tableItemRefShapeLine.BeginPoint = 0.089189925273238067d;
                tableItemRefShapeLine.EndPoint = 0.084275338857324225d;
                tableItemRefShapeLine.CustomCurve = 0d;
                tableItemRefShapeLine.StartKeyId = new Key16(357);
                tableItemRefShapeLine.EndKeyId = new Key16(355);
                tableItemRefShapeLine.CurveIndex = new Station32(548);
                tableItemRefShapeLine.ReferenceTable = new Key16(344);
                tableItemRefShapeLine.CurveTableColumn = 344;
                tableRefShapeLine.Add(tableItemRefShapeLine);
                tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.LineLocationForMainLine = LineLocation.RightHalf;
                tableItemRefShapeLine.BeginPoint = 103.50592790653498d;
                tableItemRefShapeLine.EndPoint = 1.0663928107204607d;
                tableItemRefShapeLine.CustomCurve = 0d;
                tableItemRefShapeLine.StartKeyId = new Key16(374);
                tableItemRefShapeLine.EndKeyId = new Key16(371);
                tableItemRefShapeLine.CurveIndex = new Station32(767);
                tableItemRefShapeLine.ReferenceTable = new Key16(106);
                tableItemRefShapeLine.CurveTableColumn = 106;
                tableRefShapeLine.Add(tableItemRefShapeLine);
                tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.LineLocationForMainLine = LineLocation.RightHalf;
                tableItemRefShapeLine.BeginPoint = 102.29882417032666d;
                tableItemRefShapeLine.EndPoint = 1.0587984752420747d;
                tableItemRefShapeLine.CustomCurve = 0d;
                tableItemRefShapeLine.StartKeyId = new Key16(378);
                tableItemRefShapeLine.EndKeyId = new Key16(383);
                tableItemRefShapeLine.CurveIndex = new Station32(506);
                tableItemRefShapeLine.Location = Location32.Minimum(true);
                tableItemRefShapeLine.ReferenceTable = new Key16(103);
                tableItemRefShapeLine.CurveTableColumn = 103;
                tableRefShapeLine.Add(tableItemRefShapeLine);
            }
            else {
                // Runs when shape 4099 exists. Like the start marker's update branch, it edits
                // shape 4098, so when both 4100 and 4099 are present, shape 4098 gets both sets of
                // walk vertex updates and receives vectors 80, 176, 96 and 84 twice.
                var shape = shapeSize.SingleShapes.FirstOrDefault(a => a.MetaData.Key.Key == 4098);
                // Looks up internal data keyed 367, the StartKeyId of this branch's first line
                // row; as in the start branch, the result is used without a null check.
                var walkVertex = shape.BaseShapeElement.GetShapeElementInternalData().FirstOrDefault(a => a.Key == 367);
                // Keys 271, 387, 275 and 279 follow the same true, false, true, false pattern.
                // Each is 3 more than its start-branch counterpart (268 to 271, 272 to 275, 276 to
                // 279), except 387, which is 1 less than 388. 271 is the ReferenceTable of the
                // first row appended below.
                shape.UpdateWalkVertex(walkVertex, new Key16(271), true);
                shape.UpdateWalkVertex(walkVertex, new Key16(387), false);
                shape.UpdateWalkVertex(walkVertex, new Key16(275), true);
                shape.UpdateWalkVertex(walkVertex, new Key16(279), false);
                shape.AddPolylineVector(new Key16(80));
                shape.AddPolylineVector(new Key16(176));
                shape.AddPolylineVector(new Key16(96));
                shape.AddPolylineVector(new Key16(84));
                // Six rows are appended to shape 4098's table, again without the station 767 row.
                // Tables 271, 396, 58, 94, 336 and 101 take the place of 272, 336, 58, 93, 344 and
                // 103 from the create branch.
                var tableRefShapeLine = shape.TableShapeLine;
                var tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.BeginPoint = 102.98302578021707d;
                tableItemRefShapeLine.EndPoint = -0.98025196198144936d;
                tableItemRefShapeLine.CustomCurve = 0d;
                tableItemRefShapeLine.StartKeyId = new Key16(367);
                tableItemRefShapeLine.EndKeyId = new Key16(373);
                tableItemRefShapeLine.CurveIndex = new Station32(354);
                tableItemRefShapeLine.ReferenceTable = new Key16(271);
                tableItemRefShapeLine.CurveTableColumn = 271;
                tableRefShapeLine.Add(tableItemRefShapeLine);
                tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.BeginPoint = 0.93543094537262981d;
                tableItemRefShapeLine.EndPoint = 0.66475325801326808d;
                tableItemRefShapeLine.CustomCurve = 0d;
                tableItemRefShapeLine.StartKeyId = new Key16(399);
                tableItemRefShapeLine.EndKeyId = new Key16(397);
                tableItemRefShapeLine.CurveIndex = new Station32(785);
                tableItemRefShapeLine.ReferenceTable = new Key16(396);
                tableItemRefShapeLine.CurveTableColumn = 396;
                tableRefShapeLine.Add(tableItemRefShapeLine);
                tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.BeginPoint = 101.35915044751853d;
                tableItemRefShapeLine.EndPoint = 0.58289228028045141d;
                tableItemRefShapeLine.CustomCurve = 0d;
                tableItemRefShapeLine.StartKeyId = new Key16(368);
                tableItemRefShapeLine.EndKeyId = new Key16(373);
                tableItemRefShapeLine.CurveIndex = new Station32(464);
                tableItemRefShapeLine.Location = Location32.Maximum(true);
                tableItemRefShapeLine.ReferenceTable = new Key16(58);
                tableItemRefShapeLine.CurveTableColumn = 58;
                tableRefShapeLine.Add(tableItemRefShapeLine);
                tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.LineLocationForMainLine = LineLocation.LeftHalf;
                tableItemRefShapeLine.BeginPoint = 101.70332422436106d;
                tableItemRefShapeLine.EndPoint = 0.55820493096580794d;
                tableItemRefShapeLine.CustomCurve = 0d;
                tableItemRefShapeLine.StartKeyId = new Key16(370);
                tableItemRefShapeLine.EndKeyId = new Key16(376);
                tableItemRefShapeLine.CurveIndex = new Station32(500);
                tableItemRefShapeLine.ReferenceTable = new Key16(94);
                tableItemRefShapeLine.CurveTableColumn = 94;
                tableRefShapeLine.Add(tableItemRefShapeLine);
                tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.LineLocationForMainLine = LineLocation.LeftHalf;
                tableItemRefShapeLine.BeginPoint = 0.089189925273238067d;
                tableItemRefShapeLine.EndPoint = 0.084275338857324225d;
                tableItemRefShapeLine.CustomCurve = 0d;
                tableItemRefShapeLine.StartKeyId = new Key16(357);
                tableItemRefShapeLine.EndKeyId = new Key16(355);
                tableItemRefShapeLine.CurveIndex = new Station32(548);
                tableItemRefShapeLine.ReferenceTable = new Key16(336);
                tableItemRefShapeLine.CurveTableColumn = 336;
                tableRefShapeLine.Add(tableItemRefShapeLine);
                tableItemRefShapeLine = tableRefShapeLine.NewTableItemRef();
                tableItemRefShapeLine.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                tableItemRefShapeLine.LineLocationForMainLine = LineLocation.RightHalf;
                tableItemRefShapeLine.BeginPoint = 102.29882417032666d;
                tableItemRefShapeLine.EndPoint = 1.0587984752420747d;
                tableItemRefShapeLine.CustomCurve = 0d;
                tableItemRefShapeLine.StartKeyId = new Key16(378);
                tableItemRefShapeLine.EndKeyId = new Key16(383);
                tableItemRefShapeLine.CurveIndex = new Station32(506);
                tableItemRefShapeLine.Location = Location32.Minimum(true);
                tableItemRefShapeLine.ReferenceTable = new Key16(101);
                tableItemRefShapeLine.CurveTableColumn = 101;
                // Last step of the method. Nothing is returned, so the result shows only through
                // the rows, size and shapes now held by shapeData.
                tableRefShapeLine.Add(tableItemRefShapeLine);
            }
        }
    }
}
