/*
 * Writes a fixed template into the given shape data. The formula, dimensioning, grading point and
 * fabric piece tables are filled on every call. After that, one single shape is added under a size
 * that is looked up by GUID, or created when missing. Every table follows the same cycle: fetch an
 * item or builder from the table, set its values, attach any child data created from it, then hand
 * it back through the table's add or set call. One formula GUID, one size GUID and several numeric
 * keys appear in more than one section, so a change to any of them has to be repeated wherever it
 * appears.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using IConcreteDimensioning = Lanvemex.Components.Data.PatternData.Tables.IConcreteDimensioningData;
using IDimensioningHorizontalArrowsLayerData = Lanvemex.Components.Data.PatternData.Tables.ITableItemRefDimensioning;
using IDimensioningLayerData = Lanvemex.Components.Data.PatternData.Tables.ISizeSpecificDimensioningData;
using IFabricPieceBuilder = Lanvemex.Components.Data.PatternData.Tables.ITableItemRefFabricPiece;
using IGradingPointBuilder = Lanvemex.Components.Data.PatternData.Tables.ITableItemRefGradingPoint;
using IProtectionRowsRefBuilder = Lanvemex.Components.Data.Templates.FabricPieceProtectionRows;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// GuidAttribute gives the type a fixed identity for Type.GUID and for COM interop, in place of
    /// a generated one. Changing this value changes that identity for anything that resolves the
    /// setter by it.
    /// </summary>
    [Guid("df4e421f-e6cf-4002-9ffd-46ff4eb84682")]
    public sealed class TelrozoTemplateSetter110 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Runs five sections in fixed order: formulas, dimensionings, grading points, fabric
        /// piece, then shape geometry. Only the last section checks what already exists; the first
        /// four write on every call. A null shapeData throws a NullReferenceException at the first
        /// GetFormula call, before anything is written.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            /*Anchor and Grainline*/
            ITableRefFormula rd = shapeData.GetFormula();


            // First formula item. It is handed back to the table with AddTableItemRefFormulaOf
            // only after its size-specific data is attached, so the table receives the item with
            // every value below already set.
            var formula5IdItemRef = rd.GetTableItemRefFormulaOf();
            // Only this first entry turns notes on, and it is the only one of the five formula
            // entries that gets no formula id.
            formula5IdItemRef.SetWithNotes(true);
            // This title GUID is the same value given as the formula GUID to all five
            // size-specific data blocks and to the fabric piece. Editing it here without editing
            // those leaves the entries pointing at different formulas.
            formula5IdItemRef.SetTextGenTitleGuid("0f8a26f1-2f3f-46af-8ea3-6704faf10f6c");
            // The NameB GUID equals the size GUID searched for and assigned further down, and the
            // fabric piece's title GUID. The three values have to stay identical.
            formula5IdItemRef.SetNameBGuid("eb3b32ad-4bb6-43e7-a901-d5b3b205b5e6");
            formula5IdItemRef.SetNameA("Anchor - X");

            // Size-specific data is created from the item and then attached back to the same item.
            // Sort numbers run 9000, 9001, 9002, 9003, 9004 across the five formula entries in the
            // order they are added, so a new entry placed between them needs a number in that
            // range.
            var formulaFormulaData = formula5IdItemRef.CreateSizeSpecificMeasurementOrFormulaData();
            formulaFormulaData.SetFormulaGuid(new Guid("0f8a26f1-2f3f-46af-8ea3-6704faf10f6c"));
            formulaFormulaData.SetSortNo(9000);

            formula5IdItemRef.SetSizeSpecificMeasurementOrFormulaData(formulaFormulaData);
            rd.AddTableItemRefFormulaOf(formula5IdItemRef);

            // Each later entry fetches the formula table from shapeData again. Whichever reference
            // each block fetches, the XA, -XA, USER 2 and XA x SCALE entries are all added through
            // formulaFormula.
            var formulaFormula = shapeData.GetFormula();
            var formulaItemRef = formulaFormula.GetTableItemRefFormulaOf();
            formulaItemRef.SetFormulaId("XA");
            // XA uses three references, 4007, 5815 and 8326, each with the flag true. The same
            // three numbers reappear as point A ids in the grading points below (Anchor, AT - p,
            // XA - p and others), so renumbering on one side means renumbering on the other.
            formulaItemRef.SetUsedMeasurementOrFormulaReferences(new[]
            {
                new UsedMeasurementOrFormulaReference(true, new Key16(4007)),
                new UsedMeasurementOrFormulaReference(true, new Key16(5815)),
                new UsedMeasurementOrFormulaReference(true, new Key16(8326))
            });
            // A precision of 1 is set only on the XA and -XA entries. USER 2 and XA x SCALE never
            // call SetPreComma and keep whatever the item starts with.
            formulaItemRef.SetPreComma(1);
            formulaItemRef.SetNameB("Palette");
            formulaItemRef.SetNameA("X");

            var measurementsFormulaData = formulaItemRef.CreateSizeSpecificMeasurementOrFormulaData();
            measurementsFormulaData.SetFormulaGuid(new Guid("0f8a26f1-2f3f-46af-8ea3-6704faf10f6c"));
            measurementsFormulaData.SetSortNo(9001);

            formulaItemRef.SetSizeSpecificMeasurementOrFormulaData(measurementsFormulaData);

            formulaFormula.AddTableItemRefFormulaOf(formulaItemRef);



            var formulaFormulaD = shapeData.GetFormula();
            var formulaItemRefD = formulaFormulaD.GetTableItemRefFormulaOf();
            // The -XA references 4016, 5824 and 8335 are each nine above the matching XA
            // reference; for example, 4007 + 9 = 4016 and 8326 + 9 = 8335. 5824 also serves as a
            // grading point dependency target below.
            formulaItemRefD.SetFormulaId("-XA");
            formulaItemRefD.SetUsedMeasurementOrFormulaReferences(new[]
            {
                new UsedMeasurementOrFormulaReference(true, new Key16(4016)),
                new UsedMeasurementOrFormulaReference(true, new Key16(5824)),
                new UsedMeasurementOrFormulaReference(true, new Key16(8335))
            });
            formulaItemRefD.SetPreComma(1);
            formulaItemRefD.SetNameB("Palette");
            // The display name differs from the formula id; the name -XT is the one reused by
            // shape lines and marks further down.
            formulaItemRefD.SetNameA("-XT");

            var measurementsFormulaDataD = formulaItemRefD.CreateSizeSpecificMeasurementOrFormulaData();
            measurementsFormulaDataD.SetFormulaGuid(new Guid("0f8a26f1-2f3f-46af-8ea3-6704faf10f6c"));
            measurementsFormulaDataD.SetSortNo(9002);

            formulaItemRefD.SetSizeSpecificMeasurementOrFormulaData(measurementsFormulaDataD);

            formulaFormula.AddTableItemRefFormulaOf(formulaItemRefD);

            var formulaFormulaUser = shapeData.GetFormula();
            var formulaItemRefUser = formulaFormulaUser.GetTableItemRefFormulaOf();
            // USER 2 carries only an id, names and size-specific data: no references and no
            // precision. Its name returns in the shape line and mark called -XT x USER 2.
            formulaItemRefUser.SetFormulaId("USER 2");
            formulaItemRefUser.SetNameB("Palette");
            formulaItemRefUser.SetNameA("USER 2");
            var measurementsFormulaDataUser = formulaItemRefUser.CreateSizeSpecificMeasurementOrFormulaData();
            measurementsFormulaDataUser.SetFormulaGuid(new Guid("0f8a26f1-2f3f-46af-8ea3-6704faf10f6c"));
            measurementsFormulaDataUser.SetSortNo(9003);
            formulaItemRefUser.SetSizeSpecificMeasurementOrFormulaData(measurementsFormulaDataUser);

            formulaFormula.AddTableItemRefFormulaOf(formulaItemRefUser);

            var formulaFormulaScale = shapeData.GetFormula();
            var formulaItemRefScale = formulaFormulaScale.GetTableItemRefFormulaOf();
            // XA x SCALE is set up like USER 2, with only id, names and data. Its name is reused
            // by a dimensioning-free shape line and by marks in the first shape branch.
            formulaItemRefScale.SetFormulaId("XA x SCALE");
            formulaItemRefScale.SetNameB("Palette");
            formulaItemRefScale.SetNameA("XA x SCALE");
            var measurementsFormulaDataScale = formulaItemRefScale.CreateSizeSpecificMeasurementOrFormulaData();
            measurementsFormulaDataScale.SetFormulaGuid(new Guid("0f8a26f1-2f3f-46af-8ea3-6704faf10f6c"));
            measurementsFormulaDataScale.SetSortNo(9004);
            formulaItemRefScale.SetSizeSpecificMeasurementOrFormulaData(measurementsFormulaDataScale);

            formulaFormula.AddTableItemRefFormulaOf(formulaItemRefScale);

            /*Dimensionings*/
            ITableRefDimensioning dg = shapeData.GetDimensioning();
            // First of six horizontal-arrow layers. Each layer is fetched from dg, filled, and
            // returned with SetDimensioningHorizontalArrowsLayerData before the next one is
            // fetched. This layer alone uses text scale 10.0 and sets none of the align-side keys.
            IDimensioningHorizontalArrowsLayerData dimensioning = dg.GetDimensioningHorizontalArrowsLayerData();
            dimensioning.SetTextScaleInPtPerMm(10.0);
            // Unit kind 1 is cast from a plain number. All six layers use the same value.
            dimensioning.SetTextUnitKind((DimensioningUnitKind)1);

            // Layer geometry: start -10 and end 10 on y 0 give a span of 20; the text sits at x 5.
            // The concrete count of 2 matches the two entries attached below. Every layer keeps
            // its count equal to its attached entries: 2, 2, 2, 5, 2 and 1.
            IDimensioningLayerData dimData = dimensioning.CreateDimensioningLayerData();
            dimData.SetStartPos(new Position<int>(-10, 0));
            dimData.SetEndPos(new Position<int>(10, 0));
            dimData.SetTextPos(new Position<int>(5, 0));
            dimData.SetConcreteDimensioningsCount(2);
            dimensioning.SetDimensioningLayerData(dimData);

            // Concrete entries are created from the layer builder but attached to the layer data.
            // Both hit at x 10, the end of the span, one at y -2 and one at y +2, with ids 1 and 2
            // and text 10.0.
            IConcreteDimensioning dimDataD = dimensioning.CreateConcreteDimensioning();
            dimDataD.SetHitPos(new Position<int>(10, -2));
            dimDataD.SetTextString1("10.0");
            dimDataD.SetDimensioningId(1);
            dimDataD.SetAlignmentAngleDegree(0.0);
            dimData.SetConcreteDimensioning(dimDataD);

            IConcreteDimensioning dimDataE = dimensioning.CreateConcreteDimensioning();
            dimDataE.SetHitPos(new Position<int>(10, 2));
            dimDataE.SetTextString1("10.0");
            dimDataE.SetDimensioningId(2);
            dimDataE.SetAlignmentAngleDegree(0.0);
            dimData.SetConcreteDimensioning(dimDataE);

            // Hands the finished layer back to the dimensioning table. Only after this is the
            // variable set aside and the next layer fetched.
            dg.SetDimensioningHorizontalArrowsLayerData(dimensioning);

            IDimensioningHorizontalArrowsLayerData dimensioningABuilder = dg.GetDimensioningHorizontalArrowsLayerData();
            // Layers two to six all span -43 to 43, a length of 86, with text at x 20. They all
            // point their align side at keys 388 and 512 with the align-side flag on. Text scales
            // alternate between 1.315 and 2.275.
            dimensioningABuilder.SetTextScaleInPtPerMm(1.315);
            dimensioningABuilder.SetTextUnitKind((DimensioningUnitKind)1);
            dimensioningABuilder.SetAlignSideFlag(true);
            dimensioningABuilder.SetTextLeftBoolFlag(false);
            dimensioningABuilder.SetAlignSideMeasurementsDataRecXKeyInShape(388);
            dimensioningABuilder.SetAlignSideFormulaDataRecXKeyInShape(512);

            IDimensioningLayerData dimDataA = dimensioningABuilder.CreateDimensioningLayerData();
            dimDataA.SetStartPos(new Position<int>(-43, 0));
            dimDataA.SetEndPos(new Position<int>(43, 0));
            dimDataA.SetTextPos(new Position<int>(20, 0));
            dimDataA.SetConcreteDimensioningsCount(2);
            dimensioningABuilder.SetDimensioningLayerData(dimDataA);

            IConcreteDimensioning dimDataC = dimensioningABuilder.CreateConcreteDimensioning();
            dimDataC.SetHitPos(new Position<int>(43, -2));
            dimDataC.SetTextString1("10.1");
            // Dimensioning ids across the six layers are 1, 2, 3, 4, 400, 5, 401, 6, 15, 14, 407,
            // 402, 7 and 404. No id repeats.
            dimDataC.SetDimensioningId(3);
            dimDataC.SetAlignmentAngleDegree(0.0);
            dimDataA.SetConcreteDimensioning(dimDataC);

            IConcreteDimensioning dimDataB = dimensioningABuilder.CreateConcreteDimensioning();
            dimDataB.SetHitPos(new Position<int>(43, 2));
            dimDataB.SetTextString1("10.1");
            dimDataB.SetDimensioningId(4);
            dimDataB.SetAlignmentAngleDegree(0.0);
            dimDataA.SetConcreteDimensioning(dimDataB);

            dg.SetDimensioningHorizontalArrowsLayerData(dimensioningABuilder);

            // Third layer, with scale 2.275 and the text-left flag off. Otherwise it mirrors the
            // second layer except for its texts and ids.
            IDimensioningHorizontalArrowsLayerData dimensioningABuilder1 = dg.GetDimensioningHorizontalArrowsLayerData();
            dimensioningABuilder1.SetTextScaleInPtPerMm(2.275);
            dimensioningABuilder1.SetTextLeftBoolFlag(false);
            dimensioningABuilder1.SetTextUnitKind((DimensioningUnitKind)1);
            dimensioningABuilder1.SetAlignSideFlag(true);
            dimensioningABuilder1.SetAlignSideMeasurementsDataRecXKeyInShape(388);
            dimensioningABuilder1.SetAlignSideFormulaDataRecXKeyInShape(512);

            IDimensioningLayerData dimDataA1 = dimensioningABuilder1.CreateDimensioningLayerData();
            dimDataA1.SetStartPos(new Position<int>(-43, 0));
            dimDataA1.SetEndPos(new Position<int>(43, 0));
            dimDataA1.SetTextPos(new Position<int>(20, 0));
            dimDataA1.SetConcreteDimensioningsCount(2);
            dimensioningABuilder1.SetDimensioningLayerData(dimDataA1);

            IConcreteDimensioning dimDataC1 = dimensioningABuilder1.CreateConcreteDimensioning();
            dimDataC1.SetHitPos(new Position<int>(43, -2));
            dimDataC1.SetTextString1("10.2");
            // From this layer on, the entry at y -2 takes an id in the 400s (400, 401, 402, 404)
            // and the entry at y +2 takes a small id (5, 6, 7). In the second layer the pair was 3
            // and 4.
            dimDataC1.SetDimensioningId(400);
            dimDataC1.SetAlignmentAngleDegree(0.0);
            dimDataA1.SetConcreteDimensioning(dimDataC1);

            IConcreteDimensioning dimDataB1 = dimensioningABuilder1.CreateConcreteDimensioning();
            dimDataB1.SetHitPos(new Position<int>(43, 2));
            dimDataB1.SetTextString1("10.2");
            dimDataB1.SetDimensioningId(5);
            dimDataB1.SetAlignmentAngleDegree(0.0);
            dimDataA1.SetConcreteDimensioning(dimDataB1);

            dg.SetDimensioningHorizontalArrowsLayerData(dimensioningABuilder1);

            IDimensioningHorizontalArrowsLayerData dimensioningABuilder2 = dg.GetDimensioningHorizontalArrowsLayerData();
            dimensioningABuilder2.SetTextScaleInPtPerMm(1.315);
            dimensioningABuilder2.SetTextLeftBoolFlag(false);
            dimensioningABuilder2.SetTextUnitKind((DimensioningUnitKind)1);
            dimensioningABuilder2.SetAlignSideFlag(true);
            // Layers four to six add a layout position number (1, 2 and 8) and union key side 389.
            // The first three layers set neither.
            dimensioningABuilder2.SetLayoutPositionNumber(1);
            dimensioningABuilder2.SetUnionKeySideInShape(new Key16(389));
            dimensioningABuilder2.SetAlignSideMeasurementsDataRecXKeyInShape(388);
            dimensioningABuilder2.SetAlignSideFormulaDataRecXKeyInShape(512);

            IDimensioningLayerData dimDataA2 = dimensioningABuilder2.CreateDimensioningLayerData();
            dimDataA2.SetStartPos(new Position<int>(-43, 0));
            dimDataA2.SetEndPos(new Position<int>(43, 0));
            dimDataA2.SetTextPos(new Position<int>(20, 0));
            // Five entries are declared here, and five are attached below: the usual two
            // horizontal ones, two vertical ones and one extra horizontal one.
            dimDataA2.SetConcreteDimensioningsCount(5);
            dimensioningABuilder2.SetDimensioningLayerData(dimDataA2);

            IConcreteDimensioning dimDataC2 = dimensioningABuilder2.CreateConcreteDimensioning();
            dimDataC2.SetHitPos(new Position<int>(43, -2));
            dimDataC2.SetTextString1("10.3");
            dimDataC2.SetDimensioningId(401);
            dimDataC2.SetAlignmentAngleDegree(0.0);
            dimDataA2.SetConcreteDimensioning(dimDataC2);

            IConcreteDimensioning dimDataB2 = dimensioningABuilder2.CreateConcreteDimensioning();
            dimDataB2.SetHitPos(new Position<int>(43, 2));
            dimDataB2.SetTextString1("10.3");
            dimDataB2.SetDimensioningId(6);
            dimDataB2.SetAlignmentAngleDegree(0.0);
            dimDataA2.SetConcreteDimensioning(dimDataB2);


            // The vertical entries use angle 90. This one, at y 0, fills TextString1; the next
            // one, at y -5, fills TextString2 instead.
            IConcreteDimensioning dimDataV2 = dimensioningABuilder2.CreateConcreteDimensioning();
            dimDataV2.SetHitPos(new Position<int>(43, 0));
            dimDataV2.SetTextString1("10.10.3");
            dimDataV2.SetDimensioningId(15);
            dimDataV2.SetAlignmentAngleDegree(90.0);
            dimDataA2.SetConcreteDimensioning(dimDataV2);


            IConcreteDimensioning dimDataV2_1 = dimensioningABuilder2.CreateConcreteDimensioning();
            dimDataV2_1.SetHitPos(new Position<int>(43, -5));
            dimDataV2_1.SetTextString2("10.10.3 - 10.10.3");
            dimDataV2_1.SetDimensioningId(14);
            dimDataV2_1.SetAlignmentAngleDegree(90.0);
            dimDataA2.SetConcreteDimensioning(dimDataV2_1);

            // The fifth entry, at y +5, has id 407. Its text joins the text values of this layer
            // and the two before it, plus the first layer's 10, in descending order.
            IConcreteDimensioning dimDataB2_1 = dimensioningABuilder2.CreateConcreteDimensioning();
            dimDataB2_1.SetHitPos(new Position<int>(43, 5));
            dimDataB2_1.SetTextString1("10.3 - 10.2 - 10.1 - 10");
            dimDataB2_1.SetDimensioningId(407);
            dimDataB2_1.SetAlignmentAngleDegree(0.0);
            dimDataA2.SetConcreteDimensioning(dimDataB2_1);

            dg.SetDimensioningHorizontalArrowsLayerData(dimensioningABuilder2);

            IDimensioningHorizontalArrowsLayerData dimensioningABuilder3 = dg.GetDimensioningHorizontalArrowsLayerData();
            dimensioningABuilder3.SetTextScaleInPtPerMm(2.275);
            // Layers five and six set the text-left flag to true and move the text position to y
            // -5. The earlier layers keep the flag false, or leave it unset, with the text at y 0.
            dimensioningABuilder3.SetTextLeftBoolFlag(true);
            dimensioningABuilder3.SetTextUnitKind((DimensioningUnitKind)1);
            dimensioningABuilder3.SetAlignSideFlag(true);
            dimensioningABuilder3.SetLayoutPositionNumber(2);
            dimensioningABuilder3.SetUnionKeySideInShape(new Key16(389));
            dimensioningABuilder3.SetAlignSideMeasurementsDataRecXKeyInShape(388);
            dimensioningABuilder3.SetAlignSideFormulaDataRecXKeyInShape(512);

            IDimensioningLayerData dimDataA3 = dimensioningABuilder3.CreateDimensioningLayerData();
            dimDataA3.SetStartPos(new Position<int>(-43, 0));
            dimDataA3.SetEndPos(new Position<int>(43, 0));
            dimDataA3.SetTextPos(new Position<int>(20, -5));
            // In layer five the two entries carry different texts, 10.4 below and 10.5 above. In
            // every other layer both horizontal entries share one text.
            dimDataA3.SetConcreteDimensioningsCount(2);
            dimensioningABuilder3.SetDimensioningLayerData(dimDataA3);

            IConcreteDimensioning dimDataC3 = dimensioningABuilder3.CreateConcreteDimensioning();
            dimDataC3.SetHitPos(new Position<int>(43, -2));
            dimDataC3.SetTextString1("10.4");
            dimDataC3.SetDimensioningId(402);
            dimDataC3.SetAlignmentAngleDegree(0.0);
            dimDataA3.SetConcreteDimensioning(dimDataC3);

            IConcreteDimensioning dimDataB3 = dimensioningABuilder3.CreateConcreteDimensioning();
            dimDataB3.SetHitPos(new Position<int>(43, 2));
            dimDataB3.SetTextString1("10.5");
            dimDataB3.SetDimensioningId(7);
            dimDataB3.SetAlignmentAngleDegree(0.0);
            dimDataA3.SetConcreteDimensioning(dimDataB3);
            dg.SetDimensioningHorizontalArrowsLayerData(dimensioningABuilder3);

            IDimensioningHorizontalArrowsLayerData dimensioningABuilder4 = dg.GetDimensioningHorizontalArrowsLayerData();
            dimensioningABuilder4.SetTextScaleInPtPerMm(2.275);
            dimensioningABuilder4.SetTextLeftBoolFlag(true);
            dimensioningABuilder4.SetTextUnitKind((DimensioningUnitKind)1);
            dimensioningABuilder4.SetAlignSideFlag(true);
            dimensioningABuilder4.SetLayoutPositionNumber(8);
            // Only the last layer sets TextERelKey, here 1999. It is also the only layer with a
            // single concrete entry, id 404, matching its count of 1.
            dimensioningABuilder4.SetTextERelKey(new Key16(1999));
            dimensioningABuilder4.SetUnionKeySideInShape(new Key16(389));
            dimensioningABuilder4.SetAlignSideMeasurementsDataRecXKeyInShape(388);
            dimensioningABuilder4.SetAlignSideFormulaDataRecXKeyInShape(512);

            IDimensioningLayerData dimDataA4 = dimensioningABuilder4.CreateDimensioningLayerData();
            dimDataA4.SetStartPos(new Position<int>(-43, 0));
            dimDataA4.SetEndPos(new Position<int>(43, 0));
            dimDataA4.SetTextPos(new Position<int>(20, -5));
            dimDataA4.SetConcreteDimensioningsCount(1);
            dimensioningABuilder4.SetDimensioningLayerData(dimDataA4);

            IConcreteDimensioning dimDataA4_1 = dimensioningABuilder4.CreateConcreteDimensioning();
            dimDataA4_1.SetHitPos(new Position<int>(43, -2));
            dimDataA4_1.SetTextString1("10.7");
            dimDataA4_1.SetDimensioningId(404);
            dimDataA4_1.SetAlignmentAngleDegree(0.0);
            dimDataA4.SetConcreteDimensioning(dimDataA4_1);
            dg.SetDimensioningHorizontalArrowsLayerData(dimensioningABuilder4);

            /*Grading Points*/
            ITableRefGradingPoint df = shapeData.GetGradingPoint();
            // Ten grading points follow, with sort numbers 9000 to 9009, all with NameB Palette.
            // Only the first six carry dependencies; the rest carry names alone.
            IGradingPointBuilder gradingPoint = df.GetGradingPointBuilder();
            gradingPoint.SetSortNo(9000L);
            // A dependency is created from the point builder with a kind and an orientation. Its
            // point A id is then set, and the dependency is set back on the same builder.
            IGradingPointDependencyRef dependencyPer =
                gradingPoint.CreateGradingPointDependencyRef(GradingPointDependendyKind.PointPercent,
                    GradingPointDependencyOrientation.OnBothAxis);
            dependencyPer.SetPointAGradingPointIdInShape(4007);
            gradingPoint.SetGradingPointDependendy(dependencyPer);
            gradingPoint.SetNameA("Anchor");
            gradingPoint.SetNameB("Palette");
            // The builder is handed back before the variable is reassigned to the next builder. A
            // setter called on gradingPoint after this point would write to the next point, not
            // this one.
            df.SetGradingPointBuilder(gradingPoint);

            gradingPoint = df.GetGradingPointBuilder();
            gradingPoint.SetSortNo(9001L);

            // Unlike the Anchor point, this dependency uses orientation First rather than both
            // axes. It targets 5824, one of the -XA formula references.
            IGradingPointDependencyRef dependencyFirstSize1 =
                gradingPoint.CreateGradingPointDependencyRef(GradingPointDependendyKind.PointPercent,
                    GradingPointDependencyOrientation.First);
            dependencyFirstSize1.SetPointAGradingPointIdInShape(5824);
            gradingPoint.SetGradingPointDependendy(dependencyFirstSize1);

            gradingPoint.SetNameA("XT - p");
            gradingPoint.SetNameB("Palette");
            df.SetGradingPointBuilder(gradingPoint);

            gradingPoint = df.GetGradingPointBuilder();
            gradingPoint.SetSortNo(9002L);

            IGradingPointDependencyRef dependencyForward =
                gradingPoint.CreateGradingPointDependencyRef(GradingPointDependendyKind.PointPercent,
                    GradingPointDependencyOrientation.OnBothAxis);
            // AT - p and XA - p use both axes and target 5815 and 8326, the second and third XA
            // formula references.
            dependencyForward.SetPointAGradingPointIdInShape(5815);

            gradingPoint.SetGradingPointDependendy(dependencyForward);
            gradingPoint.SetNameA("AT - p");
            gradingPoint.SetNameB("Palette");
            df.SetGradingPointBuilder(gradingPoint);

            gradingPoint = df.GetGradingPointBuilder();
            gradingPoint.SetSortNo(9003L);

            IGradingPointDependencyRef dependencyReverse =
                gradingPoint.CreateGradingPointDependencyRef(GradingPointDependendyKind.PointPercent,
                    GradingPointDependencyOrientation.OnBothAxis);
            dependencyReverse.SetPointAGradingPointIdInShape(8326);

            gradingPoint.SetGradingPointDependendy(dependencyReverse);
            gradingPoint.SetNameA("XA - p");
            gradingPoint.SetNameB("Palette");
            df.SetGradingPointBuilder(gradingPoint);

            gradingPoint = df.GetGradingPointBuilder();
            gradingPoint.SetSortNo(9004L);

            // This point gets two dependencies in sequence: a PointPercent with orientation Half
            // on 4007, then a Delta with orientation First on 5824. Swapping the two calls changes
            // the order in which the builder receives them.
            IGradingPointDependencyRef dependencyPercentHalf =
                gradingPoint.CreateGradingPointDependencyRef(GradingPointDependendyKind.PointPercent,
                    GradingPointDependencyOrientation.Half);
            dependencyPercentHalf.SetPointAGradingPointIdInShape(4007);
            gradingPoint.SetGradingPointDependendy(dependencyPercentHalf);

            IGradingPointDependencyRef dependencyFirstSize =
                gradingPoint.CreateGradingPointDependencyRef(GradingPointDependendyKind.Delta,
                    GradingPointDependencyOrientation.First);
            dependencyFirstSize.SetPointAGradingPointIdInShape(5824);
            gradingPoint.SetGradingPointDependendy(dependencyFirstSize);

            gradingPoint.SetNameA("XT");
            gradingPoint.SetNameB("Palette");
            df.SetGradingPointBuilder(gradingPoint);

            gradingPoint = df.GetGradingPointBuilder();
            gradingPoint.SetSortNo(9005L);

            // This point gets three dependencies: a PointPercent with orientation First on 4007,
            // then the two optimal-graded-size kinds, both with orientation None, on 5815 and
            // 5824.
            IGradingPointDependencyRef dependencyOptimaliHalf =
                gradingPoint.CreateGradingPointDependencyRef(GradingPointDependendyKind.PointPercent,
                    GradingPointDependencyOrientation.First);
            dependencyOptimaliHalf.SetPointAGradingPointIdInShape(4007);
            gradingPoint.SetGradingPointDependendy(dependencyOptimaliHalf);

            IGradingPointDependencyRef dependencyOptimali =
                gradingPoint.CreateGradingPointDependencyRef(GradingPointDependendyKind.OptimalGradedSize,
                    GradingPointDependencyOrientation.None);
            dependencyOptimali.SetPointAGradingPointIdInShape(5815);
            gradingPoint.SetGradingPointDependendy(dependencyOptimali);

            IGradingPointDependencyRef dependencyOptimali2 =
                gradingPoint.CreateGradingPointDependencyRef(GradingPointDependendyKind.OptimalGradedSize2,
                    GradingPointDependencyOrientation.None);
            dependencyOptimali2.SetPointAGradingPointIdInShape(5824);
            gradingPoint.SetGradingPointDependendy(dependencyOptimali2);


            gradingPoint.SetNameA("AT- Opt-p");
            gradingPoint.SetNameB("Palette");
            df.SetGradingPointBuilder(gradingPoint);

            // Points 9006 to 9009 receive only names and a sort number. Two of them differ only by
            // the spacing around the dash in their NameA.
            gradingPoint = df.GetGradingPointBuilder();
            gradingPoint.SetSortNo(9006L);

            gradingPoint.SetNameA("AT");
            gradingPoint.SetNameB("Palette");
            df.SetGradingPointBuilder(gradingPoint);

            gradingPoint = df.GetGradingPointBuilder();
            gradingPoint.SetSortNo(9007L);

            gradingPoint.SetNameA("Half XT- AT");
            gradingPoint.SetNameB("Palette");
            df.SetGradingPointBuilder(gradingPoint);

            gradingPoint = df.GetGradingPointBuilder();
            gradingPoint.SetSortNo(9008L);

            gradingPoint.SetNameA("Half XT- AT --");
            gradingPoint.SetNameB("Palette");
            df.SetGradingPointBuilder(gradingPoint);

            gradingPoint = df.GetGradingPointBuilder();
            gradingPoint.SetSortNo(9009L);

            gradingPoint.SetNameA("Half XT - AT --");
            gradingPoint.SetNameB("Palette");
            df.SetGradingPointBuilder(gradingPoint);


            /*Orig Pieces*/
            ITableRefFabricPiece dj = shapeData.GetFabricPiece();
            // One fabric piece. Its single-shape kind 10 and linking row position 1 are cast from
            // plain numbers. Sort 9003 matches the USER 2 formula's sort. Its title GUID is the
            // size GUID and its formula GUID is the template's formula GUID.
            IFabricPieceBuilder fabricPiece = dj.GetFabricPieceBuilder();
            fabricPiece.SetSingleShapeKind((SingleShapeKind)10);
            fabricPiece.SetSortNo(9003);
            fabricPiece.SetTextGenTitleGuid("eb3b32ad-4bb6-43e7-a901-d5b3b205b5e6");
            fabricPiece.SetFormulaGuid(new Guid("0f8a26f1-2f3f-46af-8ea3-6704faf10f6c"));
            fabricPiece.SetLinkingRowPositionKind((LinkingRowPositionKind)1);
            // Two protection rows are each created from the piece, marked as shown and given their
            // own builder GUID. They are then stored in slot 1 and slot 2, before the
            // division-size GUID and an orientation of 90 degrees are set.
            IProtectionRowsRefBuilder protectionRow1 = fabricPiece.CreateProtectionRowsRefBuilder();
            protectionRow1.SetIsShown(true);
            protectionRow1.SetProtectionRowsBuilderGuid(new Guid("0b115de7-6d30-4217-8d85-8a6cedbe7dfa"));
            fabricPiece.SetProtectionRow1(protectionRow1);
            IProtectionRowsRefBuilder protectionRow2 = fabricPiece.CreateProtectionRowsRefBuilder();
            protectionRow2.SetIsShown(true);
            protectionRow2.SetProtectionRowsBuilderGuid(new Guid("574147fc-e2dc-4375-b132-7711aaec5816"));
            fabricPiece.SetProtectionRow2(protectionRow2);
            fabricPiece.SetDivisionSizeMeasurementDataRecGuid(new Guid("73cebc11-32c0-4c00-b4fe-52e4841f5614"));
            fabricPiece.SetOrientationRelativeDegree(90);
            dj.Add(fabricPiece);
            // FirstOrDefault returns null when no shape size carries this GUID, which is what
            // sends control into the creation block below.
            IShapeSize orig = shapeData.GetShapeSizes().FirstOrDefault(s => s.GetSizeGuid() == new Guid("eb3b32ad-4bb6-43e7-a901-d5b3b205b5e6"));
            if (orig == null)
            {
                // Creates the size under a fixed string id and marks it as the default. The size
                // GUID set next must equal the GUID searched for above, so the lookup can find
                // this size on a later call instead of adding another one.
                orig = shapeData.AddChild("EA64D300-02CB-486E-84DE-5E81BC90792E");
                orig.SetIsDefault(true);
                orig.SetSizeGuid(new Guid("eb3b32ad-4bb6-43e7-a901-d5b3b205b5e6"));
            }

            // Only one of three shapes is added per call. The shape is picked by the first child
            // key missing from the size, checked in the order 447856, 447860, 447872. Example: if
            // the size holds 447856 but not 447860, the second branch runs. If all three keys are
            // present, nothing is added. Children are enumerated afresh in each condition.
            if (!orig.GetChildren().Any(node => node.MetaData.Key.Key == 447856))
            {
                // First shape: sort 900 and input type 1. The other two branches use 600 and 700
                // with input type 0.
                ISingleShape sh = shapeData.AddChild(orig, "034D6598-04DB-44C9-BA85-5CE9CF546AF9");
                IShapeElement shE = sh.GetShapeElement();
                // Range 448132 to 448136. Then seventeen union keys from 448140 to 448204 in steps
                // of 4: (448204 - 448140) / 4 + 1 = 17. The mirrored element further down
                // continues the same sequence from 448208.
                sh.AddFromTo(448132, 448136);
                sh.SetShapeInputType((ShapeInputType)1);
                sh.SetSortNo(900);
                IShapeElement shEl = sh.GetShapeElement();
                shEl.SetSymetricalType(0);
                shEl.AddUnionKeyOrIdOf(new Key16(448140));
                shEl.AddUnionKeyOrIdOf(new Key16(448144));
                shEl.AddUnionKeyOrIdOf(new Key16(448148));
                shEl.AddUnionKeyOrIdOf(new Key16(448152));
                shEl.AddUnionKeyOrIdOf(new Key16(448156));
                shEl.AddUnionKeyOrIdOf(new Key16(448160));
                shEl.AddUnionKeyOrIdOf(new Key16(448164));
                shEl.AddUnionKeyOrIdOf(new Key16(448168));
                shEl.AddUnionKeyOrIdOf(new Key16(448172));
                shEl.AddUnionKeyOrIdOf(new Key16(448176));
                shEl.AddUnionKeyOrIdOf(new Key16(448180));
                shEl.AddUnionKeyOrIdOf(new Key16(448184));
                shEl.AddUnionKeyOrIdOf(new Key16(448188));
                shEl.AddUnionKeyOrIdOf(new Key16(448192));
                shEl.AddUnionKeyOrIdOf(new Key16(448196));
                shEl.AddUnionKeyOrIdOf(new Key16(448200));
                shEl.AddUnionKeyOrIdOf(new Key16(448204));
                ITableRefShapeLine shLR = sh.GetTableRefShapeLine();
                // The Main line is the only one here with absolute mm deltas, a point key and a
                // base-angle key. Its UnionKeyInShape and DeltaRelDoubleAbsPart are both 400, a
                // pairing kept by the filled lines further down.
                ITableItemRefShapeLine lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetPointRelKey(new Key16(400));
                lines.SetDeltaRelAbsXInMm(100);
                lines.SetDeltaRelAbsYInMm(100);
                lines.SetDeltaRelAngleInDegree(0);
                lines.SetDeltaRelAbsAngleFromBaseKeyInShape(300);
                lines.SetDeltaRelDoublePart(0.000001);
                lines.SetDeltaRelDoubleAbsPart(400);
                lines.SetUnionKeyInShape(400);
                lines.SetIsFilled(false);
                lines.SetSortNo(300);
                lines.SetMainLineType(0);
                // The text transformation data is fetched anew for each of the three settings, so
                // each call reaches the line's transformation object through the line itself.
                lines.GetLineTextTransformationData().SetPosDeltaRelXIn100Percent(0);
                lines.GetLineTextTransformationData().SetPosDeltaRelYIn100Percent(200);
                lines.GetLineTextTransformationData().SetRotateDeltaRelAngleInDegree(0);
                lines.SetTextGenTitleGuid(new Guid("34dff24c-8875-48d5-9d80-ee51198466ab"));
                lines.SetNameB("Palette");
                lines.SetNameA("Main");
                lines.SetKeyInShape(423);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                // Dependency lines keyed 424 to 427 are all relative to their line with main line
                // type 1. They differ in curve position (2000 or -2000), a 90-degree angle on 426,
                // and location 1 or 2.
                lines.SetMainLineType((ShapeMainLineType)1);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetRelativeToLine(true);
                lines.SetSortNo(310);
                lines.SetTextGenTitleGuid(new Guid("1050c014-a25a-439f-ac71-6366c9813a28"));
                lines.SetNameB("Palette");
                lines.SetNameA("Dependency X 100");
                lines.SetKeyInShape(424);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetMainLineType((ShapeMainLineType)1);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetCurveLinePositionIn100Percent(2000);
                lines.SetRelativeToLine(true);
                lines.SetSortNo(320);
                lines.SetTextGenTitleGuid(new Guid("abe8f13a-51bf-4284-abba-2b096747688c"));
                lines.SetNameB("Palette");
                lines.SetNameA("Dependency Y 100");
                lines.SetKeyInShape(425);
                lines.SetLineLocation((LineLocation)1);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetMainLineType((ShapeMainLineType)1);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetDeltaRelAngleInDegree(90);
                lines.SetRelativeToLine(true);
                lines.SetSortNo(330);
                lines.SetTextGenTitleGuid(new Guid("77942cee-10f4-4b53-b13b-4ef07ef55dfe"));
                lines.SetNameB("Palette");
                lines.SetNameA("Dependency Y -100");
                lines.SetKeyInShape(426);
                lines.SetLineLocation((LineLocation)2);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetMainLineType((ShapeMainLineType)1);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetCurveLinePositionIn100Percent(-2000);
                lines.SetRelativeToLine(true);
                lines.SetSortNo(340);
                lines.SetTextGenTitleGuid(new Guid("ff9b5a9f-eb89-4c43-a40a-106daad45b5c"));
                lines.SetNameB("Palette");
                lines.SetNameA("Dependency X -200");
                lines.SetKeyInShape(427);
                lines.SetLineLocation((LineLocation)2);
                shLR.AddTableItemRefShapeLine(lines);
                // Keys 428 to 443 set only relative mode, sort, title GUID, names and key. Sort
                // grows by 10 for each key: sort = 350 + (key - 428) × 10, so key 443 gets 350 +
                // 150 = 500.
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetRelativeToLine(true);
                lines.SetSortNo(350);
                lines.SetTextGenTitleGuid(new Guid("62e1f01b-0dd3-40a9-8c5e-b8f2a64dd004"));
                lines.SetNameB("Palette");
                lines.SetNameA("Dependency X 0 = Start");
                lines.SetKeyInShape(428);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetRelativeToLine(true);
                lines.SetSortNo(360);
                lines.SetTextGenTitleGuid(new Guid("366d3f60-4689-479d-86da-97c3c9caef4f"));
                lines.SetNameB("Palette");
                lines.SetNameA("Dependency Y 0 = Start");
                lines.SetKeyInShape(429);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetRelativeToLine(true);
                lines.SetSortNo(370);
                lines.SetTextGenTitleGuid(new Guid("de5f4b60-5e1b-4dee-8e29-835ec56f2e30"));
                lines.SetNameB("Palette");
                lines.SetNameA("Dependency Grid Base X");
                lines.SetKeyInShape(430);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetRelativeToLine(true);
                lines.SetSortNo(380);
                lines.SetTextGenTitleGuid(new Guid("132b449a-dae7-4d5c-8d5d-5d73ab67fe8b"));
                lines.SetNameB("Palette");
                // NameA repeats the name already used by key 429. Names are not unique here;
                // KeyInShape and the title GUID tell the two lines apart.
                lines.SetNameA("Dependency Y 0 = Start");
                lines.SetKeyInShape(431);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetRelativeToLine(true);
                lines.SetSortNo(390);
                lines.SetTextGenTitleGuid(new Guid("bc77087f-62ac-44da-beed-8342f11987d9"));
                lines.SetNameB("Palette");
                lines.SetNameA("Original Point 1");
                lines.SetKeyInShape(432);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetRelativeToLine(true);
                lines.SetSortNo(400);
                lines.SetTextGenTitleGuid(new Guid("b5a139be-a59d-4b34-ba83-cfc71b8a5fd0"));
                lines.SetNameB("Palette");
                lines.SetNameA("Original Point 2");
                lines.SetKeyInShape(433);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetRelativeToLine(true);
                lines.SetSortNo(410);
                lines.SetTextGenTitleGuid(new Guid("ca8ea16b-1f4a-4b07-8040-050ab62410cc"));
                lines.SetNameB("Palette");
                lines.SetNameA("Original Point 3");
                lines.SetKeyInShape(434);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetRelativeToLine(true);
                lines.SetSortNo(420);
                lines.SetTextGenTitleGuid(new Guid("34230d09-3c6f-46a3-abbe-b70938085ee2"));
                lines.SetNameB("Palette");
                lines.SetNameA("Original Point 4");
                lines.SetKeyInShape(435);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetRelativeToLine(true);
                lines.SetSortNo(430);
                lines.SetTextGenTitleGuid(new Guid("c0ec0d0e-57cd-4e96-8a94-55bc991a0134"));
                lines.SetNameB("Palette");
                lines.SetNameA("Original Point 5");
                lines.SetKeyInShape(436);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetRelativeToLine(true);
                lines.SetSortNo(440);
                lines.SetTextGenTitleGuid(new Guid("ef644d10-0535-4722-8607-f50b902bc6df"));
                lines.SetNameB("Palette");
                lines.SetNameA("Original Point 6");
                lines.SetKeyInShape(437);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetRelativeToLine(true);
                lines.SetSortNo(450);
                lines.SetTextGenTitleGuid(new Guid("ba8bed7e-0ec8-4b0d-8b64-b1a96d3d04e0"));
                lines.SetNameB("Palette");
                lines.SetNameA("Original Point 7");
                lines.SetKeyInShape(438);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetRelativeToLine(true);
                lines.SetSortNo(460);
                lines.SetTextGenTitleGuid(new Guid("8339d50e-60a0-44ba-99ef-850db46ce9e9"));
                lines.SetNameB("Palette");
                lines.SetNameA("Original Point 8");
                lines.SetKeyInShape(439);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetRelativeToLine(true);
                lines.SetSortNo(470);
                lines.SetTextGenTitleGuid(new Guid("a9a817f4-738f-4c7f-9238-9f375f43b670"));
                lines.SetNameB("Palette");
                lines.SetNameA("Dependency X 100 opt");
                lines.SetKeyInShape(440);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetRelativeToLine(true);
                lines.SetSortNo(480);
                lines.SetTextGenTitleGuid(new Guid("9b0b636b-b52d-411f-bb89-24f354c9a527"));
                lines.SetNameB("Palette");
                lines.SetNameA("Dependency Y -100 opt");
                lines.SetKeyInShape(441);
                lines.SetLineLocation((LineLocation)2);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetRelativeToLine(true);
                lines.SetSortNo(490);
                lines.SetTextGenTitleGuid(new Guid("f02fae89-316f-455a-9039-b9ee6c972eb3"));
                lines.SetNameB("Palette");
                lines.SetNameA("Dependency Y 0 opt");
                lines.SetKeyInShape(442);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetRelativeToLine(true);
                lines.SetSortNo(500);
                lines.SetTextGenTitleGuid(new Guid("762e33ef-5342-40b0-9761-58ff97d21fb3"));
                lines.SetNameB("Palette");
                lines.SetNameA("Dependency X 0 opt");
                lines.SetKeyInShape(443);
                shLR.AddTableItemRefShapeLine(lines);
                // The next line item is created before the mirrored shape element is filled, and
                // its own settings resume after the element's keys. The interleaving does not
                // change which item each setter reaches.
                lines = shLR.CreateTableItemRefShapeLine();
                IShapeElement shEl1 = sh.GetShapeElement();
                // The mirrored element uses mirror type 1 and eleven keys, 448208 to 448248 in
                // steps of 4: 40 / 4 + 1 = 11.
                shEl1.SetSymetricalType((ShapeMirrorType)1);
                shEl1.AddUnionKeyOrIdOf(new Key16(448208));
                shEl1.AddUnionKeyOrIdOf(new Key16(448212));
                shEl1.AddUnionKeyOrIdOf(new Key16(448216));
                shEl1.AddUnionKeyOrIdOf(new Key16(448220));
                shEl1.AddUnionKeyOrIdOf(new Key16(448224));
                shEl1.AddUnionKeyOrIdOf(new Key16(448228));
                shEl1.AddUnionKeyOrIdOf(new Key16(448232));
                shEl1.AddUnionKeyOrIdOf(new Key16(448236));
                shEl1.AddUnionKeyOrIdOf(new Key16(448240));
                shEl1.AddUnionKeyOrIdOf(new Key16(448244));
                shEl1.AddUnionKeyOrIdOf(new Key16(448248));
                // The XA line, keyed 411, is the only one here with a filter arrow and a second
                // abs part. It is filled, with union key 80 and abs parts 80 and 81.
                lines.SetDeltaRelAbsYInMm(4);
                lines.SetDeltaRelAngleInDegree(0);
                lines.SetDeltaRelAbsAngleFromBaseKeyInShape(200);
                lines.SetDeltaRelDoubleAbsPart(80);
                lines.SetDeltaRelDoubleAbsPart2(81);
                lines.SetUnionKeyInShape(80);
                lines.SetIsFilled(true);
                lines.SetHasFilterArrow(true);
                lines.SetNameB("Palette");
                lines.SetNameA("XA");
                lines.SetKeyInShape(411);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetLineLocation((LineLocation)1);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetIsFilled(true);
                lines.SetNameB("Palette");
                lines.SetNameA("XA");
                lines.SetKeyInShape(412);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetLineLocation((LineLocation)1);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetLineInputType((LineInputType)1);
                lines.SetDeltaRelDoublePart(2.68);
                lines.SetDeltaRelDoubleAbsPart(79);
                lines.SetDeltaRelDoubleAbsPart2(20);
                lines.SetUnionKeyInShape(79);
                lines.SetIsFilled(true);
                lines.SetNameB("Palette");
                lines.SetNameA("XA x SCALE");
                lines.SetKeyInShape(413);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetLineLocation((LineLocation)1);
                lines.SetDeltaRelDoublePart(-2.05);
                lines.SetDeltaRelDoubleAbsPart(58);
                lines.SetDeltaRelDoubleAbsPart2(59);
                lines.SetUnionKeyInShape(58);
                lines.SetIsFilled(true);
                lines.SetNameB("Palette");
                lines.SetNameA("-XT");
                lines.SetKeyInShape(414);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetLineLocation((LineLocation)1);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetLineInputType((LineInputType)1);
                lines.SetDeltaRelDoublePart(-1.75);
                lines.SetDeltaRelDoubleAbsPart(61);
                lines.SetDeltaRelDoubleAbsPart2(62);
                lines.SetUnionKeyInShape(61);
                lines.SetIsFilled(true);
                lines.SetNameB("Palette");
                lines.SetNameA("-XT x USER 2");
                lines.SetKeyInShape(415);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetLineLocation((LineLocation)1);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetLineInputType((LineInputType)1);
                // Key 416 repeats key 414's values (-2.05, 58, 59, union 58) and adds only input
                // type 1; the two names differ by the x SCALE suffix.
                lines.SetDeltaRelDoublePart(-2.05);
                lines.SetDeltaRelDoubleAbsPart(58);
                lines.SetDeltaRelDoubleAbsPart2(59);
                lines.SetUnionKeyInShape(58);
                lines.SetIsFilled(true);
                lines.SetNameB("Palette");
                lines.SetNameA("-XT x SCALE");
                lines.SetKeyInShape(416);
                shLR.AddTableItemRefShapeLine(lines);

                // Five marks, all on side 142406 at line position 0. Only the first has a key,
                // content kind 1 and a content string; the other four rely on layout numbers 1 to
                // 4.
                ITableRefShapeMark shapeMark = sh.GetTableRefShapeMark();
                ITableItemRefShapeMark mark = shapeMark.CreateTableItemRefShapeMark();
                mark.SetMarkLinePos(0);
                mark.SetSideKindInShape(new Key16(142406));
                mark.SetKeyInShape(142478);
                mark.SetMarkContentKind((MarkContentKind)1);
                mark.SetContentDefinitionString("XA");
                mark.SetNameB("Palette");
                mark.SetNameA("XA");
                shapeMark.AddTableItemRefShapeMark(mark);
                mark = shapeMark.CreateTableItemRefShapeMark();
                mark.SetMarkLinePos(0);
                mark.SetSideKindInShape(new Key16(142406));
                // The XA x SCALE mark sits 6 above the line. The three -XT marks all sit 6 below
                // it and are told apart only by layout numbers 2, 3 and 4.
                mark.SetLayoutPositionInDoubleMm(new Position<double>(0.0, 6.0));
                mark.SetRotateXAxisDegreeAngle(0);
                mark.SetLayoutPositionNumber(1);
                mark.SetNameB("Palette");
                mark.SetNameA("XA x SCALE");
                shapeMark.AddTableItemRefShapeMark(mark);
                mark = shapeMark.CreateTableItemRefShapeMark();
                mark.SetMarkLinePos(0);
                mark.SetSideKindInShape(new Key16(142406));
                mark.SetLayoutPositionInDoubleMm(new Position<double>(0.0, -6.0));
                mark.SetRotateXAxisDegreeAngle(0);
                mark.SetLayoutPositionNumber(2);
                mark.SetNameB("Palette");
                mark.SetNameA("-XT");
                shapeMark.AddTableItemRefShapeMark(mark);
                mark = shapeMark.CreateTableItemRefShapeMark();
                mark.SetMarkLinePos(0);
                mark.SetSideKindInShape(new Key16(142406));
                mark.SetLayoutPositionInDoubleMm(new Position<double>(0.0, -6.0));
                mark.SetRotateXAxisDegreeAngle(0);
                mark.SetLayoutPositionNumber(3);
                mark.SetNameB("Palette");
                mark.SetNameA("-XT x SCALE");
                shapeMark.AddTableItemRefShapeMark(mark);
                mark = shapeMark.CreateTableItemRefShapeMark();
                mark.SetMarkLinePos(0);
                mark.SetSideKindInShape(new Key16(142406));
                mark.SetLayoutPositionInDoubleMm(new Position<double>(0.0, -6.0));
                mark.SetRotateXAxisDegreeAngle(0);
                mark.SetLayoutPositionNumber(4);
                mark.SetNameB("Palette");
                mark.SetNameA("-XT x USER 2");
                shapeMark.AddTableItemRefShapeMark(mark);
            }
            else if (!orig.GetChildren().Any(node => node.MetaData.Key.Key == 447860))
            {
                // Second shape: sort 600 and input type 0, range 258208 to 258212. Eleven union
                // keys run from 258224 to 258264 in steps of 4: 40 / 4 + 1 = 11.
                ISingleShape sh = shapeData.AddChild(orig, "830F6057-8CE8-46B6-8B07-AF288E910601");
                IShapeElement shE = sh.GetShapeElement();
                sh.AddFromTo(258208, 258212);
                sh.SetShapeInputType(0);
                sh.SetSortNo(600);
                IShapeElement shEl = sh.GetShapeElement();
                shEl.SetSymetricalType(0);
                shEl.AddUnionKeyOrIdOf(new Key16(258224));
                shEl.AddUnionKeyOrIdOf(new Key16(258228));
                shEl.AddUnionKeyOrIdOf(new Key16(258232));
                shEl.AddUnionKeyOrIdOf(new Key16(258236));
                shEl.AddUnionKeyOrIdOf(new Key16(258240));
                shEl.AddUnionKeyOrIdOf(new Key16(258244));
                shEl.AddUnionKeyOrIdOf(new Key16(258248));
                shEl.AddUnionKeyOrIdOf(new Key16(258252));
                shEl.AddUnionKeyOrIdOf(new Key16(258256));
                shEl.AddUnionKeyOrIdOf(new Key16(258260));
                shEl.AddUnionKeyOrIdOf(new Key16(258264));
                ITableRefShapeLine shLR = sh.GetTableRefShapeLine();
                ITableItemRefShapeLine lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                // Here the Main line uses relative mm deltas of 100. The first branch used
                // absolute mm deltas instead, and the third branch has no Main line.
                lines.SetDeltaRelXInMm(100);
                lines.SetDeltaRelYInMm(100);
                lines.SetNameB("Palette");
                lines.SetNameA("Main");
                lines.SetKeyInShape(141905);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetIsFilled(true);
                lines.SetNameB("Palette");
                lines.SetNameA("XA x SCALE");
                lines.SetKeyInShape(141965);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetLineLocation((LineLocation)1);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetMainLineType((ShapeMainLineType)1);
                lines.SetNameB("Palette");
                lines.SetNameA("XA");
                lines.SetKeyInShape(141935);
                // Lines that share a name also share their GenTitleGuidInLine: both XA lines carry
                // one GUID, both XT lines another. Each other named line gets its own GUID.
                lines.SetGenTitleGuidInLine(new Guid("38334dcc-bc13-4ab9-a061-a700ffdaa040"));
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetLineLocation((LineLocation)1);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetIsFilled(true);
                lines.SetNameB("Palette");
                lines.SetNameA("XA");
                lines.SetKeyInShape(141976);
                lines.SetGenTitleGuidInLine(new Guid("38334dcc-bc13-4ab9-a061-a700ffdaa040"));
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetLineLocation((LineLocation)1);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetNameB("Palette");
                lines.SetNameA("XT");
                lines.SetKeyInShape(144173);
                lines.SetGenTitleGuidInLine(new Guid("08a3cb4b-a27d-43b8-be4f-4a98157ffd8d"));
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetLineLocation((LineLocation)1);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetNameB("Palette");
                lines.SetNameA("XT");
                lines.SetKeyInShape(144203);
                lines.SetGenTitleGuidInLine(new Guid("08a3cb4b-a27d-43b8-be4f-4a98157ffd8d"));
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetLineLocation((LineLocation)1);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetMainLineType((ShapeMainLineType)1);
                lines.SetNameB("Palette");
                lines.SetNameA("-XT");
                lines.SetKeyInShape(145653);
                lines.SetGenTitleGuidInLine(new Guid("29298bf9-8235-4986-9e1c-1f753e70bb88"));
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetLineLocation((LineLocation)1);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetMainLineType(0);
                lines.SetNameB("Palette");
                lines.SetNameA("-XU");
                lines.SetKeyInShape(145664);
                lines.SetGenTitleGuidInLine(new Guid("e9086695-6cea-4075-9ed1-7ac051789c6f"));
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetLineLocation((LineLocation)1);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetMainLineType((ShapeMainLineType)1);
                lines.SetNameB("Palette");
                lines.SetNameA("YT");
                lines.SetKeyInShape(151765);
                lines.SetGenTitleGuidInLine(new Guid("c19dfef5-b08e-48b4-8f78-0e726389cfa1"));
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetLineLocation((LineLocation)1);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetMainLineType(0);
                lines.SetNameB("Palette");
                lines.SetNameA("YA");
                lines.SetKeyInShape(151732);
                lines.SetGenTitleGuidInLine(new Guid("15002eec-2649-4274-9d3d-0d0c13aec81e"));
                shLR.AddTableItemRefShapeLine(lines);
                // Four free-comment marks on side 145686. All share key 62417 and layout number 1,
                // and are spread at y -8, -2, 2 and 8, symmetric around the line.
                ITableRefShapeMark shapeMark = sh.GetTableRefShapeMark();
                ITableItemRefShapeMark mark = shapeMark.CreateTableItemRefShapeMark();
                mark.SetMarkLinePos(0);
                mark.SetSideKindInShape(new Key16(145686));
                mark.SetMarkContentKind((MarkContentKind)3);
                // Content kind 3 with a separator string. Each of the four marks has a different
                // separator, and only the first sets its key before its position.
                mark.SetFreeCommentSeperator("edf8ab82-e358-4cf0-9eb3-f291ac29ebe1");
                mark.SetNameB("Palette");
                mark.SetNameA("Comment");
                mark.SetKeyInShape(62417);
                mark.SetLayoutPositionInDoubleMm(new Position<double>(0.0, -8.0));
                mark.SetLayoutPositionNumber(1);
                shapeMark.AddTableItemRefShapeMark(mark);
                mark = shapeMark.CreateTableItemRefShapeMark();
                mark.SetMarkLinePos(0);
                mark.SetSideKindInShape(new Key16(145686));
                mark.SetLayoutPositionInDoubleMm(new Position<double>(0.0, -2.0));
                mark.SetLayoutPositionNumber(1);
                mark.SetMarkContentKind((MarkContentKind)3);
                mark.SetFreeCommentSeperator("3e6a40d0-ec49-469f-8337-8eaf12838794");
                mark.SetNameB("Palette");
                mark.SetNameA("Comment2");
                mark.SetKeyInShape(62417);
                shapeMark.AddTableItemRefShapeMark(mark);
                mark = shapeMark.CreateTableItemRefShapeMark();
                mark.SetMarkLinePos(0);
                mark.SetSideKindInShape(new Key16(145686));
                mark.SetLayoutPositionInDoubleMm(new Position<double>(0.0, 2.0));
                mark.SetLayoutPositionNumber(1);
                mark.SetMarkContentKind((MarkContentKind)3);
                mark.SetFreeCommentSeperator("77a1b5ca-b228-9047-9609-afaf84d77884");
                mark.SetNameB("Palette");
                mark.SetNameA("Comment3");
                mark.SetKeyInShape(62417);
                shapeMark.AddTableItemRefShapeMark(mark);
                mark = shapeMark.CreateTableItemRefShapeMark();
                mark.SetMarkLinePos(0);
                mark.SetSideKindInShape(new Key16(145686));
                mark.SetLayoutPositionInDoubleMm(new Position<double>(0.0, 8.0));
                mark.SetLayoutPositionNumber(1);
                mark.SetMarkContentKind((MarkContentKind)3);
                mark.SetFreeCommentSeperator("1071d4ee-3882-dc44-bbf4-502a81281c24");
                mark.SetNameB("Palette");
                mark.SetNameA("Comment4");
                mark.SetKeyInShape(62417);
                shapeMark.AddTableItemRefShapeMark(mark);
            }
            else if (!orig.GetChildren().Any(node => node.MetaData.Key.Key == 447872))
            {
                // Third shape: sort 700, input type 0, range 258932 to 258936. It has six union
                // keys, 258972 to 258992 in steps of 4: 20 / 4 + 1 = 6.
                ISingleShape sh = shapeData.AddChild(orig, "C6405F56-607E-4F39-A45B-DAD58A4C5F0E");
                IShapeElement shE = sh.GetShapeElement();
                sh.AddFromTo(258932, 258936);
                sh.SetShapeInputType(0);
                sh.SetSortNo(700);
                IShapeElement shEl = sh.GetShapeElement();
                shEl.SetSymetricalType(0);
                shEl.AddUnionKeyOrIdOf(new Key16(258972));
                shEl.AddUnionKeyOrIdOf(new Key16(258976));
                shEl.AddUnionKeyOrIdOf(new Key16(258980));
                shEl.AddUnionKeyOrIdOf(new Key16(258984));
                shEl.AddUnionKeyOrIdOf(new Key16(258988));
                shEl.AddUnionKeyOrIdOf(new Key16(258992));
                ITableRefShapeLine shLR = sh.GetTableRefShapeLine();
                ITableItemRefShapeLine lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetNameB("Palette");
                // The first line is named XA and has no mm deltas; the matching first line in the
                // second branch is Main, with mm deltas of 100.
                lines.SetNameA("XA");
                lines.SetKeyInShape(141905);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetIsFilled(true);
                lines.SetNameB("Palette");
                lines.SetNameA("XA x SCALE");
                lines.SetKeyInShape(141965);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetLineLocation((LineLocation)1);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                // Compared with the second branch, this third line sets neither main line type 1
                // nor a title GUID. The filled XA line that follows uses key 141946 rather than
                // 141976.
                lines.SetNameB("Palette");
                lines.SetNameA("XA");
                lines.SetKeyInShape(141935);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetLineLocation((LineLocation)1);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetIsFilled(true);
                lines.SetNameB("Palette");
                lines.SetNameA("XA");
                lines.SetKeyInShape(141946);
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetLineLocation((LineLocation)1);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetNameB("Palette");
                lines.SetNameA("XT");
                // The first XT line uses key 143242 where the second branch used 144173. The
                // second XT line and every line after it match the second branch key for key.
                lines.SetKeyInShape(143242);
                lines.SetGenTitleGuidInLine(new Guid("08a3cb4b-a27d-43b8-be4f-4a98157ffd8d"));
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetLineLocation((LineLocation)1);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetNameB("Palette");
                lines.SetNameA("XT");
                lines.SetKeyInShape(144203);
                lines.SetGenTitleGuidInLine(new Guid("08a3cb4b-a27d-43b8-be4f-4a98157ffd8d"));
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetLineLocation((LineLocation)1);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetMainLineType((ShapeMainLineType)1);
                lines.SetNameB("Palette");
                lines.SetNameA("-XT");
                lines.SetKeyInShape(145653);
                lines.SetGenTitleGuidInLine(new Guid("29298bf9-8235-4986-9e1c-1f753e70bb88"));
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetLineLocation((LineLocation)1);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetMainLineType(0);
                lines.SetNameB("Palette");
                lines.SetNameA("-XU");
                lines.SetKeyInShape(145664);
                lines.SetGenTitleGuidInLine(new Guid("e9086695-6cea-4075-9ed1-7ac051789c6f"));
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetLineLocation((LineLocation)1);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetMainLineType((ShapeMainLineType)1);
                lines.SetNameB("Palette");
                lines.SetNameA("YT");
                lines.SetKeyInShape(151765);
                lines.SetGenTitleGuidInLine(new Guid("c19dfef5-b08e-48b4-8f78-0e726389cfa1"));
                shLR.AddTableItemRefShapeLine(lines);
                lines = shLR.CreateTableItemRefShapeLine();
                lines.SetCurveType(0);
                lines.SetLineLocation((LineLocation)1);
                lines.SetDeltaRelXIn100Percent(2000);
                lines.SetDeltaRelYIn100Percent(2000);
                lines.SetMainLineType(0);
                lines.SetNameB("Palette");
                lines.SetNameA("YA");
                lines.SetKeyInShape(151732);
                lines.SetGenTitleGuidInLine(new Guid("15002eec-2649-4274-9d3d-0d0c13aec81e"));
                shLR.AddTableItemRefShapeLine(lines);
                // The marks repeat the second branch exactly: same side, key, layout number,
                // offsets and separators.
                ITableRefShapeMark shapeMark = sh.GetTableRefShapeMark();
                ITableItemRefShapeMark mark = shapeMark.CreateTableItemRefShapeMark();
                mark.SetMarkLinePos(0);
                mark.SetSideKindInShape(new Key16(145686));
                mark.SetMarkContentKind((MarkContentKind)3);
                mark.SetFreeCommentSeperator("edf8ab82-e358-4cf0-9eb3-f291ac29ebe1");
                mark.SetNameB("Palette");
                mark.SetNameA("Comment");
                mark.SetKeyInShape(62417);
                mark.SetLayoutPositionInDoubleMm(new Position<double>(0.0, -8.0));
                mark.SetLayoutPositionNumber(1);
                shapeMark.AddTableItemRefShapeMark(mark);
                mark = shapeMark.CreateTableItemRefShapeMark();
                mark.SetMarkLinePos(0);
                mark.SetSideKindInShape(new Key16(145686));
                mark.SetLayoutPositionInDoubleMm(new Position<double>(0.0, -2.0));
                mark.SetLayoutPositionNumber(1);
                mark.SetMarkContentKind((MarkContentKind)3);
                mark.SetFreeCommentSeperator("3e6a40d0-ec49-469f-8337-8eaf12838794");
                mark.SetNameB("Palette");
                mark.SetNameA("Comment2");
                mark.SetKeyInShape(62417);
                shapeMark.AddTableItemRefShapeMark(mark);
                mark = shapeMark.CreateTableItemRefShapeMark();
                mark.SetMarkLinePos(0);
                mark.SetSideKindInShape(new Key16(145686));
                mark.SetLayoutPositionInDoubleMm(new Position<double>(0.0, 2.0));
                mark.SetLayoutPositionNumber(1);
                mark.SetMarkContentKind((MarkContentKind)3);
                mark.SetFreeCommentSeperator("77a1b5ca-b228-9047-9609-afaf84d77884");
                mark.SetNameB("Palette");
                mark.SetNameA("Comment3");
                mark.SetKeyInShape(62417);
                shapeMark.AddTableItemRefShapeMark(mark);
                mark = shapeMark.CreateTableItemRefShapeMark();
                mark.SetMarkLinePos(0);
                mark.SetSideKindInShape(new Key16(145686));
                mark.SetLayoutPositionInDoubleMm(new Position<double>(0.0, 8.0));
                mark.SetLayoutPositionNumber(1);
                mark.SetMarkContentKind((MarkContentKind)3);
                mark.SetFreeCommentSeperator("1071d4ee-3882-dc44-bbf4-502a81281c24");
                mark.SetNameB("Palette");
                mark.SetNameA("Comment4");
                mark.SetKeyInShape(62417);
                shapeMark.AddTableItemRefShapeMark(mark);
            }
        }
    }
}
