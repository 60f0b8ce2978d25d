/*
 * Fills one shape data object with a complete pattern for a single shape size. Grading
 * measurements, formulas, dimensionings, grading-point dependencies and fabric pieces go into the
 * tables under shapeData.Grading. Three single shapes, with their outline lines and marks, are
 * then built or extended on the size. SetTemplateData works only through side effects on the
 * passed object, and nearly every value is read from StringPool or ConstantPool by index and then
 * parsed into a key, cast to an enum or tested for nonzero; rows in different tables are linked by
 * reusing the same pool index. The grading tables are filled on every call with no condition, so a
 * second call appends a second set of rows as far as Add accepts them, while each shape block
 * first checks whether its shape already exists.
 */
using System;
using System.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// Erstellt für Größenfelder die TELROZO.
    /// </summary>
    [System.Runtime.InteropServices.Guid("723A4394-F28A-4AD5-A4C0-B7A7CBFA57EA")]
    public sealed class TelrozoTemplateSetter73 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Erstellt für Größenfelder die TELROZO.
        /// </summary>
        /// <param name="shapeData">Die Musterdaten</param>
        public void SetTemplateData(IShapeData shapeData)
        {
            #region Maße

            // Selects the shape size identified by the GUID literal that recurs in every
            // ShapeSizeId below and in the size lookup and creation near the end of the method.
            // The selected size, the size-specific records and the shape size therefore carry one
            // identifier. Changing the literal here alone would leave the selected size and those
            // records pointing at different ids, so every copy has to change together.
            shapeData.Grading.SelectedShapeSizeId = SizeKey.Parse("4B12C687-CF3B-49f8-B11E-CC9030976195");

            // The measurement table receives exactly one row in this method. Its key is read from
            // StringPool.Get(138233), the same pool entry later used as MeasurementKey of the
            // second dimensioning row, and that shared entry is how the dimensioning refers to
            // this measurement.
            ITableRefMeasurement measureTable = shapeData.Grading.TableMeasurement;
            // measureTable.New() supplies a row object that is configured field by field, and
            // measureTable.Add at the end of the block places it in the table. Every row of every
            // table in this method follows the same order of New, field assignment, then Add, so
            // Add always receives a fully configured row.
            ITableItemRefMeasurement measurementItem = measureTable.New();
            // IsUsed is derived from an integer constant: any nonzero value gives true and only
            // zero gives false, so 1 and -3 both mark the row as used. Every boolean assigned in
            // this method is produced by the same nonzero test.
            measurementItem.IsUsed = ConstantPool.Int32(188148) != 0;
            // SizeKey for every grading row in this method, whether measurement, formula,
            // dimensioning, grading point or fabric piece, is parsed from the one pool entry
            // 143297. It is not parsed from the GUID literal that SelectedShapeSizeId and
            // ShapeSizeId use.
            measurementItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            measurementItem.Key = Key16.Parse(StringPool.Get(138233));
            // DataTypeDescription takes the pool string as it is, without any Parse call, so
            // unlike the key fields no format is checked on it here.
            measurementItem.DataTypeDescription = StringPool.Get(138242);
            // The size-specific record is obtained from the row itself through New(), given the
            // shape size id and a length, and only then handed back with
            // SetMeasurementOrFormulaData. Every formula row below repeats this create, fill, set
            // sequence.
            ISizeSpecificMeasurementOrFormulaData measurementOrFormulaDataWeite = measurementItem.New();
            // ShapeSizeId is a System.Guid built from the size literal. The Guid constructor
            // accepts the hyphenated hex form regardless of letter case and throws FormatException
            // on malformed text, so a typo in any copy of the literal fails at run time rather
            // than at compile time.
            measurementOrFormulaDataWeite.ShapeSizeId = new Guid("4B12C687-CF3B-49f8-B11E-CC9030976195");
            // The length in centimetres is stored exactly as the constant supplies it; this method
            // applies no range, sign or unit check to it.
            measurementOrFormulaDataWeite.LengthInCm = ConstantPool.Double(188152);
            // The filled record is attached before measureTable.Add, so the row already carries
            // its size-specific data when it enters the table.
            measurementItem.SetMeasurementOrFormulaData(measurementOrFormulaDataWeite);
            measureTable.Add(measurementItem);

            // The formula table receives four rows, with 3, 6, 1 and 3 input references in that
            // order. The variable formulaItemTiefe is reassigned from formulaTable.New() after
            // each Add, so whatever its name suggests, it always refers to the formula row
            // currently being built.
            ITableRefFormula formulaTable = shapeData.Grading.TableFormula;
            ITableItemRefFormula formulaItemTiefe = formulaTable.New();
            formulaItemTiefe.Description = StringPool.Get(151776);
            // UsedMeasurementOrFormula lists the inputs this formula draws on. Each entry pairs a
            // flag, true for any nonzero constant, with a Key16 built from an integer constant,
            // and the array is created fresh and assigned whole rather than filled entry by entry.
            formulaItemTiefe.UsedMeasurementOrFormula = new[]
                                    {
                                        new UsedMeasurementOrFormulaReference(ConstantPool.Int32(188168) != 0, new Key16((ushort)ConstantPool.Int32(188172))),
                                        new UsedMeasurementOrFormulaReference(ConstantPool.Int32(188180) != 0, new Key16((ushort)ConstantPool.Int32(188184))),
                                        new UsedMeasurementOrFormulaReference(ConstantPool.Int32(188192) != 0, new Key16((ushort)ConstantPool.Int32(188196)))
                                    };
            formulaItemTiefe.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            // The key of this first formula row, pool entry 143483, reappears as FormulaKey of the
            // sixth dimensioning row, which is how that dimensioning is tied to this formula.
            formulaItemTiefe.Key = Key16.Parse(StringPool.Get(143483));
            formulaItemTiefe.DataTypeDescription = StringPool.Get(143494);
            // A formula row carries its own size-specific record, created through
            // formulaItemTiefe.New() exactly as the measurement row created its own. It gets the
            // same shape size GUID and a length read from its own constant.
            ISizeSpecificMeasurementOrFormulaData measurementOrFormulaDataTiefe = formulaItemTiefe.New();
            measurementOrFormulaDataTiefe.ShapeSizeId = new Guid("4B12C687-CF3B-49f8-B11E-CC9030976195");
            measurementOrFormulaDataTiefe.LengthInCm = ConstantPool.Double(188200);
            formulaItemTiefe.SetMeasurementOrFormulaData(measurementOrFormulaDataTiefe);
            // The first formula row enters the table only after its size-specific data is set,
            // following the same order as the measurement row.
            formulaTable.Add(formulaItemTiefe);

            // Second formula row: with six references it has the longest input list in the formula
            // table.
            formulaItemTiefe = formulaTable.New();
            formulaItemTiefe.Description = StringPool.Get(151841);
            // Each Key16 here is built from an int cast to ushort. In an unchecked context the
            // cast keeps only the low 16 bits, so 65537 would become 1 and -1 would become 65535
            // without any exception.
            formulaItemTiefe.UsedMeasurementOrFormula = new[]
                                    {
                                        new UsedMeasurementOrFormulaReference(ConstantPool.Int32(188216) != 0, new Key16((ushort)ConstantPool.Int32(188220))),
                                        new UsedMeasurementOrFormulaReference(ConstantPool.Int32(188228) != 0, new Key16((ushort)ConstantPool.Int32(188232))),
                                        new UsedMeasurementOrFormulaReference(ConstantPool.Int32(188240) != 0, new Key16((ushort)ConstantPool.Int32(188244))),
                                        new UsedMeasurementOrFormulaReference(ConstantPool.Int32(188252) != 0, new Key16((ushort)ConstantPool.Int32(188256))),
                                        new UsedMeasurementOrFormulaReference(ConstantPool.Int32(188264) != 0, new Key16((ushort)ConstantPool.Int32(188268))),
                                        new UsedMeasurementOrFormulaReference(ConstantPool.Int32(188276) != 0, new Key16((ushort)ConstantPool.Int32(188280)))
                                    };
            formulaItemTiefe.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            // The key of the second formula row, pool entry 142984, is reused as FormulaKey of the
            // eighth dimensioning row.
            formulaItemTiefe.Key = Key16.Parse(StringPool.Get(142984));
            formulaItemTiefe.DataTypeDescription = StringPool.Get(144430);
            // This record is held in l_measurementOrFormulaDataWeite, a name close to the
            // measurement row's measurementOrFormulaDataWeite. It is obtained from New() on the
            // formula row, a different row from the measurement, and the similar name is the only
            // thing the two share.
            ISizeSpecificMeasurementOrFormulaData l_measurementOrFormulaDataWeite = formulaItemTiefe.New();
            l_measurementOrFormulaDataWeite.ShapeSizeId = new Guid("4B12C687-CF3B-49f8-B11E-CC9030976195");
            l_measurementOrFormulaDataWeite.LengthInCm = ConstantPool.Double(188284);
            formulaItemTiefe.SetMeasurementOrFormulaData(l_measurementOrFormulaDataWeite);
            formulaTable.Add(formulaItemTiefe);

            // Third formula row: it has a single input reference, the only one-entry list in the
            // table.
            formulaItemTiefe = formulaTable.New();
            formulaItemTiefe.Description = StringPool.Get(152015);
            formulaItemTiefe.UsedMeasurementOrFormula = new[]
                                    {
                                        new UsedMeasurementOrFormulaReference(ConstantPool.Int32(188300) != 0, new Key16((ushort)ConstantPool.Int32(188304)))
                                    };
            formulaItemTiefe.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            // The third formula row takes its key from pool entry 142940, and its size-specific
            // data follows the same New, fill, SetMeasurementOrFormulaData sequence as the rows
            // before it.
            formulaItemTiefe.Key = Key16.Parse(StringPool.Get(142940));
            formulaItemTiefe.DataTypeDescription = StringPool.Get(144649);
            ISizeSpecificMeasurementOrFormulaData l_measurementOrFormulaDataKHBreite = formulaItemTiefe.New();
            l_measurementOrFormulaDataKHBreite.ShapeSizeId = new Guid("4B12C687-CF3B-49f8-B11E-CC9030976195");
            l_measurementOrFormulaDataKHBreite.LengthInCm = ConstantPool.Double(188308);
            formulaItemTiefe.SetMeasurementOrFormulaData(l_measurementOrFormulaDataKHBreite);
            formulaTable.Add(formulaItemTiefe);

            // Fourth and last formula row, with three input references.
            formulaItemTiefe = formulaTable.New();
            formulaItemTiefe.Description = StringPool.Get(152050);
            formulaItemTiefe.UsedMeasurementOrFormula = new[]
                                    {
                                        new UsedMeasurementOrFormulaReference(ConstantPool.Int32(188324) != 0, new Key16((ushort)ConstantPool.Int32(188328))),
                                        new UsedMeasurementOrFormulaReference(ConstantPool.Int32(188336) != 0, new Key16((ushort)ConstantPool.Int32(188340))),
                                        new UsedMeasurementOrFormulaReference(ConstantPool.Int32(188348) != 0, new Key16((ushort)ConstantPool.Int32(188352)))
                                    };
            formulaItemTiefe.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            // The key of the fourth formula row, pool entry 151754, is reused as FormulaKey of the
            // ninth dimensioning row.
            formulaItemTiefe.Key = Key16.Parse(StringPool.Get(151754));
            formulaItemTiefe.DataTypeDescription = StringPool.Get(152141);
            ISizeSpecificMeasurementOrFormulaData l_measurementOrFormulaDataKnickbogen = formulaItemTiefe.New();
            l_measurementOrFormulaDataKnickbogen.ShapeSizeId = new Guid("4B12C687-CF3B-49f8-B11E-CC9030976195");
            l_measurementOrFormulaDataKnickbogen.LengthInCm = ConstantPool.Double(188356);
            formulaItemTiefe.SetMeasurementOrFormulaData(l_measurementOrFormulaDataKnickbogen);
            formulaTable.Add(formulaItemTiefe);

            // The dimensioning table receives eleven rows grouped by ShapeKey: four rows for pool
            // entry 74527, five for 144837 and two for 66413. These are the same three keys later
            // given to the three single shapes. Each row points either at a formula through
            // FormulaKey or at a measurement through MeasurementKey, never both in this method,
            // and carries one or more concrete dimensionings that each name two reference points.
            ITableRefDimensioning dimensioningTable = shapeData.Grading.TableDimensioning;
            // DimensioningItemSpalte is reassigned from dimensioningTable.New() after each Add, so
            // it always refers to the row currently being built.
            ITableItemRefDimensioning DimensioningItemSpalte = dimensioningTable.New();
            // IsUsed is set explicitly only on rows one, four, six, eight, nine and eleven. The
            // other five rows keep whatever value dimensioningTable.New() gives them.
            DimensioningItemSpalte.IsUsed = ConstantPool.Int32(188364) != 0;
            DimensioningItemSpalte.ShapeKey = Key16.Parse(StringPool.Get(74527));
            DimensioningItemSpalte.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            DimensioningItemSpalte.Key = Key16.Parse(StringPool.Get(144763));
            // This first row is tied to a formula through FormulaKey rather than to a measurement.
            DimensioningItemSpalte.FormulaKey = Key16.Parse(StringPool.Get(140811));
            // Size-specific data for a dimensioning row is created through NewSizeSpecificData,
            // given the shape size GUID, and attached with SetSizeSpecificData. In every row this
            // happens before the concrete dimensionings are created.
            ISizeSpecificDimensioningData sizeSpecificDimensioningData = DimensioningItemSpalte.NewSizeSpecificData();
            sizeSpecificDimensioningData.ShapeSizeId = new Guid("4B12C687-CF3B-49f8-B11E-CC9030976195");
            DimensioningItemSpalte.SetSizeSpecificData(sizeSpecificDimensioningData);
            // A concrete dimensioning names two reference points by Key16 and gives each a double.
            // It is created by NewConcreteDimensioning and attached with SetConcreteDimensioning,
            // one call for each, so a row with four of them makes four SetConcreteDimensioning
            // calls.
            IConcreteDimensioningData ConcreteDimensioning1 = DimensioningItemSpalte.NewConcreteDimensioning();
            // The two reference names, pool entries 144774 and 144783, are the keys of a pair of
            // grading points defined later under the same shape key, and each point of that pair
            // lists the other as its dependency.
            ConcreteDimensioning1.FirstReferenceNameId = Key16.Parse(StringPool.Get(144774));
            ConcreteDimensioning1.SecondReferenceNameId = Key16.Parse(StringPool.Get(144783));
            // Both description fields receive double values from ConstantPool and are stored
            // without any check.
            ConcreteDimensioning1.FirstReferenceDescription = ConstantPool.Double(188368);
            ConcreteDimensioning1.SecondReferenceDescription = ConstantPool.Double(188376);
            DimensioningItemSpalte.SetConcreteDimensioning(ConcreteDimensioning1);
            dimensioningTable.Add(DimensioningItemSpalte);

            // Second row: it uses a measurement instead of a formula. MeasurementKey comes from
            // pool entry 138233, the key of the single measurement row, and this row does not set
            // IsUsed explicitly.
            DimensioningItemSpalte = dimensioningTable.New();
            DimensioningItemSpalte.ShapeKey = Key16.Parse(StringPool.Get(74527));
            DimensioningItemSpalte.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            DimensioningItemSpalte.Key = Key16.Parse(StringPool.Get(144792));
            DimensioningItemSpalte.MeasurementKey = Key16.Parse(StringPool.Get(138233));
            ISizeSpecificDimensioningData l_sizeSpecificDimensioningData = DimensioningItemSpalte.NewSizeSpecificData();
            l_sizeSpecificDimensioningData.ShapeSizeId = new Guid("4B12C687-CF3B-49f8-B11E-CC9030976195");
            DimensioningItemSpalte.SetSizeSpecificData(l_sizeSpecificDimensioningData);
            // This row carries two concrete dimensionings that share the first reference name,
            // pool entry 151462, and differ in the second. Each is created, filled and attached by
            // its own SetConcreteDimensioning call.
            IConcreteDimensioningData l_ConcreteDimensioning1 = DimensioningItemSpalte.NewConcreteDimensioning();
            l_ConcreteDimensioning1.FirstReferenceNameId = Key16.Parse(StringPool.Get(151462));
            l_ConcreteDimensioning1.SecondReferenceNameId = Key16.Parse(StringPool.Get(144783));
            l_ConcreteDimensioning1.FirstReferenceDescription = ConstantPool.Double(188384);
            l_ConcreteDimensioning1.SecondReferenceDescription = ConstantPool.Double(188392);
            DimensioningItemSpalte.SetConcreteDimensioning(l_ConcreteDimensioning1);
            IConcreteDimensioningData l_ConcreteDimensioning2 = DimensioningItemSpalte.NewConcreteDimensioning();
            l_ConcreteDimensioning2.FirstReferenceNameId = Key16.Parse(StringPool.Get(151462));
            l_ConcreteDimensioning2.SecondReferenceNameId = Key16.Parse(StringPool.Get(144801));
            l_ConcreteDimensioning2.FirstReferenceDescription = ConstantPool.Double(188400);
            l_ConcreteDimensioning2.SecondReferenceDescription = ConstantPool.Double(188408);
            DimensioningItemSpalte.SetConcreteDimensioning(l_ConcreteDimensioning2);
            dimensioningTable.Add(DimensioningItemSpalte);

            // Third row, still for shape key 74527. It refers to a measurement through pool entry
            // 139804, the same measurement key the eleventh row uses.
            DimensioningItemSpalte = dimensioningTable.New();
            DimensioningItemSpalte.ShapeKey = Key16.Parse(StringPool.Get(74527));
            DimensioningItemSpalte.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            DimensioningItemSpalte.Key = Key16.Parse(StringPool.Get(144828));
            DimensioningItemSpalte.MeasurementKey = Key16.Parse(StringPool.Get(139804));
            ISizeSpecificDimensioningData l_sizeSpecificDimensioningData2 = DimensioningItemSpalte.NewSizeSpecificData();
            l_sizeSpecificDimensioningData2.ShapeSizeId = new Guid("4B12C687-CF3B-49f8-B11E-CC9030976195");
            DimensioningItemSpalte.SetSizeSpecificData(l_sizeSpecificDimensioningData2);
            IConcreteDimensioningData l_ConcreteDimensioning3 = DimensioningItemSpalte.NewConcreteDimensioning();
            // Both concrete dimensionings of this row start at point 144801 and end at 143588 and
            // 143597 respectively, all three being grading points under the same shape key.
            l_ConcreteDimensioning3.FirstReferenceNameId = Key16.Parse(StringPool.Get(144801));
            l_ConcreteDimensioning3.SecondReferenceNameId = Key16.Parse(StringPool.Get(143588));
            l_ConcreteDimensioning3.FirstReferenceDescription = ConstantPool.Double(188416);
            l_ConcreteDimensioning3.SecondReferenceDescription = ConstantPool.Double(188424);
            DimensioningItemSpalte.SetConcreteDimensioning(l_ConcreteDimensioning3);
            IConcreteDimensioningData l_ConcreteDimensioning4 = DimensioningItemSpalte.NewConcreteDimensioning();
            l_ConcreteDimensioning4.FirstReferenceNameId = Key16.Parse(StringPool.Get(144801));
            l_ConcreteDimensioning4.SecondReferenceNameId = Key16.Parse(StringPool.Get(143597));
            l_ConcreteDimensioning4.FirstReferenceDescription = ConstantPool.Double(188432);
            l_ConcreteDimensioning4.SecondReferenceDescription = ConstantPool.Double(188440);
            DimensioningItemSpalte.SetConcreteDimensioning(l_ConcreteDimensioning4);
            dimensioningTable.Add(DimensioningItemSpalte);

            // Fourth and last row for shape key 74527. Its MeasurementKey, pool entry 139898, is
            // shared with the tenth row, which belongs to shape key 66413.
            DimensioningItemSpalte = dimensioningTable.New();
            DimensioningItemSpalte.IsUsed = ConstantPool.Int32(188448) != 0;
            DimensioningItemSpalte.ShapeKey = Key16.Parse(StringPool.Get(74527));
            DimensioningItemSpalte.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            DimensioningItemSpalte.Key = Key16.Parse(StringPool.Get(144810));
            DimensioningItemSpalte.MeasurementKey = Key16.Parse(StringPool.Get(139898));
            ISizeSpecificDimensioningData l_sizeSpecificDimensioningData3 = DimensioningItemSpalte.NewSizeSpecificData();
            l_sizeSpecificDimensioningData3.ShapeSizeId = new Guid("4B12C687-CF3B-49f8-B11E-CC9030976195");
            DimensioningItemSpalte.SetSizeSpecificData(l_sizeSpecificDimensioningData3);
            IConcreteDimensioningData l_ConcreteDimensioning5 = DimensioningItemSpalte.NewConcreteDimensioning();
            // The two concrete dimensionings here pair point 143651 with 143588 and point 144819
            // with 144801. In the grading point table these are two of the pairs whose points
            // depend on each other.
            l_ConcreteDimensioning5.FirstReferenceNameId = Key16.Parse(StringPool.Get(143651));
            l_ConcreteDimensioning5.SecondReferenceNameId = Key16.Parse(StringPool.Get(143588));
            l_ConcreteDimensioning5.FirstReferenceDescription = ConstantPool.Double(188452);
            l_ConcreteDimensioning5.SecondReferenceDescription = ConstantPool.Double(188460);
            DimensioningItemSpalte.SetConcreteDimensioning(l_ConcreteDimensioning5);
            IConcreteDimensioningData l_ConcreteDimensioning6 = DimensioningItemSpalte.NewConcreteDimensioning();
            l_ConcreteDimensioning6.FirstReferenceNameId = Key16.Parse(StringPool.Get(144819));
            l_ConcreteDimensioning6.SecondReferenceNameId = Key16.Parse(StringPool.Get(144801));
            l_ConcreteDimensioning6.FirstReferenceDescription = ConstantPool.Double(188468);
            l_ConcreteDimensioning6.SecondReferenceDescription = ConstantPool.Double(188476);
            DimensioningItemSpalte.SetConcreteDimensioning(l_ConcreteDimensioning6);
            dimensioningTable.Add(DimensioningItemSpalte);

            // Fifth row: it starts the group for shape key 144837, which is also the key of the
            // first fabric piece and the ShapeKey of the second single shape.
            DimensioningItemSpalte = dimensioningTable.New();
            DimensioningItemSpalte.ShapeKey = Key16.Parse(StringPool.Get(144837));
            DimensioningItemSpalte.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            DimensioningItemSpalte.Key = Key16.Parse(StringPool.Get(144897));
            DimensioningItemSpalte.MeasurementKey = Key16.Parse(StringPool.Get(139710));
            ISizeSpecificDimensioningData l_sizeSpecificDimensioningData4 = DimensioningItemSpalte.NewSizeSpecificData();
            l_sizeSpecificDimensioningData4.ShapeSizeId = new Guid("4B12C687-CF3B-49f8-B11E-CC9030976195");
            DimensioningItemSpalte.SetSizeSpecificData(l_sizeSpecificDimensioningData4);
            IConcreteDimensioningData l_ConcreteDimensioning7 = DimensioningItemSpalte.NewConcreteDimensioning();
            // The names 144906 and 144875 are grading points of shape key 144837. In the grading
            // point table, 144906 is paired with 144950 and 144875 with 144853.
            l_ConcreteDimensioning7.FirstReferenceNameId = Key16.Parse(StringPool.Get(144906));
            l_ConcreteDimensioning7.SecondReferenceNameId = Key16.Parse(StringPool.Get(144875));
            l_ConcreteDimensioning7.FirstReferenceDescription = ConstantPool.Double(188484);
            l_ConcreteDimensioning7.SecondReferenceDescription = ConstantPool.Double(188492);
            DimensioningItemSpalte.SetConcreteDimensioning(l_ConcreteDimensioning7);
            dimensioningTable.Add(DimensioningItemSpalte);

            // Sixth row: it is tied to the first formula row through FormulaKey 143483. It is the
            // only dimensioning that sets a Tolerance and a decimal-place count on its
            // size-specific data.
            DimensioningItemSpalte = dimensioningTable.New();
            DimensioningItemSpalte.IsUsed = ConstantPool.Int32(188500) != 0;
            DimensioningItemSpalte.ShapeKey = Key16.Parse(StringPool.Get(144837));
            DimensioningItemSpalte.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            DimensioningItemSpalte.Key = Key16.Parse(StringPool.Get(144917));
            DimensioningItemSpalte.FormulaKey = Key16.Parse(StringPool.Get(143483));
            ISizeSpecificDimensioningData l_sizeSpecificDimensioningData5 = DimensioningItemSpalte.NewSizeSpecificData();
            l_sizeSpecificDimensioningData5.ShapeSizeId = new Guid("4B12C687-CF3B-49f8-B11E-CC9030976195");
            l_sizeSpecificDimensioningData5.Tolerance = ConstantPool.Double(188504);
            // NumberOfDecimalPlaces is a short cast from an int. In an unchecked context an
            // out-of-range value wraps instead of failing, so 70000 would become 4464, that is
            // 70000 − 65536.
            l_sizeSpecificDimensioningData5.NumberOfDecimalPlaces = (short)ConstantPool.Int32(188512);
            DimensioningItemSpalte.SetSizeSpecificData(l_sizeSpecificDimensioningData5);
            // Three concrete dimensionings follow, each attached by its own
            // SetConcreteDimensioning call before the row is added to the table.
            IConcreteDimensioningData l_ConcreteDimensioning8 = DimensioningItemSpalte.NewConcreteDimensioning();
            // Points 144928 and 144939 form a pair in the grading point table. Point 144928 also
            // carries a ReferenceKey dependency back to point 145052, the point of this shape that
            // the first mark anchors to.
            l_ConcreteDimensioning8.FirstReferenceNameId = Key16.Parse(StringPool.Get(144928));
            l_ConcreteDimensioning8.SecondReferenceNameId = Key16.Parse(StringPool.Get(144939));
            l_ConcreteDimensioning8.FirstReferenceDescription = ConstantPool.Double(188516);
            l_ConcreteDimensioning8.SecondReferenceDescription = ConstantPool.Double(188524);
            DimensioningItemSpalte.SetConcreteDimensioning(l_ConcreteDimensioning8);
            IConcreteDimensioningData l_ConcreteDimensioning9 = DimensioningItemSpalte.NewConcreteDimensioning();
            l_ConcreteDimensioning9.FirstReferenceNameId = Key16.Parse(StringPool.Get(144950));
            l_ConcreteDimensioning9.SecondReferenceNameId = Key16.Parse(StringPool.Get(144906));
            l_ConcreteDimensioning9.FirstReferenceDescription = ConstantPool.Double(188532);
            l_ConcreteDimensioning9.SecondReferenceDescription = ConstantPool.Double(188540);
            DimensioningItemSpalte.SetConcreteDimensioning(l_ConcreteDimensioning9);
            IConcreteDimensioningData l_ConcreteDimensioning10 = DimensioningItemSpalte.NewConcreteDimensioning();
            l_ConcreteDimensioning10.FirstReferenceNameId = Key16.Parse(StringPool.Get(144853));
            l_ConcreteDimensioning10.SecondReferenceNameId = Key16.Parse(StringPool.Get(144875));
            l_ConcreteDimensioning10.FirstReferenceDescription = ConstantPool.Double(188548);
            l_ConcreteDimensioning10.SecondReferenceDescription = ConstantPool.Double(188556);
            DimensioningItemSpalte.SetConcreteDimensioning(l_ConcreteDimensioning10);
            dimensioningTable.Add(DimensioningItemSpalte);

            // Seventh row, with measurement key 138685. It carries four concrete dimensionings,
            // the most of any row, and all four share pool entry 144928 as their first reference
            // name.
            DimensioningItemSpalte = dimensioningTable.New();
            DimensioningItemSpalte.ShapeKey = Key16.Parse(StringPool.Get(144837));
            DimensioningItemSpalte.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            DimensioningItemSpalte.Key = Key16.Parse(StringPool.Get(144961));
            DimensioningItemSpalte.MeasurementKey = Key16.Parse(StringPool.Get(138685));
            ISizeSpecificDimensioningData l_sizeSpecificDimensioningData6 = DimensioningItemSpalte.NewSizeSpecificData();
            l_sizeSpecificDimensioningData6.ShapeSizeId = new Guid("4B12C687-CF3B-49f8-B11E-CC9030976195");
            DimensioningItemSpalte.SetSizeSpecificData(l_sizeSpecificDimensioningData6);
            IConcreteDimensioningData l_ConcreteDimensioning11 = DimensioningItemSpalte.NewConcreteDimensioning();
            l_ConcreteDimensioning11.FirstReferenceNameId = Key16.Parse(StringPool.Get(144928));
            l_ConcreteDimensioning11.SecondReferenceNameId = Key16.Parse(StringPool.Get(144853));
            l_ConcreteDimensioning11.FirstReferenceDescription = ConstantPool.Double(188564);
            l_ConcreteDimensioning11.SecondReferenceDescription = ConstantPool.Double(188572);
            DimensioningItemSpalte.SetConcreteDimensioning(l_ConcreteDimensioning11);
            IConcreteDimensioningData l_ConcreteDimensioning12 = DimensioningItemSpalte.NewConcreteDimensioning();
            l_ConcreteDimensioning12.FirstReferenceNameId = Key16.Parse(StringPool.Get(144928));
            l_ConcreteDimensioning12.SecondReferenceNameId = Key16.Parse(StringPool.Get(144864));
            l_ConcreteDimensioning12.FirstReferenceDescription = ConstantPool.Double(188580);
            l_ConcreteDimensioning12.SecondReferenceDescription = ConstantPool.Double(188588);
            DimensioningItemSpalte.SetConcreteDimensioning(l_ConcreteDimensioning12);
            IConcreteDimensioningData l_ConcreteDimensioning13 = DimensioningItemSpalte.NewConcreteDimensioning();
            l_ConcreteDimensioning13.FirstReferenceNameId = Key16.Parse(StringPool.Get(144928));
            l_ConcreteDimensioning13.SecondReferenceNameId = Key16.Parse(StringPool.Get(152226));
            l_ConcreteDimensioning13.FirstReferenceDescription = ConstantPool.Double(188596);
            l_ConcreteDimensioning13.SecondReferenceDescription = ConstantPool.Double(188604);
            DimensioningItemSpalte.SetConcreteDimensioning(l_ConcreteDimensioning13);
            IConcreteDimensioningData l_ConcreteDimensioning14 = DimensioningItemSpalte.NewConcreteDimensioning();
            l_ConcreteDimensioning14.FirstReferenceNameId = Key16.Parse(StringPool.Get(144928));
            l_ConcreteDimensioning14.SecondReferenceNameId = Key16.Parse(StringPool.Get(152237));
            l_ConcreteDimensioning14.FirstReferenceDescription = ConstantPool.Double(188612);
            l_ConcreteDimensioning14.SecondReferenceDescription = ConstantPool.Double(188620);
            DimensioningItemSpalte.SetConcreteDimensioning(l_ConcreteDimensioning14);
            dimensioningTable.Add(DimensioningItemSpalte);

            // Eighth row: it is tied to the second formula row through FormulaKey 142984 and has a
            // single concrete dimensioning between points 144853 and 144864.
            DimensioningItemSpalte = dimensioningTable.New();
            DimensioningItemSpalte.IsUsed = ConstantPool.Int32(188628) != 0;
            DimensioningItemSpalte.ShapeKey = Key16.Parse(StringPool.Get(144837));
            DimensioningItemSpalte.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            DimensioningItemSpalte.Key = Key16.Parse(StringPool.Get(144842));
            DimensioningItemSpalte.FormulaKey = Key16.Parse(StringPool.Get(142984));
            ISizeSpecificDimensioningData l_sizeSpecificDimensioningData7 = DimensioningItemSpalte.NewSizeSpecificData();
            l_sizeSpecificDimensioningData7.ShapeSizeId = new Guid("4B12C687-CF3B-49f8-B11E-CC9030976195");
            DimensioningItemSpalte.SetSizeSpecificData(l_sizeSpecificDimensioningData7);
            IConcreteDimensioningData l_ConcreteDimensioning15 = DimensioningItemSpalte.NewConcreteDimensioning();
            l_ConcreteDimensioning15.FirstReferenceNameId = Key16.Parse(StringPool.Get(144853));
            l_ConcreteDimensioning15.SecondReferenceNameId = Key16.Parse(StringPool.Get(144864));
            l_ConcreteDimensioning15.FirstReferenceDescription = ConstantPool.Double(188632);
            l_ConcreteDimensioning15.SecondReferenceDescription = ConstantPool.Double(188640);
            DimensioningItemSpalte.SetConcreteDimensioning(l_ConcreteDimensioning15);
            dimensioningTable.Add(DimensioningItemSpalte);

            // Ninth row and last of shape key 144837. It is tied to the fourth formula row through
            // FormulaKey 151754, with one concrete dimensioning between points 144864 and 152226.
            DimensioningItemSpalte = dimensioningTable.New();
            DimensioningItemSpalte.IsUsed = ConstantPool.Int32(188648) != 0;
            DimensioningItemSpalte.ShapeKey = Key16.Parse(StringPool.Get(144837));
            DimensioningItemSpalte.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            DimensioningItemSpalte.Key = Key16.Parse(StringPool.Get(152248));
            DimensioningItemSpalte.FormulaKey = Key16.Parse(StringPool.Get(151754));
            ISizeSpecificDimensioningData l_sizeSpecificDimensioningData8 = DimensioningItemSpalte.NewSizeSpecificData();
            l_sizeSpecificDimensioningData8.ShapeSizeId = new Guid("4B12C687-CF3B-49f8-B11E-CC9030976195");
            DimensioningItemSpalte.SetSizeSpecificData(l_sizeSpecificDimensioningData8);
            IConcreteDimensioningData l_ConcreteDimensioning16 = DimensioningItemSpalte.NewConcreteDimensioning();
            l_ConcreteDimensioning16.FirstReferenceNameId = Key16.Parse(StringPool.Get(144864));
            l_ConcreteDimensioning16.SecondReferenceNameId = Key16.Parse(StringPool.Get(152226));
            l_ConcreteDimensioning16.FirstReferenceDescription = ConstantPool.Double(188652);
            l_ConcreteDimensioning16.SecondReferenceDescription = ConstantPool.Double(188660);
            DimensioningItemSpalte.SetConcreteDimensioning(l_ConcreteDimensioning16);
            dimensioningTable.Add(DimensioningItemSpalte);

            // Tenth row: it starts the group for shape key 66413, the key of the second fabric
            // piece and of the third single shape. Its two concrete dimensionings both start at
            // point 144979.
            DimensioningItemSpalte = dimensioningTable.New();
            DimensioningItemSpalte.ShapeKey = Key16.Parse(StringPool.Get(66413));
            DimensioningItemSpalte.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            DimensioningItemSpalte.Key = Key16.Parse(StringPool.Get(144970));
            DimensioningItemSpalte.MeasurementKey = Key16.Parse(StringPool.Get(139898));
            ISizeSpecificDimensioningData l_sizeSpecificDimensioningData9 = DimensioningItemSpalte.NewSizeSpecificData();
            l_sizeSpecificDimensioningData9.ShapeSizeId = new Guid("4B12C687-CF3B-49f8-B11E-CC9030976195");
            DimensioningItemSpalte.SetSizeSpecificData(l_sizeSpecificDimensioningData9);
            IConcreteDimensioningData l_ConcreteDimensioning17 = DimensioningItemSpalte.NewConcreteDimensioning();
            l_ConcreteDimensioning17.FirstReferenceNameId = Key16.Parse(StringPool.Get(144979));
            l_ConcreteDimensioning17.SecondReferenceNameId = Key16.Parse(StringPool.Get(144990));
            l_ConcreteDimensioning17.FirstReferenceDescription = ConstantPool.Double(188668);
            l_ConcreteDimensioning17.SecondReferenceDescription = ConstantPool.Double(188676);
            DimensioningItemSpalte.SetConcreteDimensioning(l_ConcreteDimensioning17);
            IConcreteDimensioningData l_ConcreteDimensioning18 = DimensioningItemSpalte.NewConcreteDimensioning();
            l_ConcreteDimensioning18.FirstReferenceNameId = Key16.Parse(StringPool.Get(144979));
            l_ConcreteDimensioning18.SecondReferenceNameId = Key16.Parse(StringPool.Get(145001));
            l_ConcreteDimensioning18.FirstReferenceDescription = ConstantPool.Double(188684);
            l_ConcreteDimensioning18.SecondReferenceDescription = ConstantPool.Double(188692);
            DimensioningItemSpalte.SetConcreteDimensioning(l_ConcreteDimensioning18);
            dimensioningTable.Add(DimensioningItemSpalte);

            // Eleventh and last dimensioning row, with measurement key 139804 as in the third row.
            // Its two concrete dimensionings pair 144979 with 145021 and 144990 with 145032, and
            // both are pairs of points that depend on each other in the grading point table.
            DimensioningItemSpalte = dimensioningTable.New();
            DimensioningItemSpalte.IsUsed = ConstantPool.Int32(188700) != 0;
            DimensioningItemSpalte.ShapeKey = Key16.Parse(StringPool.Get(66413));
            DimensioningItemSpalte.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            DimensioningItemSpalte.Key = Key16.Parse(StringPool.Get(145012));
            DimensioningItemSpalte.MeasurementKey = Key16.Parse(StringPool.Get(139804));
            ISizeSpecificDimensioningData l_sizeSpecificDimensioningData10 = DimensioningItemSpalte.NewSizeSpecificData();
            l_sizeSpecificDimensioningData10.ShapeSizeId = new Guid("4B12C687-CF3B-49f8-B11E-CC9030976195");
            DimensioningItemSpalte.SetSizeSpecificData(l_sizeSpecificDimensioningData10);
            IConcreteDimensioningData l_ConcreteDimensioning19 = DimensioningItemSpalte.NewConcreteDimensioning();
            l_ConcreteDimensioning19.FirstReferenceNameId = Key16.Parse(StringPool.Get(144979));
            l_ConcreteDimensioning19.SecondReferenceNameId = Key16.Parse(StringPool.Get(145021));
            l_ConcreteDimensioning19.FirstReferenceDescription = ConstantPool.Double(188704);
            l_ConcreteDimensioning19.SecondReferenceDescription = ConstantPool.Double(188712);
            DimensioningItemSpalte.SetConcreteDimensioning(l_ConcreteDimensioning19);
            IConcreteDimensioningData l_ConcreteDimensioning20 = DimensioningItemSpalte.NewConcreteDimensioning();
            l_ConcreteDimensioning20.FirstReferenceNameId = Key16.Parse(StringPool.Get(144990));
            l_ConcreteDimensioning20.SecondReferenceNameId = Key16.Parse(StringPool.Get(145032));
            l_ConcreteDimensioning20.FirstReferenceDescription = ConstantPool.Double(188720);
            l_ConcreteDimensioning20.SecondReferenceDescription = ConstantPool.Double(188728);
            DimensioningItemSpalte.SetConcreteDimensioning(l_ConcreteDimensioning20);
            dimensioningTable.Add(DimensioningItemSpalte);

            #endregion

            #region Rastergrenzen

            // The grading point table receives twenty-eight points: eight for shape key 74527,
            // thirteen for 144837 and seven for 66413. Most points carry one oriented dependency
            // naming another point of the same shape through GradingPointNameId, and these points
            // come in pairs that name each other, for example 143744 and 143597. The groups for
            // 144837 and 66413 each also contain one point that sets IsUsed and stores a
            // ReferenceKey instead of an orientation.
            ITableRefGradingPoint gradingPointTable = shapeData.Grading.TableGradingPoint;
            // gradingPointItem and dependencyReference1 are reassigned after each Add, so they
            // always refer to the point and dependency currently being built.
            ITableItemRefGradingPoint gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(74527));
            // The dependency kind passed to gradingPointItem.New is an enum cast from an integer.
            // A C# enum cast accepts any int, including values matching no declared member, so
            // only the constant decides which kind is requested.
            IGradingPointDependencyRef dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188736));
            // The orientation is cast the same way. Each dependency is fully configured and
            // registered with gradingPointItem.Add before the point's own SizeKey and Key are
            // assigned.
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188740);
            // This point, keyed 143744, depends on 143597. The point keyed 143597, added a few
            // blocks further down, depends on 143744 in return, and every point of this group is
            // paired with exactly one other in the same way.
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(143597));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.Key = Key16.Parse(StringPool.Get(143744));
            gradingPointTable.Add(gradingPointItem);

            // Pair 143651 and 143588: this point takes key 143651 and depends on 143588, which in
            // turn depends on it. The fourth dimensioning row measures between these two.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(74527));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188744));
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188748);
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(143588));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.Key = Key16.Parse(StringPool.Get(143651));
            gradingPointTable.Add(gradingPointItem);

            // Pair 144819 and 144801, the same two points named together by a concrete
            // dimensioning of the fourth dimensioning row.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(74527));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188752));
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188756);
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(144801));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.Key = Key16.Parse(StringPool.Get(144819));
            gradingPointTable.Add(gradingPointItem);

            // Pair 144774 and 144783, the two points named by the first dimensioning row.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(74527));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188760));
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188764);
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(144783));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.Key = Key16.Parse(StringPool.Get(144774));
            gradingPointTable.Add(gradingPointItem);

            // Counterpart of the first point of this group: key 143597 depending on 143744.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(74527));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188768));
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188772);
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(143744));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.Key = Key16.Parse(StringPool.Get(143597));
            gradingPointTable.Add(gradingPointItem);

            // Counterpart of 143651: key 143588 depending on it.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(74527));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188776));
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188780);
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(143651));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.Key = Key16.Parse(StringPool.Get(143588));
            gradingPointTable.Add(gradingPointItem);

            // Counterpart of 144819: key 144801 depending on it.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(74527));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188784));
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188788);
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(144819));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.Key = Key16.Parse(StringPool.Get(144801));
            gradingPointTable.Add(gradingPointItem);

            // Counterpart of 144774 and last point of shape key 74527: key 144783 depending on
            // 144774.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(74527));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188792));
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188796);
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(144774));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.Key = Key16.Parse(StringPool.Get(144783));
            gradingPointTable.Add(gradingPointItem);

            // First point of shape key 144837, in a different form. It sets IsUsed, and its
            // dependency names point 144928 through ReferenceKey, with no Orientation and no
            // GradingPointNameId. Its key, pool entry 145052, is the ReferenceKey of the first
            // mark of the second shape and of a dependency of point 144928.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(144837));
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.IsUsed = ConstantPool.Int32(188800) != 0;
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188804));
            dependencyReference1.ReferenceKey = Key16.Parse(StringPool.Get(144928));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.Key = Key16.Parse(StringPool.Get(145052));
            gradingPointTable.Add(gradingPointItem);

            // Point 144928 carries two dependencies: an oriented one naming 144939, and a second
            // whose ReferenceKey names 145052, completing the link with the point above. Each is
            // created through gradingPointItem.New and registered with its own Add call.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(144837));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188808));
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188812);
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(144939));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188816));
            dependencyReference1.ReferenceKey = Key16.Parse(StringPool.Get(145052));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.Key = Key16.Parse(StringPool.Get(144928));
            gradingPointTable.Add(gradingPointItem);

            // Pair 144950 and 144906. Point 144950 is also the StartPointKey of the first fabric
            // piece.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(144837));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188820));
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188824);
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(144906));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.Key = Key16.Parse(StringPool.Get(144950));
            gradingPointTable.Add(gradingPointItem);

            // Counterpart of 144928: key 144939 depending on it through an oriented dependency.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(144837));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188828));
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188832);
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(144928));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.Key = Key16.Parse(StringPool.Get(144939));
            gradingPointTable.Add(gradingPointItem);

            // Counterpart of 144950: key 144906 depending on it.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(144837));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188836));
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188840);
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(144950));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.Key = Key16.Parse(StringPool.Get(144906));
            gradingPointTable.Add(gradingPointItem);

            // Pair 144853 and 144875.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(144837));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188844));
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188848);
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(144875));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.Key = Key16.Parse(StringPool.Get(144853));
            gradingPointTable.Add(gradingPointItem);

            // Counterpart of 144853: key 144875 depending on it.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(144837));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188852));
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188856);
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(144853));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.Key = Key16.Parse(StringPool.Get(144875));
            gradingPointTable.Add(gradingPointItem);

            // Pair 144864 and 144886.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(144837));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188860));
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188864);
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(144886));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.Key = Key16.Parse(StringPool.Get(144864));
            gradingPointTable.Add(gradingPointItem);

            // Counterpart of 144864: key 144886 depending on it.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(144837));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188868));
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188872);
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(144864));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.Key = Key16.Parse(StringPool.Get(144886));
            gradingPointTable.Add(gradingPointItem);

            // Pair 152226 and 145063.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(144837));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188876));
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188880);
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(145063));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.Key = Key16.Parse(StringPool.Get(152226));
            gradingPointTable.Add(gradingPointItem);

            // Counterpart of 152226: key 145063 depending on it.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(144837));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188884));
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188888);
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(152226));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.Key = Key16.Parse(StringPool.Get(145063));
            gradingPointTable.Add(gradingPointItem);

            // Pair 152237 and 152259, the last pair of shape key 144837.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(144837));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188892));
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188896);
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(152259));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.Key = Key16.Parse(StringPool.Get(152237));
            gradingPointTable.Add(gradingPointItem);

            // Counterpart of 152237 and last point of shape key 144837: key 152259 depending on
            // 152237.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(144837));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188900));
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188904);
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(152237));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.Key = Key16.Parse(StringPool.Get(152259));
            gradingPointTable.Add(gradingPointItem);

            // First point of shape key 66413, in the same special form as point 145052. It sets
            // IsUsed and has a ReferenceKey to point 144979 with no orientation. Its key 145074 is
            // the ReferenceKey of the third shape's single mark.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(66413));
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.IsUsed = ConstantPool.Int32(188908) != 0;
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188912));
            dependencyReference1.ReferenceKey = Key16.Parse(StringPool.Get(144979));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.Key = Key16.Parse(StringPool.Get(145074));
            gradingPointTable.Add(gradingPointItem);

            // Point 144979 depends on 145021 through an oriented dependency and, through a second
            // dependency, refers back to 145074. It is also the StartPointKey of the second fabric
            // piece.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(66413));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188916));
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188920);
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(145021));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188924));
            dependencyReference1.ReferenceKey = Key16.Parse(StringPool.Get(145074));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.Key = Key16.Parse(StringPool.Get(144979));
            gradingPointTable.Add(gradingPointItem);

            // Counterpart of 144979: key 145021 depending on it.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(66413));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188928));
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188932);
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(144979));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.Key = Key16.Parse(StringPool.Get(145021));
            gradingPointTable.Add(gradingPointItem);

            // Pair 144990 and 145032.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(66413));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188936));
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188940);
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(145032));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.Key = Key16.Parse(StringPool.Get(144990));
            gradingPointTable.Add(gradingPointItem);

            // Counterpart of 144990: key 145032 depending on it.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(66413));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188944));
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188948);
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(144990));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.Key = Key16.Parse(StringPool.Get(145032));
            gradingPointTable.Add(gradingPointItem);

            // Pair 145001 and 145085.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(66413));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188952));
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188956);
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(145085));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.Key = Key16.Parse(StringPool.Get(145001));
            gradingPointTable.Add(gradingPointItem);

            // Counterpart of 145001: key 145085 depending on it, the last grading point added by
            // this method.
            gradingPointItem = gradingPointTable.New();
            gradingPointItem.ShapeKey = Key16.Parse(StringPool.Get(66413));
            dependencyReference1 = gradingPointItem.New((GradingPointDependendyKind)ConstantPool.Int32(188960));
            dependencyReference1.Orientation = (GradingPointDependencyOrientation)ConstantPool.Int32(188964);
            dependencyReference1.GradingPointNameId = Key16.Parse(StringPool.Get(145001));
            gradingPointItem.Add(dependencyReference1);
            gradingPointItem.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            gradingPointItem.Key = Key16.Parse(StringPool.Get(145085));
            gradingPointTable.Add(gradingPointItem);

            #endregion

            // The fabric piece table receives two pieces, keyed 144837 and 66413, the ShapeKeys of
            // the second and third single shapes. No fabric piece is created here for shape key
            // 74527. Both pieces share FabricKey 143775.
            ITableRefFabricPiece fabricPieceTable = shapeData.Grading.TableFabricPiece;
            ITableItemRefFabricPiece fabricPiece = fabricPieceTable.New();
            // ShapeKind and LinkingRowPosition are enums cast from integer constants; the casts do
            // not check whether the value is a declared member.
            fabricPiece.ShapeKind = (SingleShapeKind)ConstantPool.Int32(188968);
            fabricPiece.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            // StartPointKey 144950 is a grading point of shape key 144837, the same key this piece
            // receives at the end of the block.
            fabricPiece.StartPointKey = Key16.Parse(StringPool.Get(144950));
            fabricPiece.FabricKey = Key16.Parse(StringPool.Get(143775));
            fabricPiece.LinkingRowPosition = (LinkingRowPositionKind)ConstantPool.Int32(188972);
            // NewProtectionRows is called twice. The first object gets an enabled flag and a
            // StartRow, the second an enabled flag and an EndRow. Because protectionRows is
            // reassigned between the two calls, only the EndRow object is reachable through the
            // variable afterwards.
            IProtectionRowsRef protectionRows = fabricPiece.NewProtectionRows();
            protectionRows.IsEnabled = ConstantPool.Int32(188976) != 0;
            // Row references are parsed by UnionKeyOrId.Parse from pool strings. StartRow, EndRow
            // and LinkingRow each use a distinct pool entry for this piece.
            protectionRows.StartRow = UnionKeyOrId.Parse(StringPool.Get(145096));
            protectionRows = fabricPiece.NewProtectionRows();
            protectionRows.IsEnabled = ConstantPool.Int32(188980) != 0;
            protectionRows.EndRow = UnionKeyOrId.Parse(StringPool.Get(145169));
            fabricPiece.LinkingRow = UnionKeyOrId.Parse(StringPool.Get(145242));
            fabricPiece.Key = Key16.Parse(StringPool.Get(144837));
            // Comment is stored as the raw pool string, not parsed.
            fabricPiece.Comment = StringPool.Get(145315);
            fabricPieceTable.Add(fabricPiece);

            // Second piece, keyed 66413. It repeats the structure of the first, starts at grading
            // point 144979, and is the only piece that sets CountOfPiecesToKnit.
            fabricPiece = fabricPieceTable.New();
            fabricPiece.ShapeKind = (SingleShapeKind)ConstantPool.Int32(188984);
            fabricPiece.SizeKey = SizeKey.Parse(StringPool.Get(143297));
            fabricPiece.StartPointKey = Key16.Parse(StringPool.Get(144979));
            // CountOfPiecesToKnit is a ushort cast from an int. In an unchecked context a negative
            // constant such as -1 would become 65535.
            fabricPiece.CountOfPiecesToKnit = (ushort)ConstantPool.Int32(188988);
            fabricPiece.FabricKey = Key16.Parse(StringPool.Get(143775));
            fabricPiece.LinkingRowPosition = (LinkingRowPositionKind)ConstantPool.Int32(188992);
            protectionRows = fabricPiece.NewProtectionRows();
            protectionRows.IsEnabled = ConstantPool.Int32(188996) != 0;
            protectionRows.StartRow = UnionKeyOrId.Parse(StringPool.Get(143784));
            protectionRows = fabricPiece.NewProtectionRows();
            protectionRows.IsEnabled = ConstantPool.Int32(189000) != 0;
            protectionRows.EndRow = UnionKeyOrId.Parse(StringPool.Get(143857));
            fabricPiece.LinkingRow = UnionKeyOrId.Parse(StringPool.Get(143930));
            fabricPiece.Key = Key16.Parse(StringPool.Get(66413));
            fabricPiece.Comment = StringPool.Get(145400);
            fabricPieceTable.Add(fabricPiece);

            // The shape size is looked up by comparing each existing size's Id with the literal,
            // which is parsed again inside the lambda, so SizeKey.Parse runs once for every size
            // examined. FirstOrDefault returns null when no size has that Id, the case handled
            // next, and if several matched only the first would be used.
            IShapeSize shapeSize = shapeData.ShapeSizes.FirstOrDefault(size => size.Id == SizeKey.Parse("4B12C687-CF3B-49f8-B11E-CC9030976195"));
            if (shapeSize == null)
            {
                // When the size is missing it is created with a name from StringPool.Get(74325)
                // and an IsBase flag from a constant. It then receives exactly the Id that the
                // lookup above searches for.
                shapeSize = shapeData.NewSize(StringPool.Get(74325));
                shapeSize.IsBase = ConstantPool.Int32(189004) != 0;
                shapeSize.Id = SizeKey.Parse("4B12C687-CF3B-49f8-B11E-CC9030976195");
            }

            // Each of the three shape blocks decides by metadata key. If no single shape in the
            // size has the key read from ConstantPool, a new shape is built completely; otherwise
            // an existing shape is extended. Any returns false on an empty SingleShapes, so a size
            // without shapes always takes the building branch.
            if (!shapeSize.SingleShapes.Any(s => s.MetaData.Key.Key == ConstantPool.Int32(446976)))
            {
                // NewShape receives the size the shape belongs to. EnsureShapeElement runs before
                // GetShapeElement is used below, while the extending branch calls GetShapeElement
                // on its existing shape without it.
                ISingleShape shape = shapeData.NewShape(shapeSize);
                shape.EnsureShapeElement();
                // Position and input type come straight from constants, and ShapeInputType is an
                // enum cast without range validation.
                shape.SetPosition(ConstantPool.Int32(189008), ConstantPool.Int32(189012));
                shape.ShapeInputType = (ShapeInputType)ConstantPool.Int32(189016);
                // ShapeKey 74527 is the key of the first four dimensioning rows and the first
                // eight grading points, and that shared key groups those rows with this shape.
                shape.ShapeKey = Key16.Parse(StringPool.Get(74527));
                IShapeElement shapeElement = shape.GetShapeElement();
                // MirrorType is an enum cast from a constant and is set on the shape element, not
                // on the shape itself.
                shapeElement.MirrorType = (ShapeMirrorType)ConstantPool.Int32(189020);
                // Eight dependencies are created, matching the eight lines below and the eight
                // grading points under shape key 74527. Each dependency key is an integer constant
                // cast to ushort.
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(189024)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(189028)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(189032)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(189036)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(189040)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(189044)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(189048)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(189052)));
                // Lines are added to the shape's own TableShapeLine. Like the grading tables, each
                // line goes through New, field assignment and Add, and shapeLine is reassigned for
                // every line.
                ITableRefShapeLine shapeLineTable = shape.TableShapeLine;

                ITableItemRefShapeLine shapeLine = shapeLineTable.New();
                // Curve type, point indices, directions, tensions and draw layer all come from
                // constants. The tensions are doubles, the indices and directions ints, and
                // DrawOrderLayer and CornerIndex are ushort casts that wrap in an unchecked
                // context.
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(189056);
                shapeLine.FirstPointIndex = ConstantPool.Int32(189060);
                shapeLine.SecondPointIndex = ConstantPool.Int32(189064);
                // CornerIndex is set only on this line and on the line keyed 145642 in this shape,
                // the same two lines that receive Seam settings.
                shapeLine.CornerIndex = (ushort)ConstantPool.Int32(189068);
                shapeLine.FirstDirection = ConstantPool.Int32(189072);
                shapeLine.SecondDirection = ConstantPool.Int32(189076);
                shapeLine.FirstTension = ConstantPool.Double(189080);
                shapeLine.SecondTension = ConstantPool.Double(189088);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(189096);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(189100);
                // The reference key is assigned through SetS with the literal property name
                // "ReferenceKey". Here it is 144774, and across the eight lines of this shape
                // every grading point of shape key 74527 is referenced exactly once.
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144774)));
                // Seam width, corner type and offset are integers taken from constants as they
                // are.
                shapeLine.Seam.Width = ConstantPool.Int32(189104);
                shapeLine.Seam.CornerType = ConstantPool.Int32(189108);
                shapeLine.Seam.Offset = ConstantPool.Int32(189112);
                shapeLine.Key = Key16.Parse(StringPool.Get(145558));
                // LineStyle is parsed by LineStyleKey.Parse from a pool string. This shape uses
                // styles from pool entries 136285, 136345, 136315 and 136375.
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136285));
                shapeLineTable.Add(shapeLine);

                // Second line: it has no CornerIndex or seam but a LinkedRow from pool entry
                // 145569, the same row given to the line keyed 144121. The lines keyed 144132 and
                // 144143 share row 145485 instead.
                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(189116);
                shapeLine.FirstPointIndex = ConstantPool.Int32(189120);
                shapeLine.SecondPointIndex = ConstantPool.Int32(189124);
                shapeLine.FirstDirection = ConstantPool.Int32(189128);
                shapeLine.SecondDirection = ConstantPool.Int32(189132);
                shapeLine.FirstTension = ConstantPool.Double(189136);
                shapeLine.SecondTension = ConstantPool.Double(189144);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(189152);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(189156);
                shapeLine.LinkedRow = UnionKeyOrId.Parse(StringPool.Get(145569));
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144819)));
                shapeLine.Key = Key16.Parse(StringPool.Get(144110));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136345));
                shapeLineTable.Add(shapeLine);

                // Third line: it sets neither ShapeMainLineType nor LinkedRow, so both keep
                // whatever shapeLineTable.New() provides.
                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(189160);
                shapeLine.FirstPointIndex = ConstantPool.Int32(189164);
                shapeLine.SecondPointIndex = ConstantPool.Int32(189168);
                shapeLine.FirstDirection = ConstantPool.Int32(189172);
                shapeLine.SecondDirection = ConstantPool.Int32(189176);
                shapeLine.FirstTension = ConstantPool.Double(189180);
                shapeLine.SecondTension = ConstantPool.Double(189188);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(189196);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(143651)));
                shapeLine.Key = Key16.Parse(StringPool.Get(144088));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136345));
                shapeLineTable.Add(shapeLine);

                // Fourth line: it references point 143744 and is linked to row 145485.
                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(189200);
                shapeLine.FirstPointIndex = ConstantPool.Int32(189204);
                shapeLine.SecondPointIndex = ConstantPool.Int32(189208);
                shapeLine.FirstDirection = ConstantPool.Int32(189212);
                shapeLine.SecondDirection = ConstantPool.Int32(189216);
                shapeLine.FirstTension = ConstantPool.Double(189220);
                shapeLine.SecondTension = ConstantPool.Double(189228);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(189236);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(189240);
                shapeLine.LinkedRow = UnionKeyOrId.Parse(StringPool.Get(145485));
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(143744)));
                shapeLine.Key = Key16.Parse(StringPool.Get(144132));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136345));
                shapeLineTable.Add(shapeLine);

                // From this line on, LineLocationForMainLine is also set. The four lines of this
                // shape that set it are the last four added, and this one also carries the second
                // set of seam values.
                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(189244);
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(189248);
                shapeLine.FirstPointIndex = ConstantPool.Int32(189252);
                shapeLine.SecondPointIndex = ConstantPool.Int32(189256);
                shapeLine.CornerIndex = (ushort)ConstantPool.Int32(189260);
                shapeLine.FirstDirection = ConstantPool.Int32(189264);
                shapeLine.SecondDirection = ConstantPool.Int32(189268);
                shapeLine.FirstTension = ConstantPool.Double(189272);
                shapeLine.SecondTension = ConstantPool.Double(189280);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(189288);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(189292);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144783)));
                shapeLine.Seam.Width = ConstantPool.Int32(189296);
                shapeLine.Seam.CornerType = ConstantPool.Int32(189300);
                shapeLine.Seam.Offset = ConstantPool.Int32(189304);
                shapeLine.Key = Key16.Parse(StringPool.Get(145642));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136315));
                shapeLineTable.Add(shapeLine);

                // Sixth line: linked row 145569 and reference 144801, the partner of the second
                // line's reference 144819.
                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(189308);
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(189312);
                shapeLine.FirstPointIndex = ConstantPool.Int32(189316);
                shapeLine.SecondPointIndex = ConstantPool.Int32(189320);
                shapeLine.FirstDirection = ConstantPool.Int32(189324);
                shapeLine.SecondDirection = ConstantPool.Int32(189328);
                shapeLine.FirstTension = ConstantPool.Double(189332);
                shapeLine.SecondTension = ConstantPool.Double(189340);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(189348);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(189352);
                shapeLine.LinkedRow = UnionKeyOrId.Parse(StringPool.Get(145569));
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144801)));
                shapeLine.Key = Key16.Parse(StringPool.Get(144121));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136375));
                shapeLineTable.Add(shapeLine);

                // Seventh line: like the third, it sets no ShapeMainLineType and no LinkedRow.
                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(189356);
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(189360);
                shapeLine.FirstPointIndex = ConstantPool.Int32(189364);
                shapeLine.SecondPointIndex = ConstantPool.Int32(189368);
                shapeLine.FirstDirection = ConstantPool.Int32(189372);
                shapeLine.SecondDirection = ConstantPool.Int32(189376);
                shapeLine.FirstTension = ConstantPool.Double(189380);
                shapeLine.SecondTension = ConstantPool.Double(189388);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(189396);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(143588)));
                shapeLine.Key = Key16.Parse(StringPool.Get(144099));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136375));
                shapeLineTable.Add(shapeLine);

                // Eighth line: linked row 145485 and reference 143597, the partner of the fourth
                // line's 143744.
                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(189400);
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(189404);
                shapeLine.FirstPointIndex = ConstantPool.Int32(189408);
                shapeLine.SecondPointIndex = ConstantPool.Int32(189412);
                shapeLine.FirstDirection = ConstantPool.Int32(189416);
                shapeLine.SecondDirection = ConstantPool.Int32(189420);
                shapeLine.FirstTension = ConstantPool.Double(189424);
                shapeLine.SecondTension = ConstantPool.Double(189432);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(189440);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(189444);
                shapeLine.LinkedRow = UnionKeyOrId.Parse(StringPool.Get(145485));
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(143597)));
                shapeLine.Key = Key16.Parse(StringPool.Get(144143));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136375));
                shapeLineTable.Add(shapeLine);
            }
            else
            {
                // Extending branch: the shape is fetched by a metadata key from ConstantPool, and
                // GetShapeElement is then called on it directly. The branch therefore needs such a
                // shape to be present, since FirstOrDefault yields null otherwise. Position, input
                // type, ShapeKey and mirror type are left as the existing shape has them.
                ISingleShape shape = shapeSize.SingleShapes.FirstOrDefault(s => s.MetaData.Key.Key == ConstantPool.Int32(446980));
                IShapeElement shapeElement = shape.GetShapeElement();
                // dependencyKey is the first dependency whose numeric key leaves a given remainder
                // after division by a given constant. For illustration, with divisor 100 and
                // remainder 5, dependencies 305 and 405 would both qualify and whichever is listed
                // first would be taken. If none qualifies FirstOrDefault returns the default
                // Key16, and with integer operands a zero divisor would throw
                // DivideByZeroException.
                Key16 dependencyKey = shapeElement.GetDependencies().FirstOrDefault(k => k.Key % ConstantPool.Int32(446984) == ConstantPool.Int32(446988));
                // UpdateDependencyReference is called four times with dependencyKey and a per-call
                // flag, and CreateNewDependency four times after that. That makes eight dependency
                // calls, the same number of CreateNewDependency calls the building branch makes.
                shapeElement.UpdateDependencyReference(new Key16((ushort)ConstantPool.Int32(189448)), dependencyKey, ConstantPool.Int32(189452) != 0);
                shapeElement.UpdateDependencyReference(new Key16((ushort)ConstantPool.Int32(189456)), dependencyKey, ConstantPool.Int32(189460) != 0);
                shapeElement.UpdateDependencyReference(new Key16((ushort)ConstantPool.Int32(189464)), dependencyKey, ConstantPool.Int32(189468) != 0);
                shapeElement.UpdateDependencyReference(new Key16((ushort)ConstantPool.Int32(189472)), dependencyKey, ConstantPool.Int32(189476) != 0);
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(189480)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(189484)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(189488)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(189492)));
                // The eight lines below carry the same line keys, reference keys, linked rows and
                // line styles as in the building branch, with numeric settings read from their own
                // constants, and are appended to the existing shape's line table. Editing one
                // branch without the other would make built and extended shapes differ.
                ITableRefShapeLine shapeLineTable = shape.TableShapeLine;

                // Counterpart of the building branch's first line: CornerIndex, seam settings,
                // reference 144774 and style 136285.
                ITableItemRefShapeLine shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(189496);
                shapeLine.FirstPointIndex = ConstantPool.Int32(189500);
                shapeLine.SecondPointIndex = ConstantPool.Int32(189504);
                shapeLine.CornerIndex = (ushort)ConstantPool.Int32(189508);
                shapeLine.FirstDirection = ConstantPool.Int32(189512);
                shapeLine.SecondDirection = ConstantPool.Int32(189516);
                shapeLine.FirstTension = ConstantPool.Double(189520);
                shapeLine.SecondTension = ConstantPool.Double(189528);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(189536);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(189540);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144774)));
                shapeLine.Seam.Width = ConstantPool.Int32(189544);
                shapeLine.Seam.CornerType = ConstantPool.Int32(189548);
                shapeLine.Seam.Offset = ConstantPool.Int32(189552);
                shapeLine.Key = Key16.Parse(StringPool.Get(145558));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136285));
                shapeLineTable.Add(shapeLine);

                // Counterpart of the line keyed 144110: linked row 145569, reference 144819.
                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(189556);
                shapeLine.FirstPointIndex = ConstantPool.Int32(189560);
                shapeLine.SecondPointIndex = ConstantPool.Int32(189564);
                shapeLine.FirstDirection = ConstantPool.Int32(189568);
                shapeLine.SecondDirection = ConstantPool.Int32(189572);
                shapeLine.FirstTension = ConstantPool.Double(189576);
                shapeLine.SecondTension = ConstantPool.Double(189584);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(189592);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(189596);
                shapeLine.LinkedRow = UnionKeyOrId.Parse(StringPool.Get(145569));
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144819)));
                shapeLine.Key = Key16.Parse(StringPool.Get(144110));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136345));
                shapeLineTable.Add(shapeLine);

                // Counterpart of the line keyed 144088: no ShapeMainLineType and no LinkedRow, as
                // in the building branch.
                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(189600);
                shapeLine.FirstPointIndex = ConstantPool.Int32(189604);
                shapeLine.SecondPointIndex = ConstantPool.Int32(189608);
                shapeLine.FirstDirection = ConstantPool.Int32(189612);
                shapeLine.SecondDirection = ConstantPool.Int32(189616);
                shapeLine.FirstTension = ConstantPool.Double(189620);
                shapeLine.SecondTension = ConstantPool.Double(189628);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(189636);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(143651)));
                shapeLine.Key = Key16.Parse(StringPool.Get(144088));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136345));
                shapeLineTable.Add(shapeLine);

                // Counterpart of the line keyed 144132: linked row 145485, reference 143744.
                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(189640);
                shapeLine.FirstPointIndex = ConstantPool.Int32(189644);
                shapeLine.SecondPointIndex = ConstantPool.Int32(189648);
                shapeLine.FirstDirection = ConstantPool.Int32(189652);
                shapeLine.SecondDirection = ConstantPool.Int32(189656);
                shapeLine.FirstTension = ConstantPool.Double(189660);
                shapeLine.SecondTension = ConstantPool.Double(189668);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(189676);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(189680);
                shapeLine.LinkedRow = UnionKeyOrId.Parse(StringPool.Get(145485));
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(143744)));
                shapeLine.Key = Key16.Parse(StringPool.Get(144132));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136345));
                shapeLineTable.Add(shapeLine);

                // Counterpart of the line keyed 145642: it has CornerIndex,
                // LineLocationForMainLine and the second set of seam values.
                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(189684);
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(189688);
                shapeLine.FirstPointIndex = ConstantPool.Int32(189692);
                shapeLine.SecondPointIndex = ConstantPool.Int32(189696);
                shapeLine.CornerIndex = (ushort)ConstantPool.Int32(189700);
                shapeLine.FirstDirection = ConstantPool.Int32(189704);
                shapeLine.SecondDirection = ConstantPool.Int32(189708);
                shapeLine.FirstTension = ConstantPool.Double(189712);
                shapeLine.SecondTension = ConstantPool.Double(189720);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(189728);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(189732);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144783)));
                shapeLine.Seam.Width = ConstantPool.Int32(189736);
                shapeLine.Seam.CornerType = ConstantPool.Int32(189740);
                shapeLine.Seam.Offset = ConstantPool.Int32(189744);
                shapeLine.Key = Key16.Parse(StringPool.Get(145642));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136315));
                shapeLineTable.Add(shapeLine);

                // Counterpart of the line keyed 144121: linked row 145569, reference 144801.
                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(189748);
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(189752);
                shapeLine.FirstPointIndex = ConstantPool.Int32(189756);
                shapeLine.SecondPointIndex = ConstantPool.Int32(189760);
                shapeLine.FirstDirection = ConstantPool.Int32(189764);
                shapeLine.SecondDirection = ConstantPool.Int32(189768);
                shapeLine.FirstTension = ConstantPool.Double(189772);
                shapeLine.SecondTension = ConstantPool.Double(189780);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(189788);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(189792);
                shapeLine.LinkedRow = UnionKeyOrId.Parse(StringPool.Get(145569));
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144801)));
                shapeLine.Key = Key16.Parse(StringPool.Get(144121));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136375));
                shapeLineTable.Add(shapeLine);

                // Counterpart of the line keyed 144099, again without ShapeMainLineType and
                // LinkedRow.
                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(189796);
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(189800);
                shapeLine.FirstPointIndex = ConstantPool.Int32(189804);
                shapeLine.SecondPointIndex = ConstantPool.Int32(189808);
                shapeLine.FirstDirection = ConstantPool.Int32(189812);
                shapeLine.SecondDirection = ConstantPool.Int32(189816);
                shapeLine.FirstTension = ConstantPool.Double(189820);
                shapeLine.SecondTension = ConstantPool.Double(189828);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(189836);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(143588)));
                shapeLine.Key = Key16.Parse(StringPool.Get(144099));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136375));
                shapeLineTable.Add(shapeLine);

                // Counterpart of the line keyed 144143, the last of the eight: linked row 145485,
                // reference 143597.
                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(189840);
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(189844);
                shapeLine.FirstPointIndex = ConstantPool.Int32(189848);
                shapeLine.SecondPointIndex = ConstantPool.Int32(189852);
                shapeLine.FirstDirection = ConstantPool.Int32(189856);
                shapeLine.SecondDirection = ConstantPool.Int32(189860);
                shapeLine.FirstTension = ConstantPool.Double(189864);
                shapeLine.SecondTension = ConstantPool.Double(189872);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(189880);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(189884);
                shapeLine.LinkedRow = UnionKeyOrId.Parse(StringPool.Get(145485));
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(143597)));
                shapeLine.Key = Key16.Parse(StringPool.Get(144143));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136375));
                shapeLineTable.Add(shapeLine);
            }

            // Second shape block: it makes the same choice between building and extending, using
            // its own metadata key constant.
            if (!shapeSize.SingleShapes.Any(s => s.MetaData.Key.Key == ConstantPool.Int32(446992)))
            {
                // A new shape for the second block is created on the same size as the first, and
                // EnsureShapeElement again precedes GetShapeElement.
                ISingleShape shape = shapeData.NewShape(shapeSize);
                shape.EnsureShapeElement();
                shape.SetPosition(ConstantPool.Int32(189888), ConstantPool.Int32(189892));
                shape.ShapeInputType = (ShapeInputType)ConstantPool.Int32(189896);
                // ShapeKey 144837 matches the fifth to ninth dimensioning rows, the thirteen
                // grading points of that key and the first fabric piece.
                shape.ShapeKey = Key16.Parse(StringPool.Get(144837));
                IShapeElement shapeElement = shape.GetShapeElement();
                shapeElement.MirrorType = (ShapeMirrorType)ConstantPool.Int32(189900);
                // Twelve dependencies are created, matching the twelve lines below. The thirteenth
                // grading point of this shape key, 145052, is tied to the shape through the first
                // mark rather than through a line.
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(189904)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(189908)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(189912)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(189916)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(189920)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(189924)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(189928)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(189932)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(189936)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(189940)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(189944)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(189948)));
                ITableRefShapeLine shapeLineTable = shape.TableShapeLine;

                // This line sets no LineStyle and no ShapeMainLineType. In this shape only the
                // lines keyed 141905 and 141965 lack a LineStyle.
                ITableItemRefShapeLine shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(189952);
                shapeLine.FirstPointIndex = ConstantPool.Int32(189956);
                shapeLine.SecondPointIndex = ConstantPool.Int32(189960);
                shapeLine.FirstDirection = ConstantPool.Int32(189964);
                shapeLine.SecondDirection = ConstantPool.Int32(189968);
                shapeLine.FirstTension = ConstantPool.Double(189972);
                shapeLine.SecondTension = ConstantPool.Double(189980);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(189988);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144928)));
                shapeLine.Key = Key16.Parse(StringPool.Get(141905));
                shapeLineTable.Add(shapeLine);

                // Reference 144939 is the partner of the first line's 144928. Style 141946 is
                // shared with the line keyed 141976.
                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(189992);
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(189996);
                shapeLine.FirstPointIndex = ConstantPool.Int32(190000);
                shapeLine.SecondPointIndex = ConstantPool.Int32(190004);
                shapeLine.FirstDirection = ConstantPool.Int32(190008);
                shapeLine.SecondDirection = ConstantPool.Int32(190012);
                shapeLine.FirstTension = ConstantPool.Double(190016);
                shapeLine.SecondTension = ConstantPool.Double(190024);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(190032);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144939)));
                shapeLine.Key = Key16.Parse(StringPool.Get(141935));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(141946));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(190036);
                shapeLine.FirstPointIndex = ConstantPool.Int32(190040);
                shapeLine.SecondPointIndex = ConstantPool.Int32(190044);
                shapeLine.FirstDirection = ConstantPool.Int32(190048);
                shapeLine.SecondDirection = ConstantPool.Int32(190052);
                shapeLine.FirstTension = ConstantPool.Double(190056);
                shapeLine.SecondTension = ConstantPool.Double(190064);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(190072);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144950)));
                // IsAuxiliary is set only on the lines keyed 141965 and 141976 in this shape, each
                // from a constant tested for nonzero.
                shapeLine.IsAuxiliary = ConstantPool.Int32(190076) != 0;
                shapeLine.Key = Key16.Parse(StringPool.Get(141965));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(190080);
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(190084);
                shapeLine.FirstPointIndex = ConstantPool.Int32(190088);
                shapeLine.SecondPointIndex = ConstantPool.Int32(190092);
                shapeLine.FirstDirection = ConstantPool.Int32(190096);
                shapeLine.SecondDirection = ConstantPool.Int32(190100);
                shapeLine.FirstTension = ConstantPool.Double(190104);
                shapeLine.SecondTension = ConstantPool.Double(190112);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(190120);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144906)));
                shapeLine.IsAuxiliary = ConstantPool.Int32(190124) != 0;
                shapeLine.Key = Key16.Parse(StringPool.Get(141976));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(141946));
                shapeLineTable.Add(shapeLine);

                // References 144853 and 144875 on this line and the next form a grading-point pair
                // and carry different styles, 135659 and 135719.
                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(190128);
                shapeLine.FirstPointIndex = ConstantPool.Int32(190132);
                shapeLine.SecondPointIndex = ConstantPool.Int32(190136);
                shapeLine.FirstDirection = ConstantPool.Int32(190140);
                shapeLine.SecondDirection = ConstantPool.Int32(190144);
                shapeLine.FirstTension = ConstantPool.Double(190148);
                shapeLine.SecondTension = ConstantPool.Double(190156);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(190164);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144853)));
                shapeLine.Key = Key16.Parse(StringPool.Get(144173));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(135659));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(190168);
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(190172);
                shapeLine.FirstPointIndex = ConstantPool.Int32(190176);
                shapeLine.SecondPointIndex = ConstantPool.Int32(190180);
                shapeLine.FirstDirection = ConstantPool.Int32(190184);
                shapeLine.SecondDirection = ConstantPool.Int32(190188);
                shapeLine.FirstTension = ConstantPool.Double(190192);
                shapeLine.SecondTension = ConstantPool.Double(190200);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(190208);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144875)));
                shapeLine.Key = Key16.Parse(StringPool.Get(144203));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(135719));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(190212);
                shapeLine.FirstPointIndex = ConstantPool.Int32(190216);
                shapeLine.SecondPointIndex = ConstantPool.Int32(190220);
                shapeLine.FirstDirection = ConstantPool.Int32(190224);
                shapeLine.SecondDirection = ConstantPool.Int32(190228);
                shapeLine.FirstTension = ConstantPool.Double(190232);
                shapeLine.SecondTension = ConstantPool.Double(190240);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(190248);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(190252);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144864)));
                // ControlPointKey is a Key16 from a ushort cast. It appears only on the lines
                // keyed 145653, 145664, 152270 and 145675, whose references are 144864, 144886,
                // 152226 and 145063.
                shapeLine.ControlPointKey = new Key16((ushort)ConstantPool.Int32(190256));
                shapeLine.Key = Key16.Parse(StringPool.Get(145653));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136345));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(190260);
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(190264);
                shapeLine.FirstPointIndex = ConstantPool.Int32(190268);
                shapeLine.SecondPointIndex = ConstantPool.Int32(190272);
                shapeLine.FirstDirection = ConstantPool.Int32(190276);
                shapeLine.SecondDirection = ConstantPool.Int32(190280);
                shapeLine.FirstTension = ConstantPool.Double(190284);
                shapeLine.SecondTension = ConstantPool.Double(190292);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(190300);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(190304);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144886)));
                shapeLine.ControlPointKey = new Key16((ushort)ConstantPool.Int32(190308));
                shapeLine.Key = Key16.Parse(StringPool.Get(145664));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136375));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(190312);
                shapeLine.FirstPointIndex = ConstantPool.Int32(190316);
                shapeLine.SecondPointIndex = ConstantPool.Int32(190320);
                shapeLine.FirstDirection = ConstantPool.Int32(190324);
                shapeLine.SecondDirection = ConstantPool.Int32(190328);
                shapeLine.FirstTension = ConstantPool.Double(190332);
                shapeLine.SecondTension = ConstantPool.Double(190340);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(190348);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(190352);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(152226)));
                shapeLine.ControlPointKey = new Key16((ushort)ConstantPool.Int32(190356));
                shapeLine.Key = Key16.Parse(StringPool.Get(152270));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136345));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(190360);
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(190364);
                shapeLine.FirstPointIndex = ConstantPool.Int32(190368);
                shapeLine.SecondPointIndex = ConstantPool.Int32(190372);
                shapeLine.FirstDirection = ConstantPool.Int32(190376);
                shapeLine.SecondDirection = ConstantPool.Int32(190380);
                shapeLine.FirstTension = ConstantPool.Double(190384);
                shapeLine.SecondTension = ConstantPool.Double(190392);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(190400);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(190404);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(145063)));
                shapeLine.ControlPointKey = new Key16((ushort)ConstantPool.Int32(190408));
                shapeLine.Key = Key16.Parse(StringPool.Get(145675));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136375));
                shapeLineTable.Add(shapeLine);

                // The last two lines reference the pair 152237 and 152259 and set no
                // ControlPointKey.
                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(190412);
                shapeLine.FirstPointIndex = ConstantPool.Int32(190416);
                shapeLine.SecondPointIndex = ConstantPool.Int32(190420);
                shapeLine.FirstDirection = ConstantPool.Int32(190424);
                shapeLine.SecondDirection = ConstantPool.Int32(190428);
                shapeLine.FirstTension = ConstantPool.Double(190432);
                shapeLine.SecondTension = ConstantPool.Double(190440);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(190448);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(190452);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(152237)));
                shapeLine.Key = Key16.Parse(StringPool.Get(152281));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136375));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(190456);
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(190460);
                shapeLine.FirstPointIndex = ConstantPool.Int32(190464);
                shapeLine.SecondPointIndex = ConstantPool.Int32(190468);
                shapeLine.FirstDirection = ConstantPool.Int32(190472);
                shapeLine.SecondDirection = ConstantPool.Int32(190476);
                shapeLine.FirstTension = ConstantPool.Double(190480);
                shapeLine.SecondTension = ConstantPool.Double(190488);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(190496);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(190500);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(152259)));
                shapeLine.Key = Key16.Parse(StringPool.Get(152292));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136375));
                shapeLineTable.Add(shapeLine);

                // Marks go into the shape's TableShapeMark with the same New, assign, Add
                // sequence. This first mark is anchored by ReferenceKey to grading point 145052
                // and shows a fixed text parsed by TextKey.Parse. Its key, pool entry 66254, is
                // also the key of the third shape's single mark.
                ITableRefShapeMark shapeMarkTable = shape.TableShapeMark;
                ITableItemRefShapeMark shapeMark = shapeMarkTable.New();
                shapeMark.SideName = (ShapeSide)ConstantPool.Int32(190504);
                shapeMark.MainLineIndex = ConstantPool.Int32(190508);
                shapeMark.ReferenceKey = Key16.Parse(StringPool.Get(145052));
                shapeMark.MarkContentKind = (MarkContentKind)ConstantPool.Int32(190512);
                shapeMark.FixedText = TextKey.Parse(StringPool.Get(141987));
                shapeMark.Key = Key16.Parse(StringPool.Get(66254));
                shapeMarkTable.Add(shapeMark);

                // The four marks that follow share text row 145686 and reference key 62417. They
                // differ in mark type, line position, main line index, a double position pair and
                // an integer font size pair, and each has its own key.
                shapeMark = shapeMarkTable.New();
                shapeMark.MarkType = (ShapeMarkKind)ConstantPool.Int32(190516);
                shapeMark.MarkLinePosition = (ShapeMarkLinePos)ConstantPool.Int32(190520);
                shapeMark.TextRow = UnionKeyOrId.Parse(StringPool.Get(145686));
                shapeMark.MainLineIndex = ConstantPool.Int32(190524);
                // Position<double> and Position<int> each take two components from constants, in
                // the order they are passed.
                shapeMark.Position = new Position<double>(ConstantPool.Double(190528), ConstantPool.Double(190536));
                shapeMark.ReferenceKey = Key16.Parse(StringPool.Get(62417));
                shapeMark.FontSize = new Position<int>(ConstantPool.Int32(190544), ConstantPool.Int32(190548));
                shapeMark.Key = Key16.Parse(StringPool.Get(142479));
                shapeMarkTable.Add(shapeMark);

                shapeMark = shapeMarkTable.New();
                shapeMark.MarkType = (ShapeMarkKind)ConstantPool.Int32(190552);
                shapeMark.MarkLinePosition = (ShapeMarkLinePos)ConstantPool.Int32(190556);
                shapeMark.TextRow = UnionKeyOrId.Parse(StringPool.Get(145686));
                shapeMark.MainLineIndex = ConstantPool.Int32(190560);
                shapeMark.Position = new Position<double>(ConstantPool.Double(190564), ConstantPool.Double(190572));
                shapeMark.ReferenceKey = Key16.Parse(StringPool.Get(62417));
                shapeMark.FontSize = new Position<int>(ConstantPool.Int32(190580), ConstantPool.Int32(190584));
                shapeMark.Key = Key16.Parse(StringPool.Get(145759));
                shapeMarkTable.Add(shapeMark);

                shapeMark = shapeMarkTable.New();
                shapeMark.MarkType = (ShapeMarkKind)ConstantPool.Int32(190588);
                shapeMark.MarkLinePosition = (ShapeMarkLinePos)ConstantPool.Int32(190592);
                shapeMark.TextRow = UnionKeyOrId.Parse(StringPool.Get(145686));
                shapeMark.MainLineIndex = ConstantPool.Int32(190596);
                shapeMark.Position = new Position<double>(ConstantPool.Double(190600), ConstantPool.Double(190608));
                shapeMark.ReferenceKey = Key16.Parse(StringPool.Get(62417));
                shapeMark.FontSize = new Position<int>(ConstantPool.Int32(190616), ConstantPool.Int32(190620));
                shapeMark.Key = Key16.Parse(StringPool.Get(149259));
                shapeMarkTable.Add(shapeMark);

                shapeMark = shapeMarkTable.New();
                shapeMark.MarkType = (ShapeMarkKind)ConstantPool.Int32(190624);
                shapeMark.MarkLinePosition = (ShapeMarkLinePos)ConstantPool.Int32(190628);
                shapeMark.TextRow = UnionKeyOrId.Parse(StringPool.Get(145686));
                shapeMark.MainLineIndex = ConstantPool.Int32(190632);
                shapeMark.Position = new Position<double>(ConstantPool.Double(190636), ConstantPool.Double(190644));
                shapeMark.ReferenceKey = Key16.Parse(StringPool.Get(62417));
                shapeMark.FontSize = new Position<int>(ConstantPool.Int32(190652), ConstantPool.Int32(190656));
                shapeMark.Key = Key16.Parse(StringPool.Get(152303));
                shapeMarkTable.Add(shapeMark);
            }
            else
            {
                // Extending branch for the second shape, with the same need for a shape with the
                // looked-up metadata key. Six UpdateDependencyReference calls and six
                // CreateNewDependency calls follow, twelve in all, the same number of
                // CreateNewDependency calls as the building branch.
                ISingleShape shape = shapeSize.SingleShapes.FirstOrDefault(s => s.MetaData.Key.Key == ConstantPool.Int32(446996));
                IShapeElement shapeElement = shape.GetShapeElement();
                // dependencyKey is chosen by the same remainder test as in the first shape block,
                // using its own divisor and remainder constants.
                Key16 dependencyKey = shapeElement.GetDependencies().FirstOrDefault(k => k.Key % ConstantPool.Int32(447000) == ConstantPool.Int32(447004));
                shapeElement.UpdateDependencyReference(new Key16((ushort)ConstantPool.Int32(190660)), dependencyKey, ConstantPool.Int32(190664) != 0);
                shapeElement.UpdateDependencyReference(new Key16((ushort)ConstantPool.Int32(190668)), dependencyKey, ConstantPool.Int32(190672) != 0);
                shapeElement.UpdateDependencyReference(new Key16((ushort)ConstantPool.Int32(190676)), dependencyKey, ConstantPool.Int32(190680) != 0);
                shapeElement.UpdateDependencyReference(new Key16((ushort)ConstantPool.Int32(190684)), dependencyKey, ConstantPool.Int32(190688) != 0);
                shapeElement.UpdateDependencyReference(new Key16((ushort)ConstantPool.Int32(190692)), dependencyKey, ConstantPool.Int32(190696) != 0);
                shapeElement.UpdateDependencyReference(new Key16((ushort)ConstantPool.Int32(190700)), dependencyKey, ConstantPool.Int32(190704) != 0);
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(190708)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(190712)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(190716)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(190720)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(190724)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(190728)));
                // Twelve lines and five marks are appended here with the same keys, references,
                // styles and text rows as in the building branch, so both branches must be edited
                // together.
                ITableRefShapeLine shapeLineTable = shape.TableShapeLine;

                ITableItemRefShapeLine shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(190732);
                shapeLine.FirstPointIndex = ConstantPool.Int32(190736);
                shapeLine.SecondPointIndex = ConstantPool.Int32(190740);
                shapeLine.FirstDirection = ConstantPool.Int32(190744);
                shapeLine.SecondDirection = ConstantPool.Int32(190748);
                shapeLine.FirstTension = ConstantPool.Double(190752);
                shapeLine.SecondTension = ConstantPool.Double(190760);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(190768);
                // Counterpart of the line keyed 141905: no LineStyle and no ShapeMainLineType.
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144928)));
                shapeLine.Key = Key16.Parse(StringPool.Get(141905));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(190772);
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(190776);
                shapeLine.FirstPointIndex = ConstantPool.Int32(190780);
                shapeLine.SecondPointIndex = ConstantPool.Int32(190784);
                shapeLine.FirstDirection = ConstantPool.Int32(190788);
                shapeLine.SecondDirection = ConstantPool.Int32(190792);
                shapeLine.FirstTension = ConstantPool.Double(190796);
                shapeLine.SecondTension = ConstantPool.Double(190804);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(190812);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144939)));
                shapeLine.Key = Key16.Parse(StringPool.Get(141935));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(141946));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(190816);
                shapeLine.FirstPointIndex = ConstantPool.Int32(190820);
                shapeLine.SecondPointIndex = ConstantPool.Int32(190824);
                shapeLine.FirstDirection = ConstantPool.Int32(190828);
                shapeLine.SecondDirection = ConstantPool.Int32(190832);
                shapeLine.FirstTension = ConstantPool.Double(190836);
                shapeLine.SecondTension = ConstantPool.Double(190844);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(190852);
                // Counterpart of the auxiliary line keyed 141965.
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144950)));
                shapeLine.IsAuxiliary = ConstantPool.Int32(190856) != 0;
                shapeLine.Key = Key16.Parse(StringPool.Get(141965));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(190860);
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(190864);
                shapeLine.FirstPointIndex = ConstantPool.Int32(190868);
                shapeLine.SecondPointIndex = ConstantPool.Int32(190872);
                shapeLine.FirstDirection = ConstantPool.Int32(190876);
                shapeLine.SecondDirection = ConstantPool.Int32(190880);
                shapeLine.FirstTension = ConstantPool.Double(190884);
                shapeLine.SecondTension = ConstantPool.Double(190892);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(190900);
                // Counterpart of the auxiliary line keyed 141976, with style 141946.
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144906)));
                shapeLine.IsAuxiliary = ConstantPool.Int32(190904) != 0;
                shapeLine.Key = Key16.Parse(StringPool.Get(141976));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(141946));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(190908);
                shapeLine.FirstPointIndex = ConstantPool.Int32(190912);
                shapeLine.SecondPointIndex = ConstantPool.Int32(190916);
                shapeLine.FirstDirection = ConstantPool.Int32(190920);
                shapeLine.SecondDirection = ConstantPool.Int32(190924);
                shapeLine.FirstTension = ConstantPool.Double(190928);
                shapeLine.SecondTension = ConstantPool.Double(190936);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(190944);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144853)));
                shapeLine.Key = Key16.Parse(StringPool.Get(144173));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(135659));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(190948);
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(190952);
                shapeLine.FirstPointIndex = ConstantPool.Int32(190956);
                shapeLine.SecondPointIndex = ConstantPool.Int32(190960);
                shapeLine.FirstDirection = ConstantPool.Int32(190964);
                shapeLine.SecondDirection = ConstantPool.Int32(190968);
                shapeLine.FirstTension = ConstantPool.Double(190972);
                shapeLine.SecondTension = ConstantPool.Double(190980);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(190988);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144875)));
                shapeLine.Key = Key16.Parse(StringPool.Get(144203));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(135719));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(190992);
                shapeLine.FirstPointIndex = ConstantPool.Int32(190996);
                shapeLine.SecondPointIndex = ConstantPool.Int32(191000);
                shapeLine.FirstDirection = ConstantPool.Int32(191004);
                shapeLine.SecondDirection = ConstantPool.Int32(191008);
                shapeLine.FirstTension = ConstantPool.Double(191012);
                shapeLine.SecondTension = ConstantPool.Double(191020);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(191028);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(191032);
                // Counterpart of the line keyed 145653, the first of the four lines with a
                // ControlPointKey.
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144864)));
                shapeLine.ControlPointKey = new Key16((ushort)ConstantPool.Int32(191036));
                shapeLine.Key = Key16.Parse(StringPool.Get(145653));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136345));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(191040);
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(191044);
                shapeLine.FirstPointIndex = ConstantPool.Int32(191048);
                shapeLine.SecondPointIndex = ConstantPool.Int32(191052);
                shapeLine.FirstDirection = ConstantPool.Int32(191056);
                shapeLine.SecondDirection = ConstantPool.Int32(191060);
                shapeLine.FirstTension = ConstantPool.Double(191064);
                shapeLine.SecondTension = ConstantPool.Double(191072);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(191080);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(191084);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144886)));
                shapeLine.ControlPointKey = new Key16((ushort)ConstantPool.Int32(191088));
                shapeLine.Key = Key16.Parse(StringPool.Get(145664));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136375));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(191092);
                shapeLine.FirstPointIndex = ConstantPool.Int32(191096);
                shapeLine.SecondPointIndex = ConstantPool.Int32(191100);
                shapeLine.FirstDirection = ConstantPool.Int32(191104);
                shapeLine.SecondDirection = ConstantPool.Int32(191108);
                shapeLine.FirstTension = ConstantPool.Double(191112);
                shapeLine.SecondTension = ConstantPool.Double(191120);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(191128);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(191132);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(152226)));
                shapeLine.ControlPointKey = new Key16((ushort)ConstantPool.Int32(191136));
                shapeLine.Key = Key16.Parse(StringPool.Get(152270));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136345));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(191140);
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(191144);
                shapeLine.FirstPointIndex = ConstantPool.Int32(191148);
                shapeLine.SecondPointIndex = ConstantPool.Int32(191152);
                shapeLine.FirstDirection = ConstantPool.Int32(191156);
                shapeLine.SecondDirection = ConstantPool.Int32(191160);
                shapeLine.FirstTension = ConstantPool.Double(191164);
                shapeLine.SecondTension = ConstantPool.Double(191172);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(191180);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(191184);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(145063)));
                shapeLine.ControlPointKey = new Key16((ushort)ConstantPool.Int32(191188));
                shapeLine.Key = Key16.Parse(StringPool.Get(145675));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136375));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(191192);
                shapeLine.FirstPointIndex = ConstantPool.Int32(191196);
                shapeLine.SecondPointIndex = ConstantPool.Int32(191200);
                shapeLine.FirstDirection = ConstantPool.Int32(191204);
                shapeLine.SecondDirection = ConstantPool.Int32(191208);
                shapeLine.FirstTension = ConstantPool.Double(191212);
                shapeLine.SecondTension = ConstantPool.Double(191220);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(191228);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(191232);
                // Counterpart of the line keyed 152281, which like 152292 has no ControlPointKey.
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(152237)));
                shapeLine.Key = Key16.Parse(StringPool.Get(152281));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136375));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.ShapeCurveTypeForMainLine = (ShapeCurveType)ConstantPool.Int32(191236);
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(191240);
                shapeLine.FirstPointIndex = ConstantPool.Int32(191244);
                shapeLine.SecondPointIndex = ConstantPool.Int32(191248);
                shapeLine.FirstDirection = ConstantPool.Int32(191252);
                shapeLine.SecondDirection = ConstantPool.Int32(191256);
                shapeLine.FirstTension = ConstantPool.Double(191260);
                shapeLine.SecondTension = ConstantPool.Double(191268);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(191276);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(191280);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(152259)));
                shapeLine.Key = Key16.Parse(StringPool.Get(152292));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(136375));
                shapeLineTable.Add(shapeLine);

                // Marks are also added in this branch, with the same five keys as in the building
                // branch, starting with the mark anchored to point 145052.
                ITableRefShapeMark shapeMarkTable = shape.TableShapeMark;
                ITableItemRefShapeMark shapeMark = shapeMarkTable.New();
                shapeMark.SideName = (ShapeSide)ConstantPool.Int32(191284);
                shapeMark.MainLineIndex = ConstantPool.Int32(191288);
                shapeMark.ReferenceKey = Key16.Parse(StringPool.Get(145052));
                shapeMark.MarkContentKind = (MarkContentKind)ConstantPool.Int32(191292);
                shapeMark.FixedText = TextKey.Parse(StringPool.Get(141987));
                shapeMark.Key = Key16.Parse(StringPool.Get(66254));
                shapeMarkTable.Add(shapeMark);

                shapeMark = shapeMarkTable.New();
                shapeMark.MarkType = (ShapeMarkKind)ConstantPool.Int32(191296);
                shapeMark.MarkLinePosition = (ShapeMarkLinePos)ConstantPool.Int32(191300);
                shapeMark.TextRow = UnionKeyOrId.Parse(StringPool.Get(145686));
                shapeMark.MainLineIndex = ConstantPool.Int32(191304);
                shapeMark.Position = new Position<double>(ConstantPool.Double(191308), ConstantPool.Double(191316));
                shapeMark.ReferenceKey = Key16.Parse(StringPool.Get(62417));
                shapeMark.FontSize = new Position<int>(ConstantPool.Int32(191324), ConstantPool.Int32(191328));
                shapeMark.Key = Key16.Parse(StringPool.Get(142479));
                shapeMarkTable.Add(shapeMark);

                shapeMark = shapeMarkTable.New();
                shapeMark.MarkType = (ShapeMarkKind)ConstantPool.Int32(191332);
                shapeMark.MarkLinePosition = (ShapeMarkLinePos)ConstantPool.Int32(191336);
                shapeMark.TextRow = UnionKeyOrId.Parse(StringPool.Get(145686));
                shapeMark.MainLineIndex = ConstantPool.Int32(191340);
                shapeMark.Position = new Position<double>(ConstantPool.Double(191344), ConstantPool.Double(191352));
                shapeMark.ReferenceKey = Key16.Parse(StringPool.Get(62417));
                shapeMark.FontSize = new Position<int>(ConstantPool.Int32(191360), ConstantPool.Int32(191364));
                shapeMark.Key = Key16.Parse(StringPool.Get(145759));
                shapeMarkTable.Add(shapeMark);

                shapeMark = shapeMarkTable.New();
                shapeMark.MarkType = (ShapeMarkKind)ConstantPool.Int32(191368);
                shapeMark.MarkLinePosition = (ShapeMarkLinePos)ConstantPool.Int32(191372);
                shapeMark.TextRow = UnionKeyOrId.Parse(StringPool.Get(145686));
                shapeMark.MainLineIndex = ConstantPool.Int32(191376);
                shapeMark.Position = new Position<double>(ConstantPool.Double(191380), ConstantPool.Double(191388));
                shapeMark.ReferenceKey = Key16.Parse(StringPool.Get(62417));
                shapeMark.FontSize = new Position<int>(ConstantPool.Int32(191396), ConstantPool.Int32(191400));
                shapeMark.Key = Key16.Parse(StringPool.Get(149259));
                shapeMarkTable.Add(shapeMark);

                shapeMark = shapeMarkTable.New();
                shapeMark.MarkType = (ShapeMarkKind)ConstantPool.Int32(191404);
                shapeMark.MarkLinePosition = (ShapeMarkLinePos)ConstantPool.Int32(191408);
                shapeMark.TextRow = UnionKeyOrId.Parse(StringPool.Get(145686));
                shapeMark.MainLineIndex = ConstantPool.Int32(191412);
                shapeMark.Position = new Position<double>(ConstantPool.Double(191416), ConstantPool.Double(191424));
                shapeMark.ReferenceKey = Key16.Parse(StringPool.Get(62417));
                shapeMark.FontSize = new Position<int>(ConstantPool.Int32(191432), ConstantPool.Int32(191436));
                shapeMark.Key = Key16.Parse(StringPool.Get(152303));
                shapeMarkTable.Add(shapeMark);
            }

            // Third shape block, for shape key 66413. It follows the same structure with six lines
            // and a single mark.
            if (!shapeSize.SingleShapes.Any(s => s.MetaData.Key.Key == ConstantPool.Int32(447008)))
            {
                // A new shape for the third block is created on the same size, with
                // EnsureShapeElement before GetShapeElement as in the other building branches.
                ISingleShape shape = shapeData.NewShape(shapeSize);
                shape.EnsureShapeElement();
                shape.SetPosition(ConstantPool.Int32(191440), ConstantPool.Int32(191444));
                shape.ShapeInputType = (ShapeInputType)ConstantPool.Int32(191448);
                // ShapeKey 66413 matches the last two dimensioning rows, the last seven grading
                // points and the second fabric piece.
                shape.ShapeKey = Key16.Parse(StringPool.Get(66413));
                IShapeElement shapeElement = shape.GetShapeElement();
                shapeElement.MirrorType = (ShapeMirrorType)ConstantPool.Int32(191452);
                // Six dependencies are created, matching the six lines. The seventh grading point
                // of this shape key, 145074, is reached through the mark instead of a line.
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(191456)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(191460)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(191464)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(191468)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(191472)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(191476)));
                ITableRefShapeLine shapeLineTable = shape.TableShapeLine;

                // None of this shape's lines set ShapeCurveTypeForMainLine, unlike the lines of
                // the other two shapes, and this first line also has no LineStyle.
                ITableItemRefShapeLine shapeLine = shapeLineTable.New();
                shapeLine.FirstPointIndex = ConstantPool.Int32(191480);
                shapeLine.SecondPointIndex = ConstantPool.Int32(191484);
                shapeLine.FirstDirection = ConstantPool.Int32(191488);
                shapeLine.SecondDirection = ConstantPool.Int32(191492);
                shapeLine.FirstTension = ConstantPool.Double(191496);
                shapeLine.SecondTension = ConstantPool.Double(191504);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(191512);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144979)));
                shapeLine.Key = Key16.Parse(StringPool.Get(141905));
                shapeLineTable.Add(shapeLine);

                // The lines keyed 141935, 141976 and 144203 set LineLocationForMainLine, and the
                // other three do not.
                shapeLine = shapeLineTable.New();
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(191516);
                shapeLine.FirstPointIndex = ConstantPool.Int32(191520);
                shapeLine.SecondPointIndex = ConstantPool.Int32(191524);
                shapeLine.FirstDirection = ConstantPool.Int32(191528);
                shapeLine.SecondDirection = ConstantPool.Int32(191532);
                shapeLine.FirstTension = ConstantPool.Double(191536);
                shapeLine.SecondTension = ConstantPool.Double(191544);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(191552);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(145021)));
                shapeLine.Key = Key16.Parse(StringPool.Get(141935));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(141946));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.FirstPointIndex = ConstantPool.Int32(191556);
                shapeLine.SecondPointIndex = ConstantPool.Int32(191560);
                shapeLine.FirstDirection = ConstantPool.Int32(191564);
                shapeLine.SecondDirection = ConstantPool.Int32(191568);
                shapeLine.FirstTension = ConstantPool.Double(191572);
                shapeLine.SecondTension = ConstantPool.Double(191580);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(191588);
                // References 144990 and 145032 on this line and the next form a grading-point
                // pair, with styles 142387 and 144154.
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144990)));
                shapeLine.Key = Key16.Parse(StringPool.Get(141965));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(142387));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(191592);
                shapeLine.FirstPointIndex = ConstantPool.Int32(191596);
                shapeLine.SecondPointIndex = ConstantPool.Int32(191600);
                shapeLine.FirstDirection = ConstantPool.Int32(191604);
                shapeLine.SecondDirection = ConstantPool.Int32(191608);
                shapeLine.FirstTension = ConstantPool.Double(191612);
                shapeLine.SecondTension = ConstantPool.Double(191620);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(191628);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(145032)));
                shapeLine.Key = Key16.Parse(StringPool.Get(141976));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(144154));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.FirstPointIndex = ConstantPool.Int32(191632);
                shapeLine.SecondPointIndex = ConstantPool.Int32(191636);
                shapeLine.FirstDirection = ConstantPool.Int32(191640);
                shapeLine.SecondDirection = ConstantPool.Int32(191644);
                shapeLine.FirstTension = ConstantPool.Double(191648);
                shapeLine.SecondTension = ConstantPool.Double(191656);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(191664);
                // ShapeMainLineType is set only on the last two lines of this shape, keyed 144173
                // and 144203.
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(191668);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(145001)));
                shapeLine.Key = Key16.Parse(StringPool.Get(144173));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(144184));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(191672);
                shapeLine.FirstPointIndex = ConstantPool.Int32(191676);
                shapeLine.SecondPointIndex = ConstantPool.Int32(191680);
                shapeLine.FirstDirection = ConstantPool.Int32(191684);
                shapeLine.SecondDirection = ConstantPool.Int32(191688);
                shapeLine.FirstTension = ConstantPool.Double(191692);
                shapeLine.SecondTension = ConstantPool.Double(191700);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(191708);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(191712);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(145085)));
                shapeLine.Key = Key16.Parse(StringPool.Get(144203));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(144214));
                shapeLineTable.Add(shapeLine);

                ITableRefShapeMark shapeMarkTable = shape.TableShapeMark;
                // Single mark of the third shape. It is anchored to grading point 145074 and uses
                // the same fixed text entry and mark key as the first mark of the second shape.
                ITableItemRefShapeMark shapeMark = shapeMarkTable.New();
                shapeMark.SideName = (ShapeSide)ConstantPool.Int32(191716);
                shapeMark.MainLineIndex = ConstantPool.Int32(191720);
                shapeMark.ReferenceKey = Key16.Parse(StringPool.Get(145074));
                shapeMark.MarkContentKind = (MarkContentKind)ConstantPool.Int32(191724);
                shapeMark.FixedText = TextKey.Parse(StringPool.Get(141987));
                shapeMark.Key = Key16.Parse(StringPool.Get(66254));
                shapeMarkTable.Add(shapeMark);
            }
            else
            {
                // Extending branch for the third shape. The looked-up shape must exist,
                // dependencyKey comes from the same remainder test with its own constants, and
                // three UpdateDependencyReference plus three CreateNewDependency calls give six in
                // all, like the building branch.
                ISingleShape shape = shapeSize.SingleShapes.FirstOrDefault(s => s.MetaData.Key.Key == ConstantPool.Int32(447012));
                IShapeElement shapeElement = shape.GetShapeElement();
                Key16 dependencyKey = shapeElement.GetDependencies().FirstOrDefault(k => k.Key % ConstantPool.Int32(447016) == ConstantPool.Int32(447020));
                shapeElement.UpdateDependencyReference(new Key16((ushort)ConstantPool.Int32(191728)), dependencyKey, ConstantPool.Int32(191732) != 0);
                shapeElement.UpdateDependencyReference(new Key16((ushort)ConstantPool.Int32(191736)), dependencyKey, ConstantPool.Int32(191740) != 0);
                shapeElement.UpdateDependencyReference(new Key16((ushort)ConstantPool.Int32(191744)), dependencyKey, ConstantPool.Int32(191748) != 0);
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(191752)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(191756)));
                shapeElement.CreateNewDependency(new Key16((ushort)ConstantPool.Int32(191760)));
                // The six lines repeat the building branch's keys, references and styles, with
                // their numeric settings read from their own constants.
                ITableRefShapeLine shapeLineTable = shape.TableShapeLine;

                ITableItemRefShapeLine shapeLine = shapeLineTable.New();
                shapeLine.FirstPointIndex = ConstantPool.Int32(191764);
                shapeLine.SecondPointIndex = ConstantPool.Int32(191768);
                shapeLine.FirstDirection = ConstantPool.Int32(191772);
                shapeLine.SecondDirection = ConstantPool.Int32(191776);
                shapeLine.FirstTension = ConstantPool.Double(191780);
                shapeLine.SecondTension = ConstantPool.Double(191788);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(191796);
                // Counterpart of the line keyed 141905, again without a LineStyle.
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144979)));
                shapeLine.Key = Key16.Parse(StringPool.Get(141905));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(191800);
                shapeLine.FirstPointIndex = ConstantPool.Int32(191804);
                shapeLine.SecondPointIndex = ConstantPool.Int32(191808);
                shapeLine.FirstDirection = ConstantPool.Int32(191812);
                shapeLine.SecondDirection = ConstantPool.Int32(191816);
                shapeLine.FirstTension = ConstantPool.Double(191820);
                shapeLine.SecondTension = ConstantPool.Double(191828);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(191836);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(145021)));
                shapeLine.Key = Key16.Parse(StringPool.Get(141935));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(141946));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.FirstPointIndex = ConstantPool.Int32(191840);
                shapeLine.SecondPointIndex = ConstantPool.Int32(191844);
                shapeLine.FirstDirection = ConstantPool.Int32(191848);
                shapeLine.SecondDirection = ConstantPool.Int32(191852);
                shapeLine.FirstTension = ConstantPool.Double(191856);
                shapeLine.SecondTension = ConstantPool.Double(191864);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(191872);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(144990)));
                shapeLine.Key = Key16.Parse(StringPool.Get(141965));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(142387));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(191876);
                shapeLine.FirstPointIndex = ConstantPool.Int32(191880);
                shapeLine.SecondPointIndex = ConstantPool.Int32(191884);
                shapeLine.FirstDirection = ConstantPool.Int32(191888);
                shapeLine.SecondDirection = ConstantPool.Int32(191892);
                shapeLine.FirstTension = ConstantPool.Double(191896);
                shapeLine.SecondTension = ConstantPool.Double(191904);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(191912);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(145032)));
                shapeLine.Key = Key16.Parse(StringPool.Get(141976));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(144154));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.FirstPointIndex = ConstantPool.Int32(191916);
                shapeLine.SecondPointIndex = ConstantPool.Int32(191920);
                shapeLine.FirstDirection = ConstantPool.Int32(191924);
                shapeLine.SecondDirection = ConstantPool.Int32(191928);
                shapeLine.FirstTension = ConstantPool.Double(191932);
                shapeLine.SecondTension = ConstantPool.Double(191940);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(191948);
                // Counterpart of the line keyed 144173, one of the two lines here that set
                // ShapeMainLineType.
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(191952);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(145001)));
                shapeLine.Key = Key16.Parse(StringPool.Get(144173));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(144184));
                shapeLineTable.Add(shapeLine);

                shapeLine = shapeLineTable.New();
                shapeLine.LineLocationForMainLine = (LineLocation)ConstantPool.Int32(191956);
                shapeLine.FirstPointIndex = ConstantPool.Int32(191960);
                shapeLine.SecondPointIndex = ConstantPool.Int32(191964);
                shapeLine.FirstDirection = ConstantPool.Int32(191968);
                shapeLine.SecondDirection = ConstantPool.Int32(191972);
                shapeLine.FirstTension = ConstantPool.Double(191976);
                shapeLine.SecondTension = ConstantPool.Double(191984);
                shapeLine.DrawOrderLayer = (ushort)ConstantPool.Int32(191992);
                shapeLine.ShapeMainLineType = (ShapeMainLineType)ConstantPool.Int32(191996);
                shapeLine.SetS("ReferenceKey", Key16.Parse(StringPool.Get(145085)));
                shapeLine.Key = Key16.Parse(StringPool.Get(144203));
                shapeLine.LineStyle = LineStyleKey.Parse(StringPool.Get(144214));
                shapeLineTable.Add(shapeLine);

                // The mark is added in this branch too, so both paths leave the shape with a mark
                // keyed from pool entry 66254 that references point 145074.
                ITableRefShapeMark shapeMarkTable = shape.TableShapeMark;
                ITableItemRefShapeMark shapeMark = shapeMarkTable.New();
                shapeMark.SideName = (ShapeSide)ConstantPool.Int32(192000);
                shapeMark.MainLineIndex = ConstantPool.Int32(192004);
                shapeMark.ReferenceKey = Key16.Parse(StringPool.Get(145074));
                shapeMark.MarkContentKind = (MarkContentKind)ConstantPool.Int32(192008);
                shapeMark.FixedText = TextKey.Parse(StringPool.Get(141987));
                shapeMark.Key = Key16.Parse(StringPool.Get(66254));
                shapeMarkTable.Add(shapeMark);
            }
        }
    }
}
