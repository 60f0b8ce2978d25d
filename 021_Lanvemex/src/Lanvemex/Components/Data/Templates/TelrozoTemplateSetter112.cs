/*
 * Fills an IShapeData with one fixed pattern template. SetTemplateData stamps the template id and
 * appends rows to the grading tables for measurements, formulas, dimensionings, grading points and
 * fabric pieces. It then adds three keys to a custom metadata list and makes sure a shape size
 * exists before giving that size three single shapes with their lines and marks. Rows refer to
 * each other through shared numbers: grading-point tags such as 164318 reappear as dependency
 * targets, dimensioning endpoints and shape-line size antetype ids, and the antetype values 74527,
 * 143017 and 66262 group points, fabric pieces and shapes together. The grading tables are written
 * first, and the size must be found or created before any single shape is added to it. For each of
 * the three shapes the method either builds a new shape or, when the size already holds a matching
 * one, adds constraints, lines and marks to that existing shape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

#pragma warning disable 1591
namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// Implements ITelrozoTemplateSetter with a single method and no fields, so an instance holds
    /// no state between calls. GuidAttribute from System.Runtime.InteropServices gives the type a
    /// fixed GUID instead of a generated one. This matters wherever the type is identified by GUID,
    /// such as through COM interop or a lookup keyed on Type.GUID.
    /// </summary>
    [Guid("f2f19b2b-d95d-481f-855f-39f89406355c")]
    public sealed class TelrozoTemplateSetter112 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Parameterless constructor with no work to do, so a setter can be created with new or by
        /// reflection without any arguments.
        /// </summary>
        public TelrozoTemplateSetter112(){}

        /// <summary>
        /// Writes the whole template into shapeData in one pass and returns nothing; every change
        /// goes through interfaces reached from shapeData. A null shapeData throws
        /// NullReferenceException at its first member access. The code does not look for earlier
        /// rows, so calling it twice runs every grading-table Add call and the metadata AddRange a
        /// second time. Only the shape size and the three single shapes are looked up before
        /// anything is added for them.
        /// </summary>
        public void SetTemplateData( IShapeData shapeData){
            // unchecked lets the constant casts below compile. A constant cast such as
            // (ushort)264748 is a compile-time overflow error in the default checked context for
            // constants. Inside this block it keeps the low 16 bits instead: 264748 - 4 × 65536 =
            // 2604. The same applies to every (short), (ushort) and (ushort?) cast further down.
            unchecked {
                // The template id is set before any table is touched. The same 135272 text is used
                // later as the size id searched for in ShapeSizes and given to a newly added size.
                shapeData.SetTemplateId("135272");
                // Every table row below follows the same sequence: the table's CreateItem produces
                // the row, setters fill it, and the table's Add...Row call appends it. A row is
                // therefore handed to its table only after all of its fields have been set.
                ITableRefMeasurement measurementTable = shapeData.Grading.TableMeasurement;
                ITableItemRefMeasurement measurementRow = measurementTable.CreateItem();
                // 264724 != 0 compares a nonzero constant with zero and so passes true. Every bool
                // argument in this method is written in this pattern with a nonzero constant, so
                // each of them is true.
                measurementRow.SetBaseSize( 264724 != 0);
                measurementRow.SetNameMessageRef( "143297");
                measurementRow.SetTagMessageId("138233");
                measurementRow.SetMeasurementId( "138242");
                ITableRefFormula formulaTable;
                ITableItemRefFormula formulaRow;
                ITableItemRefDimensioning dimensioningRow;
                ITableItemRefGradingPoint gradingPointRow;
                ITableItemRefFabricPiece fabricPieceRow;
                CustomMetaData customMetaData;
                List<Key16> keyList;
                IShapeSize shapeSize;
                // Size-specific data is created by the row that will own it, filled, and handed
                // back to that row with AddSpecificData. The measurement row gets exactly one such
                // entry, carrying the value 264728.
                ISizeSpecificMeasurementOrFormulaData measurementSpecificData = measurementRow.NewSpecificData();
                measurementSpecificData.SetSizeTypeId(new Guid("135272"));
                measurementSpecificData.SetSpecificValue(264728);
                measurementRow.AddSpecificData(measurementSpecificData);
                // The single measurement row is appended before any formula row is built.
                measurementTable.AddMeasurementRow(measurementRow);

                // Six formula rows follow, each built the same way. Each gets a first name
                // reference, the list of used references, a second name reference 143297, tag and
                // formula ids, and one size-specific value.
                formulaTable = shapeData.Grading.TableFormula;
                formulaRow = formulaTable.CreateItem();
                formulaRow.SetNameMessageRef( "164013");
                // firstFormula is a second variable for the same row object as formulaRow, so
                // SetFormula below changes the row that is appended at the end of this block.
                ITableItemRefFormula firstFormula = formulaRow;
                // Each reference pairs a flag, true for every entry in this method, with a Key16
                // whose constant is truncated by the ushort cast; in the first entry, 264748
                // becomes 2604. The six formulas use three, two, one, two, two and four references
                // in turn.
                UsedMeasurementOrFormulaReference[] firstReferences = new UsedMeasurementOrFormulaReference[] {
                    new UsedMeasurementOrFormulaReference(264744 != 0, new Key16((ushort)264748)),
                    new UsedMeasurementOrFormulaReference(264756 != 0, new Key16((ushort)264760)),
                    new UsedMeasurementOrFormulaReference(264768 != 0, new Key16((ushort)264772))
                };
                firstFormula.SetFormula(firstReferences);
                // The name reference is set a second time, after the formula, with 143297, the
                // value the measurement row and the later dimensioning and fabric-piece rows use.
                // The first call, with 164013, comes before SetFormula.
                formulaRow.SetNameMessageRef( "143297");
                formulaRow.SetTagMessageId("143483");
                formulaRow.SetFormulaId( "143494");
                // The specific data is taken from formulaRow rather than the firstFormula alias,
                // but both variables name the same row object.
                ISizeSpecificMeasurementOrFormulaData firstFormulaData = formulaRow.NewSpecificData();
                firstFormulaData.SetSizeTypeId(new Guid("135272"));
                firstFormulaData.SetSpecificValue(264776);
                formulaRow.AddSpecificData(firstFormulaData);
                // formulaRow is reassigned to a fresh item right after this call. Each block must
                // therefore finish with AddFormulaRow before the variable is reused, or the filled
                // row would be lost.
                formulaTable.AddFormulaRow(formulaRow);

                // Second formula row with two references; the casts turn 264796 into 2652 and
                // 264808 into 2664.
                formulaRow = formulaTable.CreateItem();
                formulaRow.SetNameMessageRef( "164848");
                // Alias of the same row, used only for SetFormula, as in the first block.
                ITableItemRefFormula secondFormula = formulaRow;
                UsedMeasurementOrFormulaReference[] secondReferences = new UsedMeasurementOrFormulaReference[] {
                    new UsedMeasurementOrFormulaReference(264792 != 0, new Key16((ushort)264796)),
                    new UsedMeasurementOrFormulaReference(264804 != 0, new Key16((ushort)264808))
                };
                secondFormula.SetFormula(secondReferences);
                formulaRow.SetNameMessageRef( "143297");
                formulaRow.SetTagMessageId("142984");
                formulaRow.SetFormulaId( "144430");
                ISizeSpecificMeasurementOrFormulaData secondFormulaData = formulaRow.NewSpecificData();
                secondFormulaData.SetSizeTypeId(new Guid("135272"));
                secondFormulaData.SetSpecificValue(264812);
                formulaRow.AddSpecificData(secondFormulaData);
                formulaTable.AddFormulaRow(formulaRow);

                // Third formula row with a single reference, 264832 truncated to 2688 (264832 -
                // 262144).
                formulaRow = formulaTable.CreateItem();
                formulaRow.SetNameMessageRef( "152015");
                ITableItemRefFormula thirdFormula = formulaRow;
                UsedMeasurementOrFormulaReference[] thirdReferences = new UsedMeasurementOrFormulaReference[] {
                    new UsedMeasurementOrFormulaReference(264828 != 0, new Key16((ushort)264832))
                };
                thirdFormula.SetFormula(thirdReferences);
                formulaRow.SetNameMessageRef( "143297");
                formulaRow.SetTagMessageId("142940");
                formulaRow.SetFormulaId( "144649");
                ISizeSpecificMeasurementOrFormulaData thirdFormulaData = formulaRow.NewSpecificData();
                thirdFormulaData.SetSizeTypeId(new Guid("135272"));
                thirdFormulaData.SetSpecificValue(264836);
                formulaRow.AddSpecificData(thirdFormulaData);
                formulaTable.AddFormulaRow(formulaRow);

                // Fourth formula row with two references, whose keys 264856 and 264868 become 2712
                // and 2724 after the ushort cast.
                formulaRow = formulaTable.CreateItem();
                formulaRow.SetNameMessageRef( "146994");
                ITableItemRefFormula fourthFormula = formulaRow;
                UsedMeasurementOrFormulaReference[] fourthReferences = new UsedMeasurementOrFormulaReference[] {
                    new UsedMeasurementOrFormulaReference(264852 != 0, new Key16((ushort)264856)),
                    new UsedMeasurementOrFormulaReference(264864 != 0, new Key16((ushort)264868))
                };
                fourthFormula.SetFormula(fourthReferences);
                formulaRow.SetNameMessageRef( "143297");
                formulaRow.SetTagMessageId("143264");
                formulaRow.SetFormulaId( "147029");
                ISizeSpecificMeasurementOrFormulaData fourthFormulaData = formulaRow.NewSpecificData();
                fourthFormulaData.SetSizeTypeId(new Guid("135272"));
                fourthFormulaData.SetSpecificValue(264872);
                formulaRow.AddSpecificData(fourthFormulaData);
                formulaTable.AddFormulaRow(formulaRow);

                // Fifth formula row with two references; the cast maps 264892 to 2748 and 264904
                // to 2760.
                formulaRow = formulaTable.CreateItem();
                formulaRow.SetNameMessageRef( "147114");
                ITableItemRefFormula fifthFormula = formulaRow;
                UsedMeasurementOrFormulaReference[] fifthReferences = new UsedMeasurementOrFormulaReference[] {
                    new UsedMeasurementOrFormulaReference(264888 != 0, new Key16((ushort)264892)),
                    new UsedMeasurementOrFormulaReference(264900 != 0, new Key16((ushort)264904))
                };
                fifthFormula.SetFormula(fifthReferences);
                formulaRow.SetNameMessageRef( "143297");
                formulaRow.SetTagMessageId("143033");
                formulaRow.SetFormulaId( "147153");
                ISizeSpecificMeasurementOrFormulaData fifthFormulaData = formulaRow.NewSpecificData();
                fifthFormulaData.SetSizeTypeId(new Guid("135272"));
                fifthFormulaData.SetSpecificValue(264908);
                formulaRow.AddSpecificData(fifthFormulaData);
                formulaTable.AddFormulaRow(formulaRow);

                // Sixth and last formula row, the only one with four references. Their keys
                // truncate to 2784, 2796, 2808 and 2820.
                formulaRow = formulaTable.CreateItem();
                formulaRow.SetNameMessageRef( "165438");
                ITableItemRefFormula sixthFormula = formulaRow;
                UsedMeasurementOrFormulaReference[] sixthReferences = new UsedMeasurementOrFormulaReference[] {
                    new UsedMeasurementOrFormulaReference(264924 != 0, new Key16((ushort)264928)),
                    new UsedMeasurementOrFormulaReference(264936 != 0, new Key16((ushort)264940)),
                    new UsedMeasurementOrFormulaReference(264948 != 0, new Key16((ushort)264952)),
                    new UsedMeasurementOrFormulaReference(264960 != 0, new Key16((ushort)264964))
                };
                sixthFormula.SetFormula(sixthReferences);
                formulaRow.SetNameMessageRef( "143297");
                formulaRow.SetTagMessageId("143121");
                formulaRow.SetFormulaId( "147287");
                ISizeSpecificMeasurementOrFormulaData sixthFormulaData = formulaRow.NewSpecificData();
                sixthFormulaData.SetSizeTypeId(new Guid("135272"));
                sixthFormulaData.SetSpecificValue(264968);
                formulaRow.AddSpecificData(sixthFormulaData);
                // The formula table is complete after this call; the dimensioning rows that follow
                // do not refer to any formula id set above.
                formulaTable.AddFormulaRow(formulaRow);

                // Eleven dimensioning rows follow. Each sets an antetype, the shared name
                // reference, a tag and a typical measurement id, then adds one size-specific entry
                // and one or two concrete entries. The antetypes used are 135345, 74527, 143017
                // and 66262.
                ITableRefDimensioning dimensioningTable = shapeData.Grading.TableDimensioning;
                dimensioningRow = dimensioningTable.CreateItem();
                // Antetype 135345 is shared by this row and by the fifth, sixth and seventh
                // dimensioning rows.
                dimensioningRow.SetAntetype(135345);
                dimensioningRow.SetNameMessageRef( "143297");
                dimensioningRow.SetTagMessageId("164222");
                dimensioningRow.SetTypicalMeasurementId(163174);
                // This first specific entry carries only the size type id. The third to seventh
                // rows also set a convergent buildup and a repetition count on their entry.
                ISizeSpecificDimensioningData dimensioningSpecificData = dimensioningRow.NewSpecificData();
                dimensioningSpecificData.SetSizeTypeId(new Guid("135272"));
                dimensioningRow.AddSpecificData(dimensioningSpecificData);
                // Concrete data is created by the row and added back to it, and each entry carries
                // a start key, an end key, a buildup value and a mark type. The two entries of
                // this row share 135540, as the start of the first and the end of the second.
                IConcreteDimensioningData firstConcreteData = dimensioningRow.NewConcreteData();
                firstConcreteData.SetStartPointMessageKey(135540);
                firstConcreteData.SetEndPointMessageKey(155652);
                firstConcreteData.SetBuildupValue(264976);
                firstConcreteData.SetMarkType(264984);
                dimensioningRow.AddConcreteData(firstConcreteData);
                IConcreteDimensioningData secondConcreteData = dimensioningRow.NewConcreteData();
                secondConcreteData.SetStartPointMessageKey(155679);
                secondConcreteData.SetEndPointMessageKey(135540);
                secondConcreteData.SetBuildupValue(264992);
                secondConcreteData.SetMarkType(265000);
                dimensioningRow.AddConcreteData(secondConcreteData);
                // The row is appended only after both concrete entries have been added to it.
                dimensioningTable.AddDimensioningRow(dimensioningRow);

                // Second dimensioning row, antetype 74527. Its two entries share 135585 as the
                // start of one and the end of the other, and 135585 is also the width dependency
                // target of the grading point tagged 135594 below.
                dimensioningRow = dimensioningTable.CreateItem();
                dimensioningRow.SetAntetype(74527);
                dimensioningRow.SetNameMessageRef( "143297");
                dimensioningRow.SetTagMessageId("164233");
                dimensioningRow.SetTypicalMeasurementId(149971);
                dimensioningSpecificData = dimensioningRow.NewSpecificData();
                dimensioningSpecificData.SetSizeTypeId(new Guid("135272"));
                dimensioningRow.AddSpecificData(dimensioningSpecificData);
                firstConcreteData = dimensioningRow.NewConcreteData();
                firstConcreteData.SetStartPointMessageKey(135585);
                firstConcreteData.SetEndPointMessageKey(164244);
                firstConcreteData.SetBuildupValue(265008);
                firstConcreteData.SetMarkType(265016);
                dimensioningRow.AddConcreteData(firstConcreteData);
                secondConcreteData = dimensioningRow.NewConcreteData();
                secondConcreteData.SetStartPointMessageKey(164253);
                secondConcreteData.SetEndPointMessageKey(135585);
                secondConcreteData.SetBuildupValue(265024);
                secondConcreteData.SetMarkType(265032);
                dimensioningRow.AddConcreteData(secondConcreteData);
                dimensioningTable.AddDimensioningRow(dimensioningRow);

                // Third row, antetype 74527, with a single concrete entry from 164262 to 164327.
                // 164327 is the tag of a grading point added further down.
                dimensioningRow = dimensioningTable.CreateItem();
                dimensioningRow.SetAntetype(74527);
                dimensioningRow.SetNameMessageRef( "143297");
                dimensioningRow.SetTagMessageId("152779");
                dimensioningRow.SetTypicalMeasurementId(150767);
                dimensioningSpecificData = dimensioningRow.NewSpecificData();
                dimensioningSpecificData.SetSizeTypeId(new Guid("135272"));
                dimensioningSpecificData.SetConvergentBuildup(265040);
                // (short)265048 keeps the low 16 bits: 265048 - 262144 = 2904, which fits in a
                // short without changing sign.
                dimensioningSpecificData.SetRepetitionNumberWithoutMark(( short) 265048);
                dimensioningRow.AddSpecificData(dimensioningSpecificData);
                firstConcreteData = dimensioningRow.NewConcreteData();
                firstConcreteData.SetStartPointMessageKey(164262);
                firstConcreteData.SetEndPointMessageKey(164327);
                firstConcreteData.SetBuildupValue(265052);
                firstConcreteData.SetMarkType(265060);
                dimensioningRow.AddConcreteData(firstConcreteData);
                dimensioningTable.AddDimensioningRow(dimensioningRow);

                // The fourth, fifth and sixth rows also call SetCanAdjustHeightOnShape with true;
                // the other dimensioning rows leave it unset.
                dimensioningRow = dimensioningTable.CreateItem();
                dimensioningRow.SetCanAdjustHeightOnShape( 265068 != 0);
                dimensioningRow.SetAntetype(74527);
                dimensioningRow.SetNameMessageRef( "143297");
                dimensioningRow.SetTagMessageId("137449");
                dimensioningRow.SetTypicalMeasurementId(137458);
                dimensioningSpecificData = dimensioningRow.NewSpecificData();
                dimensioningSpecificData.SetSizeTypeId(new Guid("135272"));
                dimensioningSpecificData.SetConvergentBuildup(265072);
                // (short)265080 becomes 2936 after truncation.
                dimensioningSpecificData.SetRepetitionNumberWithoutMark(( short) 265080);
                dimensioningRow.AddSpecificData(dimensioningSpecificData);
                firstConcreteData = dimensioningRow.NewConcreteData();
                firstConcreteData.SetStartPointMessageKey(143744);
                firstConcreteData.SetEndPointMessageKey(143597);
                firstConcreteData.SetBuildupValue(265084);
                firstConcreteData.SetMarkType(265092);
                dimensioningRow.AddConcreteData(firstConcreteData);
                dimensioningTable.AddDimensioningRow(dimensioningRow);

                // The fifth row switches back to antetype 135345 and shares typical measurement id
                // 137458 with the fourth row. Its concrete entry ends at 145043, the start key of
                // both entries in the seventh row.
                dimensioningRow = dimensioningTable.CreateItem();
                dimensioningRow.SetCanAdjustHeightOnShape( 265100 != 0);
                dimensioningRow.SetAntetype(135345);
                dimensioningRow.SetNameMessageRef( "143297");
                dimensioningRow.SetTagMessageId("143606");
                dimensioningRow.SetTypicalMeasurementId(137458);
                dimensioningSpecificData = dimensioningRow.NewSpecificData();
                dimensioningSpecificData.SetSizeTypeId(new Guid("135272"));
                dimensioningSpecificData.SetConvergentBuildup(265104);
                // (short)265112 truncates to 2968.
                dimensioningSpecificData.SetRepetitionNumberWithoutMark(( short) 265112);
                dimensioningRow.AddSpecificData(dimensioningSpecificData);
                firstConcreteData = dimensioningRow.NewConcreteData();
                firstConcreteData.SetStartPointMessageKey(141456);
                firstConcreteData.SetEndPointMessageKey(145043);
                firstConcreteData.SetBuildupValue(265116);
                firstConcreteData.SetMarkType(265124);
                dimensioningRow.AddConcreteData(firstConcreteData);
                dimensioningTable.AddDimensioningRow(dimensioningRow);

                // Sixth row, antetype 135345. Its entry ends at 165514, which the seventh row also
                // uses as an end key.
                dimensioningRow = dimensioningTable.CreateItem();
                dimensioningRow.SetCanAdjustHeightOnShape( 265132 != 0);
                dimensioningRow.SetAntetype(135345);
                dimensioningRow.SetNameMessageRef( "143297");
                dimensioningRow.SetTagMessageId("137396");
                dimensioningRow.SetTypicalMeasurementId(137407);
                dimensioningSpecificData = dimensioningRow.NewSpecificData();
                dimensioningSpecificData.SetSizeTypeId(new Guid("135272"));
                dimensioningSpecificData.SetConvergentBuildup(265136);
                // (short)265144 truncates to 3000.
                dimensioningSpecificData.SetRepetitionNumberWithoutMark(( short) 265144);
                dimensioningRow.AddSpecificData(dimensioningSpecificData);
                firstConcreteData = dimensioningRow.NewConcreteData();
                firstConcreteData.SetStartPointMessageKey(165505);
                firstConcreteData.SetEndPointMessageKey(165514);
                firstConcreteData.SetBuildupValue(265148);
                firstConcreteData.SetMarkType(265156);
                dimensioningRow.AddConcreteData(firstConcreteData);
                dimensioningTable.AddDimensioningRow(dimensioningRow);

                // The seventh row has two concrete entries, both starting at 145043 and ending at
                // 165523 and 165514. Its repetition count (short)265172 becomes 3028.
                dimensioningRow = dimensioningTable.CreateItem();
                dimensioningRow.SetAntetype(135345);
                dimensioningRow.SetNameMessageRef( "143297");
                dimensioningRow.SetTagMessageId("144754");
                dimensioningRow.SetTypicalMeasurementId(138327);
                dimensioningSpecificData = dimensioningRow.NewSpecificData();
                dimensioningSpecificData.SetSizeTypeId(new Guid("135272"));
                dimensioningSpecificData.SetConvergentBuildup(265164);
                dimensioningSpecificData.SetRepetitionNumberWithoutMark(( short) 265172);
                dimensioningRow.AddSpecificData(dimensioningSpecificData);
                firstConcreteData = dimensioningRow.NewConcreteData();
                firstConcreteData.SetStartPointMessageKey(145043);
                firstConcreteData.SetEndPointMessageKey(165523);
                firstConcreteData.SetBuildupValue(265176);
                firstConcreteData.SetMarkType(265184);
                dimensioningRow.AddConcreteData(firstConcreteData);
                secondConcreteData = dimensioningRow.NewConcreteData();
                secondConcreteData.SetStartPointMessageKey(145043);
                secondConcreteData.SetEndPointMessageKey(165514);
                secondConcreteData.SetBuildupValue(265192);
                secondConcreteData.SetMarkType(265200);
                dimensioningRow.AddConcreteData(secondConcreteData);
                dimensioningTable.AddDimensioningRow(dimensioningRow);

                // Rows eight to eleven measure between grading points defined later in this
                // method. Row eight runs from 143099 to 143077, both tags of points with antetype
                // 143017, and it carries no convergent buildup or repetition count.
                dimensioningRow = dimensioningTable.CreateItem();
                dimensioningRow.SetAntetype(143017);
                dimensioningRow.SetNameMessageRef( "143297");
                dimensioningRow.SetTagMessageId("147372");
                dimensioningRow.SetTypicalMeasurementId(139710);
                dimensioningSpecificData = dimensioningRow.NewSpecificData();
                dimensioningSpecificData.SetSizeTypeId(new Guid("135272"));
                dimensioningRow.AddSpecificData(dimensioningSpecificData);
                firstConcreteData = dimensioningRow.NewConcreteData();
                firstConcreteData.SetStartPointMessageKey(143099);
                firstConcreteData.SetEndPointMessageKey(143077);
                firstConcreteData.SetBuildupValue(265208);
                firstConcreteData.SetMarkType(265216);
                dimensioningRow.AddConcreteData(firstConcreteData);
                dimensioningTable.AddDimensioningRow(dimensioningRow);

                // Row nine runs from 143209 to 143187, tags of points with antetype 66262, and
                // shares typical measurement id 139710 with row eight.
                dimensioningRow = dimensioningTable.CreateItem();
                dimensioningRow.SetAntetype(66262);
                dimensioningRow.SetNameMessageRef( "143297");
                dimensioningRow.SetTagMessageId("147381");
                dimensioningRow.SetTypicalMeasurementId(139710);
                dimensioningSpecificData = dimensioningRow.NewSpecificData();
                dimensioningSpecificData.SetSizeTypeId(new Guid("135272"));
                dimensioningRow.AddSpecificData(dimensioningSpecificData);
                firstConcreteData = dimensioningRow.NewConcreteData();
                firstConcreteData.SetStartPointMessageKey(143209);
                firstConcreteData.SetEndPointMessageKey(143187);
                firstConcreteData.SetBuildupValue(265224);
                firstConcreteData.SetMarkType(265232);
                dimensioningRow.AddConcreteData(firstConcreteData);
                dimensioningTable.AddDimensioningRow(dimensioningRow);

                // Row ten starts both concrete entries at 143044 and ends them at 143088 and
                // 143132, all tags of the 143017 point group.
                dimensioningRow = dimensioningTable.CreateItem();
                dimensioningRow.SetAntetype(143017);
                dimensioningRow.SetNameMessageRef( "143297");
                dimensioningRow.SetTagMessageId("147390");
                dimensioningRow.SetTypicalMeasurementId(138685);
                dimensioningSpecificData = dimensioningRow.NewSpecificData();
                dimensioningSpecificData.SetSizeTypeId(new Guid("135272"));
                dimensioningRow.AddSpecificData(dimensioningSpecificData);
                firstConcreteData = dimensioningRow.NewConcreteData();
                firstConcreteData.SetStartPointMessageKey(143044);
                firstConcreteData.SetEndPointMessageKey(143088);
                firstConcreteData.SetBuildupValue(265240);
                firstConcreteData.SetMarkType(265248);
                dimensioningRow.AddConcreteData(firstConcreteData);
                secondConcreteData = dimensioningRow.NewConcreteData();
                secondConcreteData.SetStartPointMessageKey(143044);
                secondConcreteData.SetEndPointMessageKey(143132);
                secondConcreteData.SetBuildupValue(265256);
                secondConcreteData.SetMarkType(265264);
                dimensioningRow.AddConcreteData(secondConcreteData);
                dimensioningTable.AddDimensioningRow(dimensioningRow);

                // Row eleven repeats row ten's layout for the 66262 group, with 143154, 143198 and
                // 143220, and shares typical measurement id 138685 with row ten.
                dimensioningRow = dimensioningTable.CreateItem();
                dimensioningRow.SetAntetype(66262);
                dimensioningRow.SetNameMessageRef( "143297");
                dimensioningRow.SetTagMessageId("147399");
                dimensioningRow.SetTypicalMeasurementId(138685);
                dimensioningSpecificData = dimensioningRow.NewSpecificData();
                dimensioningSpecificData.SetSizeTypeId(new Guid("135272"));
                dimensioningRow.AddSpecificData(dimensioningSpecificData);
                firstConcreteData = dimensioningRow.NewConcreteData();
                firstConcreteData.SetStartPointMessageKey(143154);
                firstConcreteData.SetEndPointMessageKey(143198);
                firstConcreteData.SetBuildupValue(265272);
                firstConcreteData.SetMarkType(265280);
                dimensioningRow.AddConcreteData(firstConcreteData);
                secondConcreteData = dimensioningRow.NewConcreteData();
                secondConcreteData.SetStartPointMessageKey(143154);
                secondConcreteData.SetEndPointMessageKey(143220);
                secondConcreteData.SetBuildupValue(265288);
                secondConcreteData.SetMarkType(265296);
                dimensioningRow.AddConcreteData(secondConcreteData);
                dimensioningTable.AddDimensioningRow(dimensioningRow);

                // Twenty-four grading point rows follow, in three groups by antetype: six with
                // 74527, nine with 143017 and nine with 66262. These match the antetype ids given
                // to the three single shapes at the end.
                ITableRefGradingPoint gradingPointTable = shapeData.Grading.TableGradingPoint;
                gradingPointRow = gradingPointTable.CreateItem();
                gradingPointRow.SetAntetype(74527);
                // A dependency is created by the point's own row for a given kind, configured, and
                // then added with AddDependency. A point may carry no dependency, one or two.
                IGradingPointDependencyRef dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeWidth);
                dependency.SetGradingPointDependencyOrientation(GradingPointDependencyOrientation.OnVerticalAxis);
                // The depended-on id 164327 is the tag of the next grading point, and that point
                // depends back on this point's tag 164318 on the horizontal axis. Changing either
                // tag means changing both references.
                dependency.SetDependedGradingPointID(new Key16?(new Key16(164327)));
                gradingPointRow.AddDependency( dependency);
                gradingPointRow.SetNameMessageRef( "143297");
                gradingPointRow.SetTagMessageId("164318");
                gradingPointTable.AddGradingPointRow(gradingPointRow);

                gradingPointRow = gradingPointTable.CreateItem();
                gradingPointRow.SetAntetype(74527);
                dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeWidth);
                dependency.SetGradingPointDependencyOrientation(GradingPointDependencyOrientation.OnHorizontalAxis);
                dependency.SetDependedGradingPointID(new Key16?(new Key16(164318)));
                gradingPointRow.AddDependency( dependency);
                gradingPointRow.SetNameMessageRef( "143297");
                // A second dependency, of the height kind, is added to the same row. Its formula
                // id 141619 is the tag of the third point, which in turn lists 164327 as a formula
                // id.
                dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeHeight);
                dependency.SetGradingPointDependencyOrientation(GradingPointDependencyOrientation.OnVerticalAxis);
                dependency.SetFormulaID(new Key16?(new Key16(141619)));
                gradingPointRow.AddDependency( dependency);
                gradingPointRow.SetTagMessageId("164327");
                gradingPointTable.AddGradingPointRow(gradingPointRow);

                // This point is set visible and uses the 126929 name reference instead of 143297.
                // Its first height dependency sets no orientation, unlike the second.
                gradingPointRow = gradingPointTable.CreateItem();
                gradingPointRow.SetAntetype(74527);
                gradingPointRow.SetNameMessageRef( "126929");
                gradingPointRow.SetVisible( 265328 != 0);
                dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeHeight);
                // 135585 is not the tag of any grading point in this method; it appears among the
                // dimensioning keys above.
                dependency.SetFormulaID(new Key16?(new Key16(135585)));
                gradingPointRow.AddDependency( dependency);
                dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeHeight);
                dependency.SetGradingPointDependencyOrientation(GradingPointDependencyOrientation.OnVerticalAxis);
                dependency.SetFormulaID(new Key16?(new Key16(164327)));
                gradingPointRow.AddDependency( dependency);
                gradingPointRow.SetTagMessageId("141619");
                gradingPointTable.AddGradingPointRow(gradingPointRow);

                // The points tagged 164336 and 164356 name each other in width dependencies on the
                // vertical axis, like the 164318 and 164327 pair.
                gradingPointRow = gradingPointTable.CreateItem();
                gradingPointRow.SetAntetype(74527);
                dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeWidth);
                dependency.SetGradingPointDependencyOrientation(GradingPointDependencyOrientation.OnVerticalAxis);
                dependency.SetDependedGradingPointID(new Key16?(new Key16(164356)));
                gradingPointRow.AddDependency( dependency);
                gradingPointRow.SetNameMessageRef( "143297");
                gradingPointRow.SetTagMessageId("164336");
                gradingPointTable.AddGradingPointRow(gradingPointRow);

                gradingPointRow = gradingPointTable.CreateItem();
                gradingPointRow.SetAntetype(74527);
                dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeWidth);
                dependency.SetGradingPointDependencyOrientation(GradingPointDependencyOrientation.OnVerticalAxis);
                dependency.SetDependedGradingPointID(new Key16?(new Key16(164336)));
                gradingPointRow.AddDependency( dependency);
                gradingPointRow.SetNameMessageRef( "143297");
                // The height dependency of point 164356 names 135594, and the point tagged 135594
                // names 164356 back.
                dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeHeight);
                dependency.SetFormulaID(new Key16?(new Key16(135594)));
                gradingPointRow.AddDependency( dependency);
                gradingPointRow.SetTagMessageId("164356");
                gradingPointTable.AddGradingPointRow(gradingPointRow);

                // The 135594 point depends in width on 135585 and shares the 126929 name reference
                // with the 141619 point. It is the last of the six points with antetype 74527.
                gradingPointRow = gradingPointTable.CreateItem();
                gradingPointRow.SetAntetype(74527);
                dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeWidth);
                dependency.SetGradingPointDependencyOrientation(GradingPointDependencyOrientation.OnVerticalAxis);
                dependency.SetDependedGradingPointID(new Key16?(new Key16(135585)));
                gradingPointRow.AddDependency( dependency);
                gradingPointRow.SetNameMessageRef( "126929");
                dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeHeight);
                dependency.SetFormulaID(new Key16?(new Key16(164356)));
                gradingPointRow.AddDependency( dependency);
                gradingPointRow.SetTagMessageId("135594");
                gradingPointTable.AddGradingPointRow(gradingPointRow);

                // The 143017 group starts with a visible point, tag 147408, whose only dependency
                // names 143044 as its formula id; the point tagged 143044 names 147408 back.
                gradingPointRow = gradingPointTable.CreateItem();
                gradingPointRow.SetAntetype(143017);
                gradingPointRow.SetNameMessageRef( "143297");
                gradingPointRow.SetVisible( 265376 != 0);
                dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeHeight);
                dependency.SetFormulaID(new Key16?(new Key16(143044)));
                gradingPointRow.AddDependency( dependency);
                gradingPointRow.SetTagMessageId("147408");
                gradingPointTable.AddGradingPointRow(gradingPointRow);

                // Width dependencies in this group come in pairs that name each other: 143044 with
                // 143055, 143066 with 143077, and 143088 with 143099.
                gradingPointRow = gradingPointTable.CreateItem();
                gradingPointRow.SetAntetype(143017);
                dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeWidth);
                dependency.SetGradingPointDependencyOrientation(GradingPointDependencyOrientation.OnVerticalAxis);
                dependency.SetDependedGradingPointID(new Key16?(new Key16(143055)));
                gradingPointRow.AddDependency( dependency);
                gradingPointRow.SetNameMessageRef( "143297");
                dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeHeight);
                dependency.SetFormulaID(new Key16?(new Key16(147408)));
                gradingPointRow.AddDependency( dependency);
                gradingPointRow.SetTagMessageId("143044");
                gradingPointTable.AddGradingPointRow(gradingPointRow);

                // Point 143066 depends on 143077, and 143077 below depends on 143066.
                gradingPointRow = gradingPointTable.CreateItem();
                gradingPointRow.SetAntetype(143017);
                dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeWidth);
                dependency.SetGradingPointDependencyOrientation(GradingPointDependencyOrientation.OnVerticalAxis);
                dependency.SetDependedGradingPointID(new Key16?(new Key16(143077)));
                gradingPointRow.AddDependency( dependency);
                gradingPointRow.SetNameMessageRef( "143297");
                gradingPointRow.SetTagMessageId("143066");
                gradingPointTable.AddGradingPointRow(gradingPointRow);

                gradingPointRow = gradingPointTable.CreateItem();
                gradingPointRow.SetAntetype(143017);
                dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeWidth);
                dependency.SetGradingPointDependencyOrientation(GradingPointDependencyOrientation.OnVerticalAxis);
                dependency.SetDependedGradingPointID(new Key16?(new Key16(143044)));
                gradingPointRow.AddDependency( dependency);
                gradingPointRow.SetNameMessageRef( "143297");
                gradingPointRow.SetTagMessageId("143055");
                gradingPointTable.AddGradingPointRow(gradingPointRow);

                gradingPointRow = gradingPointTable.CreateItem();
                gradingPointRow.SetAntetype(143017);
                dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeWidth);
                dependency.SetGradingPointDependencyOrientation(GradingPointDependencyOrientation.OnVerticalAxis);
                dependency.SetDependedGradingPointID(new Key16?(new Key16(143066)));
                gradingPointRow.AddDependency( dependency);
                gradingPointRow.SetNameMessageRef( "143297");
                gradingPointRow.SetTagMessageId("143077");
                gradingPointTable.AddGradingPointRow(gradingPointRow);

                // Point 143088 and point 143099 form the third mutual pair of the group. These two
                // tags are also the endpoints of dimensioning row eight and of the first concrete
                // entry in row ten.
                gradingPointRow = gradingPointTable.CreateItem();
                gradingPointRow.SetAntetype(143017);
                dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeWidth);
                dependency.SetGradingPointDependencyOrientation(GradingPointDependencyOrientation.OnVerticalAxis);
                dependency.SetDependedGradingPointID(new Key16?(new Key16(143099)));
                gradingPointRow.AddDependency( dependency);
                gradingPointRow.SetNameMessageRef( "143297");
                gradingPointRow.SetTagMessageId("143088");
                gradingPointTable.AddGradingPointRow(gradingPointRow);

                gradingPointRow = gradingPointTable.CreateItem();
                gradingPointRow.SetAntetype(143017);
                dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeWidth);
                dependency.SetGradingPointDependencyOrientation(GradingPointDependencyOrientation.OnVerticalAxis);
                dependency.SetDependedGradingPointID(new Key16?(new Key16(143088)));
                gradingPointRow.AddDependency( dependency);
                gradingPointRow.SetNameMessageRef( "143297");
                gradingPointRow.SetTagMessageId("143099");
                gradingPointTable.AddGradingPointRow(gradingPointRow);

                // The last two points of the group, 143132 and 147419, carry no dependency at all.
                gradingPointRow = gradingPointTable.CreateItem();
                gradingPointRow.SetAntetype(143017);
                gradingPointRow.SetNameMessageRef( "143297");
                gradingPointRow.SetTagMessageId("143132");
                gradingPointTable.AddGradingPointRow(gradingPointRow);

                gradingPointRow = gradingPointTable.CreateItem();
                gradingPointRow.SetAntetype(143017);
                gradingPointRow.SetNameMessageRef( "143297");
                gradingPointRow.SetTagMessageId("147419");
                gradingPointTable.AddGradingPointRow(gradingPointRow);

                // The 66262 group mirrors the 143017 group. Visible point 147430 is paired with
                // 143154; the width pairs are 143154/143165, 143176/143187 and 143198/143209; and
                // 143220 and 143286 have no dependencies.
                gradingPointRow = gradingPointTable.CreateItem();
                gradingPointRow.SetAntetype(66262);
                gradingPointRow.SetNameMessageRef( "143297");
                gradingPointRow.SetVisible( 265436 != 0);
                dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeHeight);
                dependency.SetFormulaID(new Key16?(new Key16(143154)));
                gradingPointRow.AddDependency( dependency);
                gradingPointRow.SetTagMessageId("147430");
                gradingPointTable.AddGradingPointRow(gradingPointRow);

                // Point 143154 holds both a width dependency on 143165 and a height dependency
                // that names 147430 as its formula id.
                gradingPointRow = gradingPointTable.CreateItem();
                gradingPointRow.SetAntetype(66262);
                dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeWidth);
                dependency.SetGradingPointDependencyOrientation(GradingPointDependencyOrientation.OnVerticalAxis);
                dependency.SetDependedGradingPointID(new Key16?(new Key16(143165)));
                gradingPointRow.AddDependency( dependency);
                gradingPointRow.SetNameMessageRef( "143297");
                dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeHeight);
                dependency.SetFormulaID(new Key16?(new Key16(147430)));
                gradingPointRow.AddDependency( dependency);
                gradingPointRow.SetTagMessageId("143154");
                gradingPointTable.AddGradingPointRow(gradingPointRow);

                gradingPointRow = gradingPointTable.CreateItem();
                gradingPointRow.SetAntetype(66262);
                dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeWidth);
                dependency.SetGradingPointDependencyOrientation(GradingPointDependencyOrientation.OnVerticalAxis);
                dependency.SetDependedGradingPointID(new Key16?(new Key16(143187)));
                gradingPointRow.AddDependency( dependency);
                gradingPointRow.SetNameMessageRef( "143297");
                gradingPointRow.SetTagMessageId("143176");
                gradingPointTable.AddGradingPointRow(gradingPointRow);

                gradingPointRow = gradingPointTable.CreateItem();
                gradingPointRow.SetAntetype(66262);
                dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeWidth);
                dependency.SetGradingPointDependencyOrientation(GradingPointDependencyOrientation.OnVerticalAxis);
                dependency.SetDependedGradingPointID(new Key16?(new Key16(143154)));
                gradingPointRow.AddDependency( dependency);
                gradingPointRow.SetNameMessageRef( "143297");
                gradingPointRow.SetTagMessageId("143165");
                gradingPointTable.AddGradingPointRow(gradingPointRow);

                gradingPointRow = gradingPointTable.CreateItem();
                gradingPointRow.SetAntetype(66262);
                dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeWidth);
                dependency.SetGradingPointDependencyOrientation(GradingPointDependencyOrientation.OnVerticalAxis);
                dependency.SetDependedGradingPointID(new Key16?(new Key16(143176)));
                gradingPointRow.AddDependency( dependency);
                gradingPointRow.SetNameMessageRef( "143297");
                gradingPointRow.SetTagMessageId("143187");
                gradingPointTable.AddGradingPointRow(gradingPointRow);

                gradingPointRow = gradingPointTable.CreateItem();
                gradingPointRow.SetAntetype(66262);
                dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeWidth);
                dependency.SetGradingPointDependencyOrientation(GradingPointDependencyOrientation.OnVerticalAxis);
                dependency.SetDependedGradingPointID(new Key16?(new Key16(143209)));
                gradingPointRow.AddDependency( dependency);
                gradingPointRow.SetNameMessageRef( "143297");
                gradingPointRow.SetTagMessageId("143198");
                gradingPointTable.AddGradingPointRow(gradingPointRow);

                gradingPointRow = gradingPointTable.CreateItem();
                gradingPointRow.SetAntetype(66262);
                dependency = gradingPointRow.CreateDependency(GradingPointDependendyKind.DependentGradingPointInShapeWidth);
                dependency.SetGradingPointDependencyOrientation(GradingPointDependencyOrientation.OnVerticalAxis);
                dependency.SetDependedGradingPointID(new Key16?(new Key16(143198)));
                gradingPointRow.AddDependency( dependency);
                gradingPointRow.SetNameMessageRef( "143297");
                gradingPointRow.SetTagMessageId("143209");
                gradingPointTable.AddGradingPointRow(gradingPointRow);

                // Points 143220 and 143286 close the group. They are referenced only by the
                // dimensioning rows and the third shape's contour lines.
                gradingPointRow = gradingPointTable.CreateItem();
                gradingPointRow.SetAntetype(66262);
                gradingPointRow.SetNameMessageRef( "143297");
                gradingPointRow.SetTagMessageId("143220");
                gradingPointTable.AddGradingPointRow(gradingPointRow);

                gradingPointRow = gradingPointTable.CreateItem();
                gradingPointRow.SetAntetype(66262);
                gradingPointRow.SetNameMessageRef( "143297");
                gradingPointRow.SetTagMessageId("143286");
                gradingPointTable.AddGradingPointRow(gradingPointRow);

                // Two fabric piece rows follow, both of the outer fabric line kind and with
                // variation shape id 143775. Their tags 143017 and 66262 repeat the antetypes of
                // the second and third point groups. Each row's variation measurement, 143066 or
                // 143176, is a point tag from the matching group.
                ITableRefFabricPiece fabricPieceTable = shapeData.Grading.TableFabricPiece;
                fabricPieceRow = fabricPieceTable.CreateItem();
                fabricPieceRow.SetType(SingleShapeKind.ShapeOuterFabricLine);
                fabricPieceRow.SetNameMessageRef( "143297");
                fabricPieceRow.AddVariationMeasurement(143066);
                fabricPieceRow.SetVariationShapeId(143775);
                fabricPieceRow.SetLinkingPosition(LinkingRowPositionKind.LeftRow);
                // Protection rows are reached through the row's ProtectionRowsRef property. Both
                // reads get a used flag of true, and the row names 145096 and 145169 are set
                // through them.
                IProtectionRowsRef leftProtectionRows = fabricPieceRow.ProtectionRowsRef;
                leftProtectionRows.SetLeftRowUsed( 265504 != 0);
                leftProtectionRows.SetLeftRowName( "145096");
                IProtectionRowsRef rightProtectionRows = fabricPieceRow.ProtectionRowsRef;
                rightProtectionRows.SetLeftRowUsed( 265508 != 0);
                rightProtectionRows.SetRightRowName( "145169");
                fabricPieceRow.SetVariationRowName( "145242");
                fabricPieceRow.SetTagMessageId("143017");
                fabricPieceRow.SetVariationPriority("147441");
                // The row is appended after its protection rows and variation fields are set,
                // following the same create, fill, add order as the grading tables.
                fabricPieceTable.AddFabricPieceRow(fabricPieceRow);

                // The second fabric piece has the same settings as the first, apart from the
                // variation measurement, tag and variation priority.
                fabricPieceRow = fabricPieceTable.CreateItem();
                fabricPieceRow.SetType(SingleShapeKind.ShapeOuterFabricLine);
                fabricPieceRow.SetNameMessageRef( "143297");
                fabricPieceRow.AddVariationMeasurement(143176);
                fabricPieceRow.SetVariationShapeId(143775);
                fabricPieceRow.SetLinkingPosition(LinkingRowPositionKind.LeftRow);
                leftProtectionRows = fabricPieceRow.ProtectionRowsRef;
                leftProtectionRows.SetLeftRowUsed( 265520 != 0);
                leftProtectionRows.SetLeftRowName( "145096");
                rightProtectionRows = fabricPieceRow.ProtectionRowsRef;
                rightProtectionRows.SetLeftRowUsed( 265524 != 0);
                rightProtectionRows.SetRightRowName( "145169");
                fabricPieceRow.SetVariationRowName( "145242");
                fabricPieceRow.SetTagMessageId("66262");
                fabricPieceRow.SetVariationPriority("147526");
                fabricPieceTable.AddFabricPieceRow(fabricPieceRow);

                // The custom metadata entry under key 99419 is read. When GetCustomMetaData
                // returns null, a fresh entry with a new empty List<Key16> takes its place, so the
                // following steps always have an entry to read a list from.
                customMetaData = shapeData.MetaData.GetCustomMetaData("99419");
                if( customMetaData == null){
                    CustomMetaData newMetaData = new CustomMetaData();
                    newMetaData.SetSignificantSizeAffectsGrading( 265528 != 0);
                    newMetaData.SetCustomValue( new List<Key16>());
                    customMetaData = newMetaData;
                }
                // keyList and targetList are two names for one list, so AddRange on targetList
                // changes the list that keyList refers to, which is the one stored below.
                keyList = customMetaData.Value as List<Key16>;
                List<Key16> targetList = keyList;
                // Three keys are appended, each constant passing through the ushort cast; 265540
                // becomes 3396.
                Key16[] addedKeys = new Key16[] {
                    new Key16((ushort)265540),
                    new Key16((ushort)265548),
                    new Key16((ushort)265556)
                };
                targetList.AddRange( addedKeys);
                // A new CustomMetaData wrapping the extended list is written under the same 99419
                // key with the flag set to true. This write is what stores the data in both cases,
                // because the entry made in the null branch is only held in a local variable.
                IShapeMetaData shapeMetaData = shapeData.MetaData;
                string metaDataKey = "99419";
                CustomMetaData updatedMetaData = new CustomMetaData();
                updatedMetaData.SetSignificantSizeAffectsGrading( 265560 != 0);
                updatedMetaData.SetCustomValue( keyList);
                shapeMetaData.SetCustomMetaData( metaDataKey, updatedMetaData);

                // Looks for the size whose id is 135272. FirstOrDefault returns the first match,
                // or null when there is none, and the explicit Func delegate does the work a
                // lambda would.
                shapeSize = shapeData.ShapeSizes.FirstOrDefault( new Func<IShapeSize,bool>( delegate( IShapeSize size) {
                        return size.GetSizeId() == "135272";
                    }));
                // When no size matches, one is added from 74325, marked as the base size and given
                // the 135272 id that the lookup above compares against.
                if( shapeSize == null){
                    shapeSize = shapeData.AddTemplateShapeSize("74325");
                    shapeSize.SetIsBaseSize( 265564 != 0);
                    shapeSize.SetSizeId( "135272");
                }

                ITableItemRefShapeLine shapeLine;
                Key16 lineKey;
                ITableItemRefShapeLine existingShapeLine;
                // The first single shape is built only if no shape in this size has metadata key
                // 447936. Otherwise the else branch extends the shape whose key equals 447940.
                if( !shapeSize.SingleShapes.Any( new Func<ISingleShape,bool>( delegate( ISingleShape shape) {
                            return shape.MetaData.Key.Key == 447936;
                        }))){
                    // AddSingleShapeToTemplate attaches the new shape to shapeSize, which is why
                    // the size has to be resolved before this point.
                    ISingleShape singleShape = shapeData.AddSingleShapeToTemplate( shapeSize);
                    IShapeElement graphicalElement = singleShape.Outline;
                    // Sets the insert offset relative to the left upper corner, input type
                    // Standard, and antetype 74527, the antetype of the first grading-point group.
                    singleShape.SetInsertPositionOffsetRelativeLeftUpper( 265568, 265572);
                    singleShape.SetShapeInputType( ShapeInputType.Standard);
                    singleShape.SetAntetypeId( "74527");
                    // The mirror type and four constraints are set on the Outline value read here.
                    // Each constraint key is cut to 16 bits by the cast, so 265584 becomes 3440.
                    IShapeElement mirroringAxis = singleShape.Outline;
                    mirroringAxis.SetMirrorType( ShapeMirrorType.MirrorOnVerticalAxis);
                    mirroringAxis.AddConstraint( new Key16((ushort)265584));
                    mirroringAxis.AddConstraint( new Key16((ushort)265588));
                    mirroringAxis.AddConstraint( new Key16((ushort)265592));
                    mirroringAxis.AddConstraint( new Key16((ushort)265596));
                    // Four contour lines are built for this shape and appended to the shape's own
                    // line table with AddShapeLineRow. Their size antetype ids 164318, 164327,
                    // 164336 and 164356 are tags of the 74527 grading points.
                    ITableRefShapeLine shapeLines = singleShape.TableShapeLine;
                    shapeLine = shapeLines.CreateItem();
                    shapeLine.SetOrigin( ShapeCurveType.Line);
                    // Display settings: the color components go through the In15 setters, and the
                    // priority goes through a ushort cast, 265636 - 262144 = 3492.
                    shapeLine.SetDisplayColorIndex( 265604);
                    shapeLine.SetRedIn15( 265608);
                    shapeLine.SetGreenIn15( 265612);
                    shapeLine.SetBlueIn15( 265616);
                    shapeLine.SetDisplayLineType( 265620);
                    shapeLine.SetDisplayLineWidth( 265628);
                    shapeLine.SetDisplayPriority(( ushort) 265636);
                    shapeLine.SetMainLineType( ShapeMainLineType.Contour);
                    // (ushort?)265644 truncates to 3500 and then wraps the result in a nullable.
                    shapeLine.SetNumberOfPoints(( ushort?) 265644);
                    // The color is parsed from the text 164365 with UnionKeyOrId.Parse and wrapped
                    // in a nullable. The contour lines of shapes two and three set their color
                    // from a Key16 instead.
                    shapeLine.SetColor(new UnionKeyOrId?(UnionKeyOrId.Parse("164365")));
                    shapeLine.SetIsFixed( 265648 != 0);
                    shapeLine.SetSizeAntetypeId( 164318);
                    shapeLine.SetPatternPhase(( ushort?) 265652);
                    shapeLine.SetPatternOn( 265656);
                    shapeLine.SetPatternOff( 265660);
                    shapeLine.SetPatternDot( 265664);
                    shapeLine.SetTagMessageId( "164804");
                    shapeLine.AddVariationLine( "136345");
                    shapeLines.AddShapeLineRow(shapeLine);
                    // The second line is assigned to the left half through SetAssociatedLine; the
                    // fourth line does the same, while the first and third do not.
                    shapeLine = shapeLines.CreateItem();
                    shapeLine.SetOrigin( ShapeCurveType.Line);
                    shapeLine.SetAssociatedLine( LineLocation.LeftHalf);
                    shapeLine.SetDisplayColorIndex( 265676);
                    shapeLine.SetRedIn15( 265680);
                    shapeLine.SetGreenIn15( 265684);
                    shapeLine.SetBlueIn15( 265688);
                    shapeLine.SetDisplayLineType( 265692);
                    shapeLine.SetDisplayLineWidth( 265700);
                    shapeLine.SetDisplayPriority(( ushort) 265708);
                    shapeLine.SetMainLineType( ShapeMainLineType.Contour);
                    shapeLine.SetNumberOfPoints(( ushort?) 265716);
                    shapeLine.SetColor(new UnionKeyOrId?(UnionKeyOrId.Parse("164365")));
                    shapeLine.SetIsFixed( 265720 != 0);
                    shapeLine.SetSizeAntetypeId( 164327);
                    shapeLine.SetPatternPhase(( ushort?) 265724);
                    shapeLine.SetPatternOn( 265728);
                    shapeLine.SetPatternOff( 265732);
                    shapeLine.SetPatternDot( 265736);
                    shapeLine.SetTagMessageId( "164815");
                    shapeLine.AddVariationLine( "136375");
                    shapeLines.AddShapeLineRow(shapeLine);
                    // The third and fourth lines set only display fields, size antetype, tag and
                    // variation line. Main line type, point count, color, fixed flag and dash
                    // pattern are left unset.
                    shapeLine = shapeLines.CreateItem();
                    shapeLine.SetOrigin( ShapeCurveType.Line);
                    shapeLine.SetDisplayColorIndex( 265744);
                    shapeLine.SetRedIn15( 265748);
                    shapeLine.SetGreenIn15( 265752);
                    shapeLine.SetBlueIn15( 265756);
                    shapeLine.SetDisplayLineType( 265760);
                    shapeLine.SetDisplayLineWidth( 265768);
                    shapeLine.SetDisplayPriority(( ushort) 265776);
                    shapeLine.SetSizeAntetypeId( 164336);
                    shapeLine.SetTagMessageId( "164826");
                    shapeLine.AddVariationLine( "136345");
                    shapeLines.AddShapeLineRow(shapeLine);
                    shapeLine = shapeLines.CreateItem();
                    shapeLine.SetOrigin( ShapeCurveType.Line);
                    shapeLine.SetAssociatedLine( LineLocation.LeftHalf);
                    shapeLine.SetDisplayColorIndex( 265788);
                    shapeLine.SetRedIn15( 265792);
                    shapeLine.SetGreenIn15( 265796);
                    shapeLine.SetBlueIn15( 265800);
                    shapeLine.SetDisplayLineType( 265804);
                    shapeLine.SetDisplayLineWidth( 265812);
                    shapeLine.SetDisplayPriority(( ushort) 265820);
                    shapeLine.SetSizeAntetypeId( 164356);
                    shapeLine.SetTagMessageId( "164837");
                    shapeLine.AddVariationLine( "136375");
                    shapeLines.AddShapeLineRow(shapeLine);
                } else {
                    // Existing-shape path: the shape with metadata key 447940 is taken with
                    // FirstOrDefault, and its Outline is extended instead of a new shape being
                    // built.
                    ISingleShape existingShape = shapeSize.SingleShapes.FirstOrDefault( new Func<ISingleShape,bool>( delegate( ISingleShape shape) {
                                    return shape.MetaData.Key.Key == 447940;
                                }));
                    IShapeElement existingAxis = existingShape.Outline;
                    // lineKey is the first Key16 in the outline's internal data whose Key passes
                    // the modulo test. Because Key16 is a value type, FirstOrDefault yields
                    // default(Key16) when nothing matches.
                    lineKey = existingAxis.GetShapeElementInternalData().FirstOrDefault( new Func<Key16,bool>( delegate( Key16 key) {
                                    return key.Key % 447944 == 447948;
                                }));
                    // The first two constraints are tied to lineKey with a true flag through the
                    // three-argument AddConstraint overload. The last two use the single-key
                    // overload, as in the new-shape path.
                    existingAxis.AddConstraint( new Key16((ushort)265824), lineKey, 265828 != 0);
                    existingAxis.AddConstraint( new Key16((ushort)265832), lineKey, 265836 != 0);
                    existingAxis.AddConstraint( new Key16((ushort)265840));
                    existingAxis.AddConstraint( new Key16((ushort)265844));
                    // The four lines added here repeat the new-shape path's size antetypes, tags,
                    // variation lines and left-half assignments, each with its own display
                    // constants.
                    ITableRefShapeLine existingShapeLines = existingShape.TableShapeLine;
                    existingShapeLine = existingShapeLines.CreateItem();
                    existingShapeLine.SetOrigin( ShapeCurveType.Line);
                    existingShapeLine.SetDisplayColorIndex( 265852);
                    existingShapeLine.SetRedIn15( 265856);
                    existingShapeLine.SetGreenIn15( 265860);
                    existingShapeLine.SetBlueIn15( 265864);
                    existingShapeLine.SetDisplayLineType( 265868);
                    existingShapeLine.SetDisplayLineWidth( 265876);
                    existingShapeLine.SetDisplayPriority(( ushort) 265884);
                    existingShapeLine.SetMainLineType( ShapeMainLineType.Contour);
                    existingShapeLine.SetNumberOfPoints(( ushort?) 265892);
                    existingShapeLine.SetColor(new UnionKeyOrId?(UnionKeyOrId.Parse("164365")));
                    existingShapeLine.SetIsFixed( 265896 != 0);
                    existingShapeLine.SetSizeAntetypeId( 164318);
                    existingShapeLine.SetPatternPhase(( ushort?) 265900);
                    existingShapeLine.SetPatternOn( 265904);
                    existingShapeLine.SetPatternOff( 265908);
                    existingShapeLine.SetPatternDot( 265912);
                    existingShapeLine.SetTagMessageId( "164804");
                    existingShapeLine.AddVariationLine( "136345");
                    existingShapeLines.AddShapeLineRow(existingShapeLine);
                    existingShapeLine = existingShapeLines.CreateItem();
                    existingShapeLine.SetOrigin( ShapeCurveType.Line);
                    existingShapeLine.SetAssociatedLine( LineLocation.LeftHalf);
                    existingShapeLine.SetDisplayColorIndex( 265924);
                    existingShapeLine.SetRedIn15( 265928);
                    existingShapeLine.SetGreenIn15( 265932);
                    existingShapeLine.SetBlueIn15( 265936);
                    existingShapeLine.SetDisplayLineType( 265940);
                    existingShapeLine.SetDisplayLineWidth( 265948);
                    existingShapeLine.SetDisplayPriority(( ushort) 265956);
                    existingShapeLine.SetMainLineType( ShapeMainLineType.Contour);
                    existingShapeLine.SetNumberOfPoints(( ushort?) 265964);
                    existingShapeLine.SetColor(new UnionKeyOrId?(UnionKeyOrId.Parse("164365")));
                    existingShapeLine.SetIsFixed( 265968 != 0);
                    existingShapeLine.SetSizeAntetypeId( 164327);
                    existingShapeLine.SetPatternPhase(( ushort?) 265972);
                    existingShapeLine.SetPatternOn( 265976);
                    existingShapeLine.SetPatternOff( 265980);
                    existingShapeLine.SetPatternDot( 265984);
                    existingShapeLine.SetTagMessageId( "164815");
                    existingShapeLine.AddVariationLine( "136375");
                    existingShapeLines.AddShapeLineRow(existingShapeLine);
                    existingShapeLine = existingShapeLines.CreateItem();
                    existingShapeLine.SetOrigin( ShapeCurveType.Line);
                    existingShapeLine.SetDisplayColorIndex( 265992);
                    existingShapeLine.SetRedIn15( 265996);
                    existingShapeLine.SetGreenIn15( 266000);
                    existingShapeLine.SetBlueIn15( 266004);
                    existingShapeLine.SetDisplayLineType( 266008);
                    existingShapeLine.SetDisplayLineWidth( 266016);
                    existingShapeLine.SetDisplayPriority(( ushort) 266024);
                    existingShapeLine.SetSizeAntetypeId( 164336);
                    existingShapeLine.SetTagMessageId( "164826");
                    existingShapeLine.AddVariationLine( "136345");
                    existingShapeLines.AddShapeLineRow(existingShapeLine);
                    existingShapeLine = existingShapeLines.CreateItem();
                    existingShapeLine.SetOrigin( ShapeCurveType.Line);
                    existingShapeLine.SetAssociatedLine( LineLocation.LeftHalf);
                    existingShapeLine.SetDisplayColorIndex( 266036);
                    existingShapeLine.SetRedIn15( 266040);
                    existingShapeLine.SetGreenIn15( 266044);
                    existingShapeLine.SetBlueIn15( 266048);
                    existingShapeLine.SetDisplayLineType( 266052);
                    existingShapeLine.SetDisplayLineWidth( 266060);
                    existingShapeLine.SetDisplayPriority(( ushort) 266068);
                    existingShapeLine.SetSizeAntetypeId( 164356);
                    existingShapeLine.SetTagMessageId( "164837");
                    existingShapeLine.AddVariationLine( "136375");
                    existingShapeLines.AddShapeLineRow(existingShapeLine);
                }

                // The second single shape is guarded the same way, by metadata key 447952, with
                // 447956 selecting the existing shape. Its antetype is 143017.
                ITableItemRefShapeLine secondShapeLine;
                ITableItemRefShapeMark secondShapeMark;
                Key16 secondLineKey;
                ITableItemRefShapeLine existingSecondShapeLine;
                ITableItemRefShapeMark existingSecondShapeMark;
                if( !shapeSize.SingleShapes.Any( new Func<ISingleShape,bool>( delegate( ISingleShape shape) {
                            return shape.MetaData.Key.Key == 447952;
                        }))){
                    ISingleShape secondShape = shapeData.AddSingleShapeToTemplate( shapeSize);
                    IShapeElement secondGraphicalElement = secondShape.Outline;
                    // Eight constraint keys are added to this outline, twice as many as for the
                    // first shape. 266088 becomes 3944 after the cast.
                    secondShape.SetInsertPositionOffsetRelativeLeftUpper( 266072, 266076);
                    secondShape.SetShapeInputType( ShapeInputType.Standard);
                    secondShape.SetAntetypeId( "143017");
                    IShapeElement secondMirroringAxis = secondShape.Outline;
                    secondMirroringAxis.SetMirrorType( ShapeMirrorType.MirrorOnVerticalAxis);
                    secondMirroringAxis.AddConstraint( new Key16((ushort)266088));
                    secondMirroringAxis.AddConstraint( new Key16((ushort)266092));
                    secondMirroringAxis.AddConstraint( new Key16((ushort)266096));
                    secondMirroringAxis.AddConstraint( new Key16((ushort)266100));
                    secondMirroringAxis.AddConstraint( new Key16((ushort)266104));
                    secondMirroringAxis.AddConstraint( new Key16((ushort)266108));
                    secondMirroringAxis.AddConstraint( new Key16((ushort)266112));
                    secondMirroringAxis.AddConstraint( new Key16((ushort)266116));
                    // Eight lines follow. Their size antetype ids are the eight tags of the 143017
                    // grading points, 143044 through 147419, so each line refers to one point of
                    // that group.
                    ITableRefShapeLine secondShapeLines = secondShape.TableShapeLine;
                    secondShapeLine = secondShapeLines.CreateItem();
                    secondShapeLine.SetOrigin( ShapeCurveType.Line);
                    secondShapeLine.SetDisplayColorIndex( 266124);
                    secondShapeLine.SetRedIn15( 266128);
                    secondShapeLine.SetGreenIn15( 266132);
                    secondShapeLine.SetBlueIn15( 266136);
                    secondShapeLine.SetDisplayLineType( 266140);
                    secondShapeLine.SetDisplayLineWidth( 266148);
                    secondShapeLine.SetDisplayPriority(( ushort) 266156);
                    secondShapeLine.SetSizeAntetypeId( 143044);
                    secondShapeLine.SetTagMessageId( "141905");
                    secondShapeLines.AddShapeLineRow(secondShapeLine);
                    secondShapeLine = secondShapeLines.CreateItem();
                    secondShapeLine.SetOrigin( ShapeCurveType.Line);
                    secondShapeLine.SetDisplayColorIndex( 266164);
                    secondShapeLine.SetRedIn15( 266168);
                    secondShapeLine.SetGreenIn15( 266172);
                    secondShapeLine.SetBlueIn15( 266176);
                    secondShapeLine.SetDisplayLineType( 266180);
                    secondShapeLine.SetDisplayLineWidth( 266188);
                    secondShapeLine.SetDisplayPriority(( ushort) 266196);
                    secondShapeLine.SetSizeAntetypeId( 143066);
                    // The second and fourth lines, with size antetypes 143066 and 143077, are the
                    // only lines of this shape marked as fixed.
                    secondShapeLine.SetIsFixed( 266200 != 0);
                    secondShapeLine.SetTagMessageId( "141965");
                    secondShapeLines.AddShapeLineRow(secondShapeLine);
                    secondShapeLine = secondShapeLines.CreateItem();
                    secondShapeLine.SetOrigin( ShapeCurveType.Line);
                    secondShapeLine.SetAssociatedLine( LineLocation.LeftHalf);
                    secondShapeLine.SetDisplayColorIndex( 266212);
                    secondShapeLine.SetRedIn15( 266216);
                    secondShapeLine.SetGreenIn15( 266220);
                    secondShapeLine.SetBlueIn15( 266224);
                    secondShapeLine.SetDisplayLineType( 266228);
                    secondShapeLine.SetDisplayLineWidth( 266236);
                    secondShapeLine.SetDisplayPriority(( ushort) 266244);
                    secondShapeLine.SetSizeAntetypeId( 143055);
                    secondShapeLine.SetTagMessageId( "141935");
                    // The first two lines get no variation line. The third and fourth share
                    // 141946, the fifth and sixth use 135659 and 135719, and the last two use
                    // 136345 and 136375, like the first shape.
                    secondShapeLine.AddVariationLine( "141946");
                    secondShapeLines.AddShapeLineRow(secondShapeLine);
                    secondShapeLine = secondShapeLines.CreateItem();
                    secondShapeLine.SetOrigin( ShapeCurveType.Line);
                    secondShapeLine.SetAssociatedLine( LineLocation.LeftHalf);
                    secondShapeLine.SetDisplayColorIndex( 266256);
                    secondShapeLine.SetRedIn15( 266260);
                    secondShapeLine.SetGreenIn15( 266264);
                    secondShapeLine.SetBlueIn15( 266268);
                    secondShapeLine.SetDisplayLineType( 266272);
                    secondShapeLine.SetDisplayLineWidth( 266280);
                    secondShapeLine.SetDisplayPriority(( ushort) 266288);
                    secondShapeLine.SetSizeAntetypeId( 143077);
                    secondShapeLine.SetIsFixed( 266292 != 0);
                    secondShapeLine.SetTagMessageId( "141976");
                    secondShapeLine.AddVariationLine( "141946");
                    secondShapeLines.AddShapeLineRow(secondShapeLine);
                    secondShapeLine = secondShapeLines.CreateItem();
                    secondShapeLine.SetOrigin( ShapeCurveType.Line);
                    secondShapeLine.SetDisplayColorIndex( 266300);
                    secondShapeLine.SetRedIn15( 266304);
                    secondShapeLine.SetGreenIn15( 266308);
                    secondShapeLine.SetBlueIn15( 266312);
                    secondShapeLine.SetDisplayLineType( 266316);
                    secondShapeLine.SetDisplayLineWidth( 266324);
                    secondShapeLine.SetDisplayPriority(( ushort) 266332);
                    secondShapeLine.SetSizeAntetypeId( 143088);
                    secondShapeLine.SetTagMessageId( "144173");
                    secondShapeLine.AddVariationLine( "135659");
                    secondShapeLines.AddShapeLineRow(secondShapeLine);
                    secondShapeLine = secondShapeLines.CreateItem();
                    secondShapeLine.SetOrigin( ShapeCurveType.Line);
                    secondShapeLine.SetAssociatedLine( LineLocation.LeftHalf);
                    secondShapeLine.SetDisplayColorIndex( 266344);
                    secondShapeLine.SetRedIn15( 266348);
                    secondShapeLine.SetGreenIn15( 266352);
                    secondShapeLine.SetBlueIn15( 266356);
                    secondShapeLine.SetDisplayLineType( 266360);
                    secondShapeLine.SetDisplayLineWidth( 266368);
                    secondShapeLine.SetDisplayPriority(( ushort) 266376);
                    secondShapeLine.SetSizeAntetypeId( 143099);
                    secondShapeLine.SetTagMessageId( "144203");
                    secondShapeLine.AddVariationLine( "135719");
                    secondShapeLines.AddShapeLineRow(secondShapeLine);
                    secondShapeLine = secondShapeLines.CreateItem();
                    secondShapeLine.SetOrigin( ShapeCurveType.Line);
                    secondShapeLine.SetDisplayColorIndex( 266384);
                    secondShapeLine.SetRedIn15( 266388);
                    secondShapeLine.SetGreenIn15( 266392);
                    secondShapeLine.SetBlueIn15( 266396);
                    secondShapeLine.SetDisplayLineType( 266400);
                    secondShapeLine.SetDisplayLineWidth( 266408);
                    secondShapeLine.SetDisplayPriority(( ushort) 266416);
                    // The last two lines are this shape's contour lines. The seventh sets its
                    // color from Key16 266424, truncated to 4280, and the eighth sets no color.
                    secondShapeLine.SetMainLineType( ShapeMainLineType.Contour);
                    secondShapeLine.SetSizeAntetypeId( 143132);
                    secondShapeLine.SetColor( new Key16((ushort)266424));
                    secondShapeLine.SetTagMessageId( "145653");
                    secondShapeLine.AddVariationLine( "136345");
                    secondShapeLines.AddShapeLineRow(secondShapeLine);
                    secondShapeLine = secondShapeLines.CreateItem();
                    secondShapeLine.SetOrigin( ShapeCurveType.Line);
                    secondShapeLine.SetAssociatedLine( LineLocation.LeftHalf);
                    secondShapeLine.SetDisplayColorIndex( 266436);
                    secondShapeLine.SetRedIn15( 266440);
                    secondShapeLine.SetGreenIn15( 266444);
                    secondShapeLine.SetBlueIn15( 266448);
                    secondShapeLine.SetDisplayLineType( 266452);
                    secondShapeLine.SetDisplayLineWidth( 266460);
                    secondShapeLine.SetDisplayPriority(( ushort) 266468);
                    secondShapeLine.SetMainLineType( ShapeMainLineType.Contour);
                    secondShapeLine.SetSizeAntetypeId( 147419);
                    secondShapeLine.SetTagMessageId( "145664");
                    secondShapeLine.AddVariationLine( "136375");
                    secondShapeLines.AddShapeLineRow(secondShapeLine);
                    // Two marks go into the shape's mark table: a left-side text mark tied to
                    // point 147408 with text constant 141987, and a centered icon mark with icon
                    // 145686, an insert position and a size.
                    ITableRefShapeMark secondShapeMarks = secondShape.TableShapeMark;
                    secondShapeMark = secondShapeMarks.CreateItem();
                    secondShapeMark.SetOrigin( ShapeSide.Left);
                    secondShapeMark.SetMarkType( 266480);
                    secondShapeMark.SetSizeAntetypeId( 147408);
                    secondShapeMark.SetContent( MarkContentKind.Text);
                    secondShapeMark.SetTextConstant( "141987");
                    secondShapeMark.SetTagMessageId( "66254");
                    secondShapeMarks.AddShapeMarkRow(secondShapeMark);
                    secondShapeMark = secondShapeMarks.CreateItem();
                    secondShapeMark.SetGraphicalElement( ShapeMarkKind.Icon);
                    secondShapeMark.SetGraphicalMarkType( ShapeMarkLinePos.Center);
                    secondShapeMark.SetIconId( "145686");
                    secondShapeMark.SetMarkType( 266496);
                    // Position<double> receives int constants that convert implicitly to double,
                    // while Position<int> below takes its constants unchanged.
                    secondShapeMark.SetInsertPosition(new Position<double>( 266500, 266508));
                    secondShapeMark.SetSizeAntetypeId( 62417);
                    secondShapeMark.SetShapeMarkSize(new Position<int>( 266516, 266520));
                    secondShapeMark.SetTagMessageId( "142479");
                    secondShapeMarks.AddShapeMarkRow(secondShapeMark);
                } else {
                    // Existing-shape path for the second shape. Four constraints are tied to
                    // secondLineKey and four use the single-key overload, then the same eight
                    // lines and two marks as in the new-shape path are added with their own
                    // constants.
                    ISingleShape existingSecondShape = shapeSize.SingleShapes.FirstOrDefault( new Func<ISingleShape,bool>( delegate( ISingleShape shape) {
                                    return shape.MetaData.Key.Key == 447956;
                                }));
                    IShapeElement existingSecondAxis = existingSecondShape.Outline;
                    // Found the same way as lineKey for the first shape, with its own divisor and
                    // target in the modulo test; the result is default(Key16) when nothing
                    // matches.
                    secondLineKey = existingSecondAxis.GetShapeElementInternalData().FirstOrDefault( new Func<Key16,bool>( delegate( Key16 key) {
                                    return key.Key % 447960 == 447964;
                                }));
                    // All four key-bound constraints share secondLineKey and a true flag; 266524
                    // becomes 4380 after the cast.
                    existingSecondAxis.AddConstraint( new Key16((ushort)266524), secondLineKey, 266528 != 0);
                    existingSecondAxis.AddConstraint( new Key16((ushort)266532), secondLineKey, 266536 != 0);
                    existingSecondAxis.AddConstraint( new Key16((ushort)266540), secondLineKey, 266544 != 0);
                    existingSecondAxis.AddConstraint( new Key16((ushort)266548), secondLineKey, 266552 != 0);
                    existingSecondAxis.AddConstraint( new Key16((ushort)266556));
                    existingSecondAxis.AddConstraint( new Key16((ushort)266560));
                    existingSecondAxis.AddConstraint( new Key16((ushort)266564));
                    existingSecondAxis.AddConstraint( new Key16((ushort)266568));
                    ITableRefShapeLine existingSecondShapeLines = existingSecondShape.TableShapeLine;
                    existingSecondShapeLine = existingSecondShapeLines.CreateItem();
                    existingSecondShapeLine.SetOrigin( ShapeCurveType.Line);
                    existingSecondShapeLine.SetDisplayColorIndex( 266576);
                    existingSecondShapeLine.SetRedIn15( 266580);
                    existingSecondShapeLine.SetGreenIn15( 266584);
                    existingSecondShapeLine.SetBlueIn15( 266588);
                    existingSecondShapeLine.SetDisplayLineType( 266592);
                    existingSecondShapeLine.SetDisplayLineWidth( 266600);
                    existingSecondShapeLine.SetDisplayPriority(( ushort) 266608);
                    existingSecondShapeLine.SetSizeAntetypeId( 143044);
                    existingSecondShapeLine.SetTagMessageId( "141905");
                    existingSecondShapeLines.AddShapeLineRow(existingSecondShapeLine);
                    existingSecondShapeLine = existingSecondShapeLines.CreateItem();
                    existingSecondShapeLine.SetOrigin( ShapeCurveType.Line);
                    existingSecondShapeLine.SetDisplayColorIndex( 266616);
                    existingSecondShapeLine.SetRedIn15( 266620);
                    existingSecondShapeLine.SetGreenIn15( 266624);
                    existingSecondShapeLine.SetBlueIn15( 266628);
                    existingSecondShapeLine.SetDisplayLineType( 266632);
                    existingSecondShapeLine.SetDisplayLineWidth( 266640);
                    existingSecondShapeLine.SetDisplayPriority(( ushort) 266648);
                    existingSecondShapeLine.SetSizeAntetypeId( 143066);
                    existingSecondShapeLine.SetIsFixed( 266652 != 0);
                    existingSecondShapeLine.SetTagMessageId( "141965");
                    existingSecondShapeLines.AddShapeLineRow(existingSecondShapeLine);
                    existingSecondShapeLine = existingSecondShapeLines.CreateItem();
                    existingSecondShapeLine.SetOrigin( ShapeCurveType.Line);
                    existingSecondShapeLine.SetAssociatedLine( LineLocation.LeftHalf);
                    existingSecondShapeLine.SetDisplayColorIndex( 266664);
                    existingSecondShapeLine.SetRedIn15( 266668);
                    existingSecondShapeLine.SetGreenIn15( 266672);
                    existingSecondShapeLine.SetBlueIn15( 266676);
                    existingSecondShapeLine.SetDisplayLineType( 266680);
                    existingSecondShapeLine.SetDisplayLineWidth( 266688);
                    existingSecondShapeLine.SetDisplayPriority(( ushort) 266696);
                    existingSecondShapeLine.SetSizeAntetypeId( 143055);
                    existingSecondShapeLine.SetTagMessageId( "141935");
                    existingSecondShapeLine.AddVariationLine( "141946");
                    existingSecondShapeLines.AddShapeLineRow(existingSecondShapeLine);
                    existingSecondShapeLine = existingSecondShapeLines.CreateItem();
                    existingSecondShapeLine.SetOrigin( ShapeCurveType.Line);
                    existingSecondShapeLine.SetAssociatedLine( LineLocation.LeftHalf);
                    existingSecondShapeLine.SetDisplayColorIndex( 266708);
                    existingSecondShapeLine.SetRedIn15( 266712);
                    existingSecondShapeLine.SetGreenIn15( 266716);
                    existingSecondShapeLine.SetBlueIn15( 266720);
                    existingSecondShapeLine.SetDisplayLineType( 266724);
                    existingSecondShapeLine.SetDisplayLineWidth( 266732);
                    existingSecondShapeLine.SetDisplayPriority(( ushort) 266740);
                    existingSecondShapeLine.SetSizeAntetypeId( 143077);
                    existingSecondShapeLine.SetIsFixed( 266744 != 0);
                    existingSecondShapeLine.SetTagMessageId( "141976");
                    existingSecondShapeLine.AddVariationLine( "141946");
                    existingSecondShapeLines.AddShapeLineRow(existingSecondShapeLine);
                    existingSecondShapeLine = existingSecondShapeLines.CreateItem();
                    existingSecondShapeLine.SetOrigin( ShapeCurveType.Line);
                    existingSecondShapeLine.SetDisplayColorIndex( 266752);
                    existingSecondShapeLine.SetRedIn15( 266756);
                    existingSecondShapeLine.SetGreenIn15( 266760);
                    existingSecondShapeLine.SetBlueIn15( 266764);
                    existingSecondShapeLine.SetDisplayLineType( 266768);
                    existingSecondShapeLine.SetDisplayLineWidth( 266776);
                    existingSecondShapeLine.SetDisplayPriority(( ushort) 266784);
                    existingSecondShapeLine.SetSizeAntetypeId( 143088);
                    existingSecondShapeLine.SetTagMessageId( "144173");
                    existingSecondShapeLine.AddVariationLine( "135659");
                    existingSecondShapeLines.AddShapeLineRow(existingSecondShapeLine);
                    existingSecondShapeLine = existingSecondShapeLines.CreateItem();
                    existingSecondShapeLine.SetOrigin( ShapeCurveType.Line);
                    existingSecondShapeLine.SetAssociatedLine( LineLocation.LeftHalf);
                    existingSecondShapeLine.SetDisplayColorIndex( 266796);
                    existingSecondShapeLine.SetRedIn15( 266800);
                    existingSecondShapeLine.SetGreenIn15( 266804);
                    existingSecondShapeLine.SetBlueIn15( 266808);
                    existingSecondShapeLine.SetDisplayLineType( 266812);
                    existingSecondShapeLine.SetDisplayLineWidth( 266820);
                    existingSecondShapeLine.SetDisplayPriority(( ushort) 266828);
                    existingSecondShapeLine.SetSizeAntetypeId( 143099);
                    existingSecondShapeLine.SetTagMessageId( "144203");
                    existingSecondShapeLine.AddVariationLine( "135719");
                    existingSecondShapeLines.AddShapeLineRow(existingSecondShapeLine);
                    existingSecondShapeLine = existingSecondShapeLines.CreateItem();
                    existingSecondShapeLine.SetOrigin( ShapeCurveType.Line);
                    existingSecondShapeLine.SetDisplayColorIndex( 266836);
                    existingSecondShapeLine.SetRedIn15( 266840);
                    existingSecondShapeLine.SetGreenIn15( 266844);
                    existingSecondShapeLine.SetBlueIn15( 266848);
                    existingSecondShapeLine.SetDisplayLineType( 266852);
                    existingSecondShapeLine.SetDisplayLineWidth( 266860);
                    existingSecondShapeLine.SetDisplayPriority(( ushort) 266868);
                    existingSecondShapeLine.SetMainLineType( ShapeMainLineType.Contour);
                    existingSecondShapeLine.SetSizeAntetypeId( 143132);
                    // The contour color comes from Key16 266876, cut to 4732 by the ushort cast.
                    existingSecondShapeLine.SetColor( new Key16((ushort)266876));
                    existingSecondShapeLine.SetTagMessageId( "145653");
                    existingSecondShapeLine.AddVariationLine( "136345");
                    existingSecondShapeLines.AddShapeLineRow(existingSecondShapeLine);
                    existingSecondShapeLine = existingSecondShapeLines.CreateItem();
                    existingSecondShapeLine.SetOrigin( ShapeCurveType.Line);
                    existingSecondShapeLine.SetAssociatedLine( LineLocation.LeftHalf);
                    existingSecondShapeLine.SetDisplayColorIndex( 266888);
                    existingSecondShapeLine.SetRedIn15( 266892);
                    existingSecondShapeLine.SetGreenIn15( 266896);
                    existingSecondShapeLine.SetBlueIn15( 266900);
                    existingSecondShapeLine.SetDisplayLineType( 266904);
                    existingSecondShapeLine.SetDisplayLineWidth( 266912);
                    existingSecondShapeLine.SetDisplayPriority(( ushort) 266920);
                    existingSecondShapeLine.SetMainLineType( ShapeMainLineType.Contour);
                    existingSecondShapeLine.SetSizeAntetypeId( 147419);
                    existingSecondShapeLine.SetTagMessageId( "145664");
                    existingSecondShapeLine.AddVariationLine( "136375");
                    existingSecondShapeLines.AddShapeLineRow(existingSecondShapeLine);
                    // The marks repeat the text mark on 147408 and the icon mark, so both paths
                    // give the shape the same two mark kinds.
                    ITableRefShapeMark existingSecondShapeMarks = existingSecondShape.TableShapeMark;
                    existingSecondShapeMark = existingSecondShapeMarks.CreateItem();
                    existingSecondShapeMark.SetOrigin( ShapeSide.Left);
                    existingSecondShapeMark.SetMarkType( 266932);
                    existingSecondShapeMark.SetSizeAntetypeId( 147408);
                    existingSecondShapeMark.SetContent( MarkContentKind.Text);
                    existingSecondShapeMark.SetTextConstant( "141987");
                    existingSecondShapeMark.SetTagMessageId( "66254");
                    existingSecondShapeMarks.AddShapeMarkRow(existingSecondShapeMark);
                    existingSecondShapeMark = existingSecondShapeMarks.CreateItem();
                    existingSecondShapeMark.SetGraphicalElement( ShapeMarkKind.Icon);
                    existingSecondShapeMark.SetGraphicalMarkType( ShapeMarkLinePos.Center);
                    existingSecondShapeMark.SetIconId( "145686");
                    existingSecondShapeMark.SetMarkType( 266948);
                    existingSecondShapeMark.SetInsertPosition(new Position<double>( 266952, 266960));
                    existingSecondShapeMark.SetSizeAntetypeId( 62417);
                    existingSecondShapeMark.SetShapeMarkSize(new Position<int>( 266968, 266972));
                    existingSecondShapeMark.SetTagMessageId( "142479");
                    existingSecondShapeMarks.AddShapeMarkRow(existingSecondShapeMark);
                }

                // The third single shape is guarded by metadata key 447968, with 447972 selecting
                // an existing one. Antetype 66262 ties it to the third grading-point group and to
                // the second fabric piece.
                ITableItemRefShapeLine thirdShapeLine;
                ITableItemRefShapeMark thirdShapeMark;
                if( !shapeSize.SingleShapes.Any( new Func<ISingleShape,bool>( delegate( ISingleShape shape) {
                            return shape.MetaData.Key.Key == 447968;
                        }))){
                    ISingleShape thirdShape = shapeData.AddSingleShapeToTemplate( shapeSize);
                    IShapeElement thirdGraphicalElement = thirdShape.Outline;
                    thirdShape.SetInsertPositionOffsetRelativeLeftUpper( 266976, 266980);
                    thirdShape.SetShapeInputType( ShapeInputType.Standard);
                    thirdShape.SetAntetypeId( "66262");
                    // Eight constraint keys again, as for the second shape; 266992 becomes 4848
                    // after the cast.
                    IShapeElement thirdMirroringAxis = thirdShape.Outline;
                    thirdMirroringAxis.SetMirrorType( ShapeMirrorType.MirrorOnVerticalAxis);
                    thirdMirroringAxis.AddConstraint( new Key16((ushort)266992));
                    thirdMirroringAxis.AddConstraint( new Key16((ushort)266996));
                    thirdMirroringAxis.AddConstraint( new Key16((ushort)267000));
                    thirdMirroringAxis.AddConstraint( new Key16((ushort)267004));
                    thirdMirroringAxis.AddConstraint( new Key16((ushort)267008));
                    thirdMirroringAxis.AddConstraint( new Key16((ushort)267012));
                    thirdMirroringAxis.AddConstraint( new Key16((ushort)267016));
                    thirdMirroringAxis.AddConstraint( new Key16((ushort)267020));
                    // These eight lines mirror the second shape's tags and variation lines, but
                    // their size antetype ids are the 66262 group's tags, 143154 through 143286.
                    ITableRefShapeLine thirdShapeLines = thirdShape.TableShapeLine;
                    thirdShapeLine = thirdShapeLines.CreateItem();
                    thirdShapeLine.SetOrigin( ShapeCurveType.Line);
                    thirdShapeLine.SetDisplayColorIndex( 267028);
                    thirdShapeLine.SetRedIn15( 267032);
                    thirdShapeLine.SetGreenIn15( 267036);
                    thirdShapeLine.SetBlueIn15( 267040);
                    thirdShapeLine.SetDisplayLineType( 267044);
                    thirdShapeLine.SetDisplayLineWidth( 267052);
                    thirdShapeLine.SetDisplayPriority(( ushort) 267060);
                    thirdShapeLine.SetSizeAntetypeId( 143154);
                    thirdShapeLine.SetTagMessageId( "141905");
                    thirdShapeLines.AddShapeLineRow(thirdShapeLine);
                    thirdShapeLine = thirdShapeLines.CreateItem();
                    thirdShapeLine.SetOrigin( ShapeCurveType.Line);
                    thirdShapeLine.SetDisplayColorIndex( 267068);
                    thirdShapeLine.SetRedIn15( 267072);
                    thirdShapeLine.SetGreenIn15( 267076);
                    thirdShapeLine.SetBlueIn15( 267080);
                    thirdShapeLine.SetDisplayLineType( 267084);
                    thirdShapeLine.SetDisplayLineWidth( 267092);
                    thirdShapeLine.SetDisplayPriority(( ushort) 267100);
                    thirdShapeLine.SetSizeAntetypeId( 143176);
                    // As in the second shape, the second and fourth lines, here 143176 and 143187,
                    // are the fixed ones.
                    thirdShapeLine.SetIsFixed( 267104 != 0);
                    thirdShapeLine.SetTagMessageId( "141965");
                    thirdShapeLines.AddShapeLineRow(thirdShapeLine);
                    thirdShapeLine = thirdShapeLines.CreateItem();
                    thirdShapeLine.SetOrigin( ShapeCurveType.Line);
                    thirdShapeLine.SetAssociatedLine( LineLocation.LeftHalf);
                    thirdShapeLine.SetDisplayColorIndex( 267116);
                    thirdShapeLine.SetRedIn15( 267120);
                    thirdShapeLine.SetGreenIn15( 267124);
                    thirdShapeLine.SetBlueIn15( 267128);
                    thirdShapeLine.SetDisplayLineType( 267132);
                    thirdShapeLine.SetDisplayLineWidth( 267140);
                    thirdShapeLine.SetDisplayPriority(( ushort) 267148);
                    thirdShapeLine.SetSizeAntetypeId( 143165);
                    thirdShapeLine.SetTagMessageId( "141935");
                    thirdShapeLine.AddVariationLine( "141946");
                    thirdShapeLines.AddShapeLineRow(thirdShapeLine);
                    thirdShapeLine = thirdShapeLines.CreateItem();
                    thirdShapeLine.SetOrigin( ShapeCurveType.Line);
                    thirdShapeLine.SetAssociatedLine( LineLocation.LeftHalf);
                    thirdShapeLine.SetDisplayColorIndex( 267160);
                    thirdShapeLine.SetRedIn15( 267164);
                    thirdShapeLine.SetGreenIn15( 267168);
                    thirdShapeLine.SetBlueIn15( 267172);
                    thirdShapeLine.SetDisplayLineType( 267176);
                    thirdShapeLine.SetDisplayLineWidth( 267184);
                    thirdShapeLine.SetDisplayPriority(( ushort) 267192);
                    thirdShapeLine.SetSizeAntetypeId( 143187);
                    thirdShapeLine.SetIsFixed( 267196 != 0);
                    thirdShapeLine.SetTagMessageId( "141976");
                    thirdShapeLine.AddVariationLine( "141946");
                    thirdShapeLines.AddShapeLineRow(thirdShapeLine);
                    thirdShapeLine = thirdShapeLines.CreateItem();
                    thirdShapeLine.SetOrigin( ShapeCurveType.Line);
                    thirdShapeLine.SetDisplayColorIndex( 267204);
                    thirdShapeLine.SetRedIn15( 267208);
                    thirdShapeLine.SetGreenIn15( 267212);
                    thirdShapeLine.SetBlueIn15( 267216);
                    thirdShapeLine.SetDisplayLineType( 267220);
                    thirdShapeLine.SetDisplayLineWidth( 267228);
                    thirdShapeLine.SetDisplayPriority(( ushort) 267236);
                    thirdShapeLine.SetSizeAntetypeId( 143198);
                    thirdShapeLine.SetTagMessageId( "144173");
                    thirdShapeLine.AddVariationLine( "135659");
                    thirdShapeLines.AddShapeLineRow(thirdShapeLine);
                    thirdShapeLine = thirdShapeLines.CreateItem();
                    thirdShapeLine.SetOrigin( ShapeCurveType.Line);
                    thirdShapeLine.SetAssociatedLine( LineLocation.LeftHalf);
                    thirdShapeLine.SetDisplayColorIndex( 267248);
                    thirdShapeLine.SetRedIn15( 267252);
                    thirdShapeLine.SetGreenIn15( 267256);
                    thirdShapeLine.SetBlueIn15( 267260);
                    thirdShapeLine.SetDisplayLineType( 267264);
                    thirdShapeLine.SetDisplayLineWidth( 267272);
                    thirdShapeLine.SetDisplayPriority(( ushort) 267280);
                    thirdShapeLine.SetSizeAntetypeId( 143209);
                    thirdShapeLine.SetTagMessageId( "144203");
                    thirdShapeLine.AddVariationLine( "135719");
                    thirdShapeLines.AddShapeLineRow(thirdShapeLine);
                    thirdShapeLine = thirdShapeLines.CreateItem();
                    thirdShapeLine.SetOrigin( ShapeCurveType.Line);
                    thirdShapeLine.SetDisplayColorIndex( 267288);
                    thirdShapeLine.SetRedIn15( 267292);
                    thirdShapeLine.SetGreenIn15( 267296);
                    thirdShapeLine.SetBlueIn15( 267300);
                    thirdShapeLine.SetDisplayLineType( 267304);
                    thirdShapeLine.SetDisplayLineWidth( 267312);
                    thirdShapeLine.SetDisplayPriority(( ushort) 267320);
                    thirdShapeLine.SetMainLineType( ShapeMainLineType.Contour);
                    thirdShapeLine.SetSizeAntetypeId( 143220);
                    // Key16 267328 becomes 5184 after the ushort cast.
                    thirdShapeLine.SetColor( new Key16((ushort)267328));
                    thirdShapeLine.SetTagMessageId( "145653");
                    thirdShapeLine.AddVariationLine( "136345");
                    thirdShapeLines.AddShapeLineRow(thirdShapeLine);
                    thirdShapeLine = thirdShapeLines.CreateItem();
                    thirdShapeLine.SetOrigin( ShapeCurveType.Line);
                    thirdShapeLine.SetAssociatedLine( LineLocation.LeftHalf);
                    thirdShapeLine.SetDisplayColorIndex( 267340);
                    thirdShapeLine.SetRedIn15( 267344);
                    thirdShapeLine.SetGreenIn15( 267348);
                    thirdShapeLine.SetBlueIn15( 267352);
                    thirdShapeLine.SetDisplayLineType( 267356);
                    thirdShapeLine.SetDisplayLineWidth( 267364);
                    thirdShapeLine.SetDisplayPriority(( ushort) 267372);
                    thirdShapeLine.SetMainLineType( ShapeMainLineType.Contour);
                    thirdShapeLine.SetSizeAntetypeId( 143286);
                    thirdShapeLine.SetTagMessageId( "145664");
                    thirdShapeLine.AddVariationLine( "136375");
                    thirdShapeLines.AddShapeLineRow(thirdShapeLine);
                    // The text mark is tied to 147430, the visible point of the 66262 group, where
                    // the second shape used 147408. The icon mark keeps the same icon and size
                    // antetype as before.
                    ITableRefShapeMark thirdShapeMarks = thirdShape.TableShapeMark;
                    thirdShapeMark = thirdShapeMarks.CreateItem();
                    thirdShapeMark.SetOrigin( ShapeSide.Left);
                    thirdShapeMark.SetMarkType( 267384);
                    thirdShapeMark.SetSizeAntetypeId( 147430);
                    thirdShapeMark.SetContent( MarkContentKind.Text);
                    thirdShapeMark.SetTextConstant( "141987");
                    thirdShapeMark.SetTagMessageId( "66254");
                    thirdShapeMarks.AddShapeMarkRow(thirdShapeMark);
                    thirdShapeMark = thirdShapeMarks.CreateItem();
                    thirdShapeMark.SetGraphicalElement( ShapeMarkKind.Icon);
                    thirdShapeMark.SetGraphicalMarkType( ShapeMarkLinePos.Center);
                    thirdShapeMark.SetIconId( "145686");
                    thirdShapeMark.SetMarkType( 267400);
                    // Insert position and size are given as the previous shapes give theirs, with
                    // the int constants widened to double for Position<double>.
                    thirdShapeMark.SetInsertPosition(new Position<double>( 267404, 267412));
                    thirdShapeMark.SetSizeAntetypeId( 62417);
                    thirdShapeMark.SetShapeMarkSize(new Position<int>( 267420, 267424));
                    thirdShapeMark.SetTagMessageId( "142479");
                    thirdShapeMarks.AddShapeMarkRow(thirdShapeMark);
                } else {
                    // Existing-shape path for the third shape, built like the second: the outline
                    // gets four constraints bound to thirdLineKey and four plain ones, then eight
                    // lines and two marks are added.
                    ISingleShape existingThirdShape = shapeSize.SingleShapes.FirstOrDefault( new Func<ISingleShape,bool>( delegate( ISingleShape shape) {
                                    return shape.MetaData.Key.Key == 447972;
                                }));
                    IShapeElement existingThirdAxis = existingThirdShape.Outline;
                    // thirdLineKey is declared inside this branch, whereas lineKey and
                    // secondLineKey are declared before their if statements. It is filled by the
                    // same modulo test with its own constants.
                    Key16 thirdLineKey = existingThirdAxis.GetShapeElementInternalData().FirstOrDefault( new Func<Key16,bool>( delegate( Key16 key) {
                                    return key.Key % 447976 == 447980;
                                }));
                    existingThirdAxis.AddConstraint( new Key16((ushort)267428), thirdLineKey, 267432 != 0);
                    existingThirdAxis.AddConstraint( new Key16((ushort)267436), thirdLineKey, 267440 != 0);
                    existingThirdAxis.AddConstraint( new Key16((ushort)267444), thirdLineKey, 267448 != 0);
                    existingThirdAxis.AddConstraint( new Key16((ushort)267452), thirdLineKey, 267456 != 0);
                    existingThirdAxis.AddConstraint( new Key16((ushort)267460));
                    existingThirdAxis.AddConstraint( new Key16((ushort)267464));
                    existingThirdAxis.AddConstraint( new Key16((ushort)267468));
                    existingThirdAxis.AddConstraint( new Key16((ushort)267472));
                    ITableRefShapeLine existingThirdShapeLines = existingThirdShape.TableShapeLine;
                    // The line and mark variables for this path are also declared inside the
                    // branch. The thirdShapeLine and thirdShapeMark variables declared before the
                    // if are used only in the new-shape path.
                    ITableItemRefShapeLine existingThirdShapeLine = existingThirdShapeLines.CreateItem();
                    existingThirdShapeLine.SetOrigin( ShapeCurveType.Line);
                    existingThirdShapeLine.SetDisplayColorIndex( 267480);
                    existingThirdShapeLine.SetRedIn15( 267484);
                    existingThirdShapeLine.SetGreenIn15( 267488);
                    existingThirdShapeLine.SetBlueIn15( 267492);
                    existingThirdShapeLine.SetDisplayLineType( 267496);
                    existingThirdShapeLine.SetDisplayLineWidth( 267504);
                    existingThirdShapeLine.SetDisplayPriority(( ushort) 267512);
                    existingThirdShapeLine.SetSizeAntetypeId( 143154);
                    existingThirdShapeLine.SetTagMessageId( "141905");
                    existingThirdShapeLines.AddShapeLineRow(existingThirdShapeLine);
                    existingThirdShapeLine = existingThirdShapeLines.CreateItem();
                    existingThirdShapeLine.SetOrigin( ShapeCurveType.Line);
                    existingThirdShapeLine.SetDisplayColorIndex( 267520);
                    existingThirdShapeLine.SetRedIn15( 267524);
                    existingThirdShapeLine.SetGreenIn15( 267528);
                    existingThirdShapeLine.SetBlueIn15( 267532);
                    existingThirdShapeLine.SetDisplayLineType( 267536);
                    existingThirdShapeLine.SetDisplayLineWidth( 267544);
                    existingThirdShapeLine.SetDisplayPriority(( ushort) 267552);
                    existingThirdShapeLine.SetSizeAntetypeId( 143176);
                    existingThirdShapeLine.SetIsFixed( 267556 != 0);
                    existingThirdShapeLine.SetTagMessageId( "141965");
                    existingThirdShapeLines.AddShapeLineRow(existingThirdShapeLine);
                    existingThirdShapeLine = existingThirdShapeLines.CreateItem();
                    existingThirdShapeLine.SetOrigin( ShapeCurveType.Line);
                    existingThirdShapeLine.SetAssociatedLine( LineLocation.LeftHalf);
                    existingThirdShapeLine.SetDisplayColorIndex( 267568);
                    existingThirdShapeLine.SetRedIn15( 267572);
                    existingThirdShapeLine.SetGreenIn15( 267576);
                    existingThirdShapeLine.SetBlueIn15( 267580);
                    existingThirdShapeLine.SetDisplayLineType( 267584);
                    existingThirdShapeLine.SetDisplayLineWidth( 267592);
                    existingThirdShapeLine.SetDisplayPriority(( ushort) 267600);
                    existingThirdShapeLine.SetSizeAntetypeId( 143165);
                    existingThirdShapeLine.SetTagMessageId( "141935");
                    existingThirdShapeLine.AddVariationLine( "141946");
                    existingThirdShapeLines.AddShapeLineRow(existingThirdShapeLine);
                    existingThirdShapeLine = existingThirdShapeLines.CreateItem();
                    existingThirdShapeLine.SetOrigin( ShapeCurveType.Line);
                    existingThirdShapeLine.SetAssociatedLine( LineLocation.LeftHalf);
                    existingThirdShapeLine.SetDisplayColorIndex( 267612);
                    existingThirdShapeLine.SetRedIn15( 267616);
                    existingThirdShapeLine.SetGreenIn15( 267620);
                    existingThirdShapeLine.SetBlueIn15( 267624);
                    existingThirdShapeLine.SetDisplayLineType( 267628);
                    existingThirdShapeLine.SetDisplayLineWidth( 267636);
                    existingThirdShapeLine.SetDisplayPriority(( ushort) 267644);
                    existingThirdShapeLine.SetSizeAntetypeId( 143187);
                    existingThirdShapeLine.SetIsFixed( 267648 != 0);
                    existingThirdShapeLine.SetTagMessageId( "141976");
                    existingThirdShapeLine.AddVariationLine( "141946");
                    existingThirdShapeLines.AddShapeLineRow(existingThirdShapeLine);
                    existingThirdShapeLine = existingThirdShapeLines.CreateItem();
                    existingThirdShapeLine.SetOrigin( ShapeCurveType.Line);
                    existingThirdShapeLine.SetDisplayColorIndex( 267656);
                    existingThirdShapeLine.SetRedIn15( 267660);
                    existingThirdShapeLine.SetGreenIn15( 267664);
                    existingThirdShapeLine.SetBlueIn15( 267668);
                    existingThirdShapeLine.SetDisplayLineType( 267672);
                    existingThirdShapeLine.SetDisplayLineWidth( 267680);
                    existingThirdShapeLine.SetDisplayPriority(( ushort) 267688);
                    existingThirdShapeLine.SetSizeAntetypeId( 143198);
                    existingThirdShapeLine.SetTagMessageId( "144173");
                    existingThirdShapeLine.AddVariationLine( "135659");
                    existingThirdShapeLines.AddShapeLineRow(existingThirdShapeLine);
                    existingThirdShapeLine = existingThirdShapeLines.CreateItem();
                    existingThirdShapeLine.SetOrigin( ShapeCurveType.Line);
                    existingThirdShapeLine.SetAssociatedLine( LineLocation.LeftHalf);
                    existingThirdShapeLine.SetDisplayColorIndex( 267700);
                    existingThirdShapeLine.SetRedIn15( 267704);
                    existingThirdShapeLine.SetGreenIn15( 267708);
                    existingThirdShapeLine.SetBlueIn15( 267712);
                    existingThirdShapeLine.SetDisplayLineType( 267716);
                    existingThirdShapeLine.SetDisplayLineWidth( 267724);
                    existingThirdShapeLine.SetDisplayPriority(( ushort) 267732);
                    existingThirdShapeLine.SetSizeAntetypeId( 143209);
                    existingThirdShapeLine.SetTagMessageId( "144203");
                    existingThirdShapeLine.AddVariationLine( "135719");
                    existingThirdShapeLines.AddShapeLineRow(existingThirdShapeLine);
                    existingThirdShapeLine = existingThirdShapeLines.CreateItem();
                    existingThirdShapeLine.SetOrigin( ShapeCurveType.Line);
                    existingThirdShapeLine.SetDisplayColorIndex( 267740);
                    existingThirdShapeLine.SetRedIn15( 267744);
                    existingThirdShapeLine.SetGreenIn15( 267748);
                    existingThirdShapeLine.SetBlueIn15( 267752);
                    existingThirdShapeLine.SetDisplayLineType( 267756);
                    existingThirdShapeLine.SetDisplayLineWidth( 267764);
                    existingThirdShapeLine.SetDisplayPriority(( ushort) 267772);
                    existingThirdShapeLine.SetMainLineType( ShapeMainLineType.Contour);
                    existingThirdShapeLine.SetSizeAntetypeId( 143220);
                    // Key16 267780 becomes 5636 after the ushort cast.
                    existingThirdShapeLine.SetColor( new Key16((ushort)267780));
                    existingThirdShapeLine.SetTagMessageId( "145653");
                    existingThirdShapeLine.AddVariationLine( "136345");
                    existingThirdShapeLines.AddShapeLineRow(existingThirdShapeLine);
                    existingThirdShapeLine = existingThirdShapeLines.CreateItem();
                    existingThirdShapeLine.SetOrigin( ShapeCurveType.Line);
                    existingThirdShapeLine.SetAssociatedLine( LineLocation.LeftHalf);
                    existingThirdShapeLine.SetDisplayColorIndex( 267792);
                    existingThirdShapeLine.SetRedIn15( 267796);
                    existingThirdShapeLine.SetGreenIn15( 267800);
                    existingThirdShapeLine.SetBlueIn15( 267804);
                    existingThirdShapeLine.SetDisplayLineType( 267808);
                    existingThirdShapeLine.SetDisplayLineWidth( 267816);
                    existingThirdShapeLine.SetDisplayPriority(( ushort) 267824);
                    existingThirdShapeLine.SetMainLineType( ShapeMainLineType.Contour);
                    existingThirdShapeLine.SetSizeAntetypeId( 143286);
                    existingThirdShapeLine.SetTagMessageId( "145664");
                    existingThirdShapeLine.AddVariationLine( "136375");
                    existingThirdShapeLines.AddShapeLineRow(existingThirdShapeLine);
                    ITableRefShapeMark existingThirdShapeMarks = existingThirdShape.TableShapeMark;
                    // Same text mark on 147430 as the new-shape path, followed by the icon mark.
                    // This leaves the existing third shape with the same mark layout as a newly
                    // built one.
                    ITableItemRefShapeMark existingThirdShapeMark = existingThirdShapeMarks.CreateItem();
                    existingThirdShapeMark.SetOrigin( ShapeSide.Left);
                    existingThirdShapeMark.SetMarkType( 267836);
                    existingThirdShapeMark.SetSizeAntetypeId( 147430);
                    existingThirdShapeMark.SetContent( MarkContentKind.Text);
                    existingThirdShapeMark.SetTextConstant( "141987");
                    existingThirdShapeMark.SetTagMessageId( "66254");
                    existingThirdShapeMarks.AddShapeMarkRow(existingThirdShapeMark);
                    existingThirdShapeMark = existingThirdShapeMarks.CreateItem();
                    existingThirdShapeMark.SetGraphicalElement( ShapeMarkKind.Icon);
                    existingThirdShapeMark.SetGraphicalMarkType( ShapeMarkLinePos.Center);
                    existingThirdShapeMark.SetIconId( "145686");
                    existingThirdShapeMark.SetMarkType( 267852);
                    // Int constants widened to double for the insert position, as in the other
                    // icon marks.
                    existingThirdShapeMark.SetInsertPosition(new Position<double>( 267856, 267864));
                    existingThirdShapeMark.SetSizeAntetypeId( 62417);
                    existingThirdShapeMark.SetShapeMarkSize(new Position<int>( 267872, 267876));
                    existingThirdShapeMark.SetTagMessageId( "142479");
                    existingThirdShapeMarks.AddShapeMarkRow(existingThirdShapeMark);
                }
            }
        }
    }
}
