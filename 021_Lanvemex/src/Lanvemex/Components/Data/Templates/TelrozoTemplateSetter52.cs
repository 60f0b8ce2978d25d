/*
 * Builds a fixed template inside an IShapeData. It fills the measurement, formula, dimensioning,
 * grading-point and fabric-piece tables reached through A.SOX.J(shapeData), rewrites one custom
 * metadata entry, finds or creates a shape size, and then creates or extends four single shapes on
 * that size. Every row follows one order: take a new item from its table, configure it through
 * calls on A, then pass table and item to A.AUV.J before the local variable is reused. Rows refer
 * to one another only by receiving the same A.HUJ.J argument, so grading-point names reappear in
 * dimensioning data, shape lines and marks. Each single-shape section tests UOX.J(shapeSize) for a
 * key and takes either a creation branch or an extension branch; the last creation branch returns
 * early, so the method's closing statements run only when that shape already exists.
 */
namespace Lanvemex.Components.Data.Templates
{
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Data.PatternData.Tables;
    using System.Collections.Generic;
    using System.Linq;
    
    /// <summary>
    /// Class TelrozoTemplateSetter52.
    /// Implements the <see cref="Lanvemex.Components.Data.Templates.ITelrozoTemplateSetter" />
    /// </summary>
    /// <seealso cref="Lanvemex.Components.Data.Templates.ITelrozoTemplateSetter" />
    [System.Runtime.InteropServices.GuidAttribute("f2f19b2b-d95d-481f-855f-39f89406355c")]
    public sealed class TelrozoTemplateSetter52 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TelrozoTemplateSetter52"/> class.
        /// </summary>
        public TelrozoTemplateSetter52()
        {
        }
        
        /// <summary>
        /// Sets the template data.
        /// </summary>
        /// <param name="shapeData">The shape data.</param>
        public void SetTemplateData(PatternData.Shape.IShapeData shapeData)
        {
            // The value that A.NPY.J makes from A.HUJ.J(135272) is passed here together with the
            // object A.SOX.J returns for shapeData. The same HUJ argument supplies the Guid of
            // every size-specific record below and the value the shape-size search compares
            // against. These uses only agree while they keep that one argument.
            A.DPL.J(A.SOX.J(shapeData), A.NPY.J(A.HUJ.J(135272)));
            // Each table is fetched by calling A.SOX.J(shapeData) again and handing its result to
            // a table-specific accessor: UCL.J here, then MCL.J, TDI.J, RDI.J and VDI.J later.
            // Nothing is cached between tables, so every access reflects shapeData as it is at
            // that point in the method.
            ITableRefMeasurement tableMeasurement = A.UCL.J(A.SOX.J(shapeData));
            // Only one measurement item is built. A.DNI.J takes it from the table, and it stays a
            // separate object until A.AUV.J receives table and item at the end of this block.
            // Every configuration call in between acts on this one instance.
            ITableItemRefMeasurement tableItemMeasurement = A.DNI.J(tableMeasurement);
            // An int from A.CUJ.J becomes a bool by comparison with zero: 0 gives false and
            // anything else gives true, so 1 and -3 both give true. Every boolean argument in the
            // method is produced this way, so changing a flag only changes which CUJ.J result is
            // tested.
            A.VFF.J(tableItemMeasurement, A.CUJ.J(172032) != 0);
            // The A.NPY.J value built from A.HUJ.J(143297) is passed to one call on every
            // measurement, formula, dimensioning, grading-point and fabric-piece item (PNI.J,
            // QRE.J, ZFE.J or NNI.J). Only two grading points pass a value from 126929 instead. A
            // change here must be repeated at each copy to keep the rows consistent.
            A.PNI.J(tableItemMeasurement, A.NPY.J(A.HUJ.J(143297)));
            // A.HUJ.J returns a string, as the later assignment to metaDataKey shows. The wrappers
            // NPY.J, MXI.J, RNI.J, PCI.J and SXR.J each take such a string, and the HUJ argument
            // given to them is what makes one row differ from another. This item uses 138233,
            // which the first dimensioning item repeats through VZF.J.
            A.NWN.J(tableItemMeasurement, A.MXI.J(A.HUJ.J(138233)));
            // QEF.J receives the HUJ.J string directly, with no wrapper in between; each formula
            // item repeats this call with its own argument.
            A.QEF.J(tableItemMeasurement, A.HUJ.J(138242));
            ITableRefFormula tableFormula;
            ITableItemRefFormula tableItemFormula;
            ITableItemRefDimensioning tableItemDimension;
            ITableItemRefGradingPoint tableItemGradingPoint;
            ITableItemRefFabricPiece tableItemFabricPiece;
            PatternData.CustomMetaData customMetaData;
            List<Key16> listKey16;
            PatternData.Shape.IShapeSize shapeSize;
            // A.CNI.J creates size-specific data from the item. The data is filled with a Guid and
            // an A.CUJ.acqt value and then handed back to the same item through A.HNI.J. In every
            // block that hand-back comes before A.AUV.J receives the item.
            ISizeSpecificMeasurementOrFormulaData sizeSpecificData = A.CNI.J(tableItemMeasurement);
            // new System.Guid(string) parses the HUJ.J(135272) string and throws FormatException
            // when the string is not a recognised Guid layout. A bad string therefore stops the
            // method here, before the formula table is touched. Every size-specific record is
            // given a Guid parsed from this same string.
            A.WGF.J(sizeSpecificData, new System.Guid(A.HUJ.J(135272)));
            // A.CUJ.acqt supplies the numeric values that are not counts, indices, keys or flags.
            // The same source later fills Position<double>, so its results convert to double.
            A.ILF.J(sizeSpecificData, A.CUJ.acqt(172036));
            A.HNI.J(tableItemMeasurement, sizeSpecificData);
            // This is the only A.AUV.J call on the measurement table, and tableMeasurement is not
            // used again. Further measurement rows would need their own create-configure-hand-over
            // block here.
            A.AUV.J(tableMeasurement, tableItemMeasurement);
            // All six formula items share the variable tableItemFormula, which A.VNI.J replaces
            // with a new item at the start of each block. The per-row values are the FCL.J, NWN.J
            // and QEF.J strings, the reference array and the CUJ.acqt value.
            tableFormula = A.MCL.J(A.SOX.J(shapeData));
            tableItemFormula = A.VNI.J(tableFormula);
            // FCL.J takes the raw HUJ.J string that distinguishes this formula. The six formulas
            // use 144233, 149170, 146288, 146994, 147114 and 147238, in that order.
            A.FCL.J(tableItemFormula, A.HUJ.J(144233));
            // forwardRefMeasurement is a second name for tableItemFormula, not a copy. ANI.J
            // therefore configures the same item that the following calls and A.AUV.J receive.
            ITableItemRefFormula forwardRefMeasurement = tableItemFormula;
            // The array length comes from A.CUJ.J, and both index expressions that follow must be
            // smaller than it, or the write throws IndexOutOfRangeException. A slot that no write
            // reaches keeps the default value of UsedMeasurementOrFormulaReference.
            UsedMeasurementOrFormulaReference[] data = new UsedMeasurementOrFormulaReference[A.CUJ.J(172044)];
            // Each reference pairs a flag from a nonzero test with a Key16 built from a ushort
            // cast. In the default unchecked context the cast keeps only the low 16 bits, so
            // 65,537 becomes 1 and 70,000 becomes 4,464. A checked build throws OverflowException
            // for such values instead.
            data[A.CUJ.J(172048)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(172052) != 0, new Key16((ushort)A.CUJ.J(172056)));
            data[A.CUJ.J(172060)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(172064) != 0, new Key16((ushort)A.CUJ.J(172068)));
            // The array is passed by reference, so if ANI.J keeps it, later writes to data would
            // show through. The method never writes to this array again after this call.
            A.ANI.J(forwardRefMeasurement, data);
            A.PNI.J(tableItemFormula, A.NPY.J(A.HUJ.J(143297)));
            // NWN.J gives this formula its MXI-derived string from 143483. Each formula passes a
            // different argument here, while the PNI.J argument just above is shared by all of
            // them.
            A.NWN.J(tableItemFormula, A.MXI.J(A.HUJ.J(143483)));
            A.QEF.J(tableItemFormula, A.HUJ.J(143494));
            // A fresh size-specific object is taken from the current formula item instead of
            // reusing the measurement's. Each of the six formulas therefore carries its own, all
            // tagged with the Guid parsed from the 135272 string.
            ISizeSpecificMeasurementOrFormulaData sizeSpecific = A.CNI.J(tableItemFormula);
            A.WGF.J(sizeSpecific, new System.Guid(A.HUJ.J(135272)));
            A.ILF.J(sizeSpecific, A.CUJ.acqt(172072));
            A.HNI.J(tableItemFormula, sizeSpecific);
            // tableItemFormula is reassigned on the very next statement. Any call added after this
            // one that names tableItemFormula would configure the next formula rather than this
            // one.
            A.AUV.J(tableFormula, tableItemFormula);
            // The second formula takes FCL.J argument 149170. Its reference array again receives
            // two entries, so the CUJ.J length must cover both CUJ.J indices.
            tableItemFormula = A.VNI.J(tableFormula);
            A.FCL.J(tableItemFormula, A.HUJ.J(149170));
            ITableItemRefFormula forwardRefMeasurement1 = tableItemFormula;
            UsedMeasurementOrFormulaReference[] data1 = new UsedMeasurementOrFormulaReference[A.CUJ.J(172080)];
            data1[A.CUJ.J(172084)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(172088) != 0, new Key16((ushort)A.CUJ.J(172092)));
            data1[A.CUJ.J(172096)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(172100) != 0, new Key16((ushort)A.CUJ.J(172104)));
            // ANI.J receives data1 through forwardRefMeasurement1, which, like the first alias, is
            // simply tableItemFormula under another name.
            A.ANI.J(forwardRefMeasurement1, data1);
            A.PNI.J(tableItemFormula, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemFormula, A.MXI.J(A.HUJ.J(142984)));
            A.QEF.J(tableItemFormula, A.HUJ.J(144430));
            ISizeSpecificMeasurementOrFormulaData sizeSpecific1 = A.CNI.J(tableItemFormula);
            A.WGF.J(sizeSpecific1, new System.Guid(A.HUJ.J(135272)));
            A.ILF.J(sizeSpecific1, A.CUJ.acqt(172108));
            A.HNI.J(tableItemFormula, sizeSpecific1);
            A.AUV.J(tableFormula, tableItemFormula);
            tableItemFormula = A.VNI.J(tableFormula);
            A.FCL.J(tableItemFormula, A.HUJ.J(146288));
            ITableItemRefFormula forwardRefMeasurement2 = tableItemFormula;
            // The third formula's array, named area, is the only one given four references. Its
            // length from A.CUJ.J must be at least the largest of the four indices plus one;
            // indices 0 to 3, for example, would need a length of 4.
            UsedMeasurementOrFormulaReference[] area = new UsedMeasurementOrFormulaReference[A.CUJ.J(172116)];
            area[A.CUJ.J(172120)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(172124) != 0, new Key16((ushort)A.CUJ.J(172128)));
            area[A.CUJ.J(172132)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(172136) != 0, new Key16((ushort)A.CUJ.J(172140)));
            area[A.CUJ.J(172144)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(172148) != 0, new Key16((ushort)A.CUJ.J(172152)));
            area[A.CUJ.J(172156)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(172160) != 0, new Key16((ushort)A.CUJ.J(172164)));
            A.ANI.J(forwardRefMeasurement2, area);
            A.PNI.J(tableItemFormula, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemFormula, A.MXI.J(A.HUJ.J(142940)));
            A.QEF.J(tableItemFormula, A.HUJ.J(144649));
            ISizeSpecificMeasurementOrFormulaData sizeSpecific2 = A.CNI.J(tableItemFormula);
            A.WGF.J(sizeSpecific2, new System.Guid(A.HUJ.J(135272)));
            A.ILF.J(sizeSpecific2, A.CUJ.acqt(172168));
            A.HNI.J(tableItemFormula, sizeSpecific2);
            A.AUV.J(tableFormula, tableItemFormula);
            // The fourth formula follows the same two-reference pattern as the first two, with
            // FCL.J argument 146994 and NWN.J argument 143264.
            tableItemFormula = A.VNI.J(tableFormula);
            A.FCL.J(tableItemFormula, A.HUJ.J(146994));
            ITableItemRefFormula forwardRefMeasurement3 = tableItemFormula;
            UsedMeasurementOrFormulaReference[] data2 = new UsedMeasurementOrFormulaReference[A.CUJ.J(172176)];
            data2[A.CUJ.J(172180)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(172184) != 0, new Key16((ushort)A.CUJ.J(172188)));
            data2[A.CUJ.J(172192)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(172196) != 0, new Key16((ushort)A.CUJ.J(172200)));
            A.ANI.J(forwardRefMeasurement3, data2);
            A.PNI.J(tableItemFormula, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemFormula, A.MXI.J(A.HUJ.J(143264)));
            A.QEF.J(tableItemFormula, A.HUJ.J(147029));
            ISizeSpecificMeasurementOrFormulaData sizeSpecific3 = A.CNI.J(tableItemFormula);
            A.WGF.J(sizeSpecific3, new System.Guid(A.HUJ.J(135272)));
            A.ILF.J(sizeSpecific3, A.CUJ.acqt(172204));
            A.HNI.J(tableItemFormula, sizeSpecific3);
            A.AUV.J(tableFormula, tableItemFormula);
            // The fifth formula uses FCL.J argument 147114; like the others it ends with A.AUV.J
            // on tableFormula and a reassignment of the shared variable.
            tableItemFormula = A.VNI.J(tableFormula);
            A.FCL.J(tableItemFormula, A.HUJ.J(147114));
            ITableItemRefFormula forwardRefMeasurement4 = tableItemFormula;
            UsedMeasurementOrFormulaReference[] data3 = new UsedMeasurementOrFormulaReference[A.CUJ.J(172212)];
            data3[A.CUJ.J(172216)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(172220) != 0, new Key16((ushort)A.CUJ.J(172224)));
            data3[A.CUJ.J(172228)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(172232) != 0, new Key16((ushort)A.CUJ.J(172236)));
            A.ANI.J(forwardRefMeasurement4, data3);
            A.PNI.J(tableItemFormula, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemFormula, A.MXI.J(A.HUJ.J(143033)));
            A.QEF.J(tableItemFormula, A.HUJ.J(147153));
            ISizeSpecificMeasurementOrFormulaData sizeSpecific4 = A.CNI.J(tableItemFormula);
            A.WGF.J(sizeSpecific4, new System.Guid(A.HUJ.J(135272)));
            A.ILF.J(sizeSpecific4, A.CUJ.acqt(172240));
            A.HNI.J(tableItemFormula, sizeSpecific4);
            A.AUV.J(tableFormula, tableItemFormula);
            // The sixth and last formula uses FCL.J argument 147238. Its array is the only one
            // with three references.
            tableItemFormula = A.VNI.J(tableFormula);
            A.FCL.J(tableItemFormula, A.HUJ.J(147238));
            ITableItemRefFormula forwardRefMeasurement5 = tableItemFormula;
            // Three references are written here. If the CUJ.J length were smaller than the highest
            // index plus one, the write would throw before ANI.J. That would leave this formula
            // unfinished and the dimensioning, grading-point and fabric-piece tables untouched.
            UsedMeasurementOrFormulaReference[] data4 = new UsedMeasurementOrFormulaReference[A.CUJ.J(172248)];
            data4[A.CUJ.J(172252)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(172256) != 0, new Key16((ushort)A.CUJ.J(172260)));
            data4[A.CUJ.J(172264)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(172268) != 0, new Key16((ushort)A.CUJ.J(172272)));
            data4[A.CUJ.J(172276)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(172280) != 0, new Key16((ushort)A.CUJ.J(172284)));
            A.ANI.J(forwardRefMeasurement5, data4);
            A.PNI.J(tableItemFormula, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemFormula, A.MXI.J(A.HUJ.J(143121)));
            A.QEF.J(tableItemFormula, A.HUJ.J(147287));
            ISizeSpecificMeasurementOrFormulaData sizeSpecific5 = A.CNI.J(tableItemFormula);
            A.WGF.J(sizeSpecific5, new System.Guid(A.HUJ.J(135272)));
            A.ILF.J(sizeSpecific5, A.CUJ.acqt(172288));
            A.HNI.J(tableItemFormula, sizeSpecific5);
            A.AUV.J(tableFormula, tableItemFormula);
            // Dimensioning items carry two kinds of attached data. One is a size-specific part
            // made by BXI.J and returned through OXI.J; the other is one or two concrete parts
            // made by UXI.J and returned through GXI.J. Five items are built, all through the
            // reused tableItemDimension variable.
            ITableRefDimensioning tableDimension = A.TDI.J(A.SOX.J(shapeData));
            tableItemDimension = A.WNI.J(tableDimension);
            // The JZF.J arguments of the five items (74527, 143017, 66262, 143017, 66262) are also
            // the FFE.J arguments of grading-point groups and the RGE.J arguments of created
            // single shapes. The rows are connected only by these equal strings.
            A.JZF.J(tableItemDimension, A.MXI.J(A.HUJ.J(74527)));
            A.QRE.J(tableItemDimension, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemDimension, A.MXI.J(A.HUJ.J(144792)));
            // VZF.J takes 138233 here, the same argument the measurement's NWN.J used. The second
            // and third items share 139710, and the last two share 138685.
            A.VZF.J(tableItemDimension, A.MXI.J(A.HUJ.J(138233)));
            // The dimensioning size-specific part receives only the Guid, whereas the formula
            // size-specific parts also receive an A.CUJ.acqt value.
            ISizeSpecificDimensioningData sizeSpecific6 = A.BXI.J(tableItemDimension);
            A.GKF.J(sizeSpecific6, new System.Guid(A.HUJ.J(135272)));
            A.OXI.J(tableItemDimension, sizeSpecific6);
            // Each concrete part receives two MXI-derived strings and two A.CUJ.acqt values. Apart
            // from 137120, every string argument passed to QNF.J or INF.J in this table equals the
            // NWN.J argument of some grading point. Here 143588 names a point in the 74527 group.
            IConcreteDimensioningData dataConcrete = A.UXI.J(tableItemDimension);
            A.QNF.J(dataConcrete, A.MXI.J(A.HUJ.J(137120)));
            A.INF.J(dataConcrete, A.MXI.J(A.HUJ.J(143588)));
            A.SNF.J(dataConcrete, A.CUJ.acqt(172296));
            A.NNF.J(dataConcrete, A.CUJ.acqt(172304));
            // GXI.J hands the concrete part back to the item. The first three items attach one
            // part each; the fourth and fifth call UXI.J and GXI.J twice to attach two.
            A.GXI.J(tableItemDimension, dataConcrete);
            A.AUV.J(tableDimension, tableItemDimension);
            tableItemDimension = A.WNI.J(tableDimension);
            // The second item takes JZF.J argument 143017. Its concrete strings, 143099 and
            // 143077, are both names of points in the 143017 grading-point group.
            A.JZF.J(tableItemDimension, A.MXI.J(A.HUJ.J(143017)));
            A.QRE.J(tableItemDimension, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemDimension, A.MXI.J(A.HUJ.J(147372)));
            A.VZF.J(tableItemDimension, A.MXI.J(A.HUJ.J(139710)));
            ISizeSpecificDimensioningData sizeSpecific7 = A.BXI.J(tableItemDimension);
            A.GKF.J(sizeSpecific7, new System.Guid(A.HUJ.J(135272)));
            A.OXI.J(tableItemDimension, sizeSpecific7);
            IConcreteDimensioningData dataConcrete1 = A.UXI.J(tableItemDimension);
            A.QNF.J(dataConcrete1, A.MXI.J(A.HUJ.J(143099)));
            A.INF.J(dataConcrete1, A.MXI.J(A.HUJ.J(143077)));
            A.SNF.J(dataConcrete1, A.CUJ.acqt(172312));
            A.NNF.J(dataConcrete1, A.CUJ.acqt(172320));
            A.GXI.J(tableItemDimension, dataConcrete1);
            A.AUV.J(tableDimension, tableItemDimension);
            tableItemDimension = A.WNI.J(tableDimension);
            // The third item takes JZF.J argument 66262. Its concrete strings, 143209 and 143187,
            // are both names of points in the 66262 group.
            A.JZF.J(tableItemDimension, A.MXI.J(A.HUJ.J(66262)));
            A.QRE.J(tableItemDimension, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemDimension, A.MXI.J(A.HUJ.J(147381)));
            A.VZF.J(tableItemDimension, A.MXI.J(A.HUJ.J(139710)));
            ISizeSpecificDimensioningData sizeSpecific8 = A.BXI.J(tableItemDimension);
            A.GKF.J(sizeSpecific8, new System.Guid(A.HUJ.J(135272)));
            A.OXI.J(tableItemDimension, sizeSpecific8);
            IConcreteDimensioningData dataConcrete2 = A.UXI.J(tableItemDimension);
            A.QNF.J(dataConcrete2, A.MXI.J(A.HUJ.J(143209)));
            A.INF.J(dataConcrete2, A.MXI.J(A.HUJ.J(143187)));
            A.SNF.J(dataConcrete2, A.CUJ.acqt(172328));
            A.NNF.J(dataConcrete2, A.CUJ.acqt(172336));
            A.GXI.J(tableItemDimension, dataConcrete2);
            A.AUV.J(tableDimension, tableItemDimension);
            // The fourth item repeats JZF.J argument 143017 and is the first with two concrete
            // parts. Both parts pass 143044 to QNF.J and differ in the INF.J argument: 143088,
            // then 143132.
            tableItemDimension = A.WNI.J(tableDimension);
            A.JZF.J(tableItemDimension, A.MXI.J(A.HUJ.J(143017)));
            A.QRE.J(tableItemDimension, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemDimension, A.MXI.J(A.HUJ.J(147390)));
            A.VZF.J(tableItemDimension, A.MXI.J(A.HUJ.J(138685)));
            ISizeSpecificDimensioningData sizeSpecific9 = A.BXI.J(tableItemDimension);
            A.GKF.J(sizeSpecific9, new System.Guid(A.HUJ.J(135272)));
            A.OXI.J(tableItemDimension, sizeSpecific9);
            IConcreteDimensioningData dataConcrete3 = A.UXI.J(tableItemDimension);
            A.QNF.J(dataConcrete3, A.MXI.J(A.HUJ.J(143044)));
            A.INF.J(dataConcrete3, A.MXI.J(A.HUJ.J(143088)));
            A.SNF.J(dataConcrete3, A.CUJ.acqt(172344));
            A.NNF.J(dataConcrete3, A.CUJ.acqt(172352));
            A.GXI.J(tableItemDimension, dataConcrete3);
            // A second concrete object is requested from the same item and handed back with a
            // second GXI.J call. The two parts reach the item in the order written, so swapping
            // these blocks swaps their order too.
            IConcreteDimensioningData dataConcrete4 = A.UXI.J(tableItemDimension);
            A.QNF.J(dataConcrete4, A.MXI.J(A.HUJ.J(143044)));
            A.INF.J(dataConcrete4, A.MXI.J(A.HUJ.J(143132)));
            A.SNF.J(dataConcrete4, A.CUJ.acqt(172360));
            A.NNF.J(dataConcrete4, A.CUJ.acqt(172368));
            A.GXI.J(tableItemDimension, dataConcrete4);
            A.AUV.J(tableDimension, tableItemDimension);
            // The fifth item repeats 66262. Its two concrete parts both pass 143154 to QNF.J, with
            // INF.J arguments 143198 and 143220.
            tableItemDimension = A.WNI.J(tableDimension);
            A.JZF.J(tableItemDimension, A.MXI.J(A.HUJ.J(66262)));
            A.QRE.J(tableItemDimension, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemDimension, A.MXI.J(A.HUJ.J(147399)));
            A.VZF.J(tableItemDimension, A.MXI.J(A.HUJ.J(138685)));
            ISizeSpecificDimensioningData sizeSpecific10 = A.BXI.J(tableItemDimension);
            A.GKF.J(sizeSpecific10, new System.Guid(A.HUJ.J(135272)));
            A.OXI.J(tableItemDimension, sizeSpecific10);
            IConcreteDimensioningData dataConcrete5 = A.UXI.J(tableItemDimension);
            A.QNF.J(dataConcrete5, A.MXI.J(A.HUJ.J(143154)));
            A.INF.J(dataConcrete5, A.MXI.J(A.HUJ.J(143198)));
            A.SNF.J(dataConcrete5, A.CUJ.acqt(172376));
            A.NNF.J(dataConcrete5, A.CUJ.acqt(172384));
            A.GXI.J(tableItemDimension, dataConcrete5);
            IConcreteDimensioningData dataConcrete6 = A.UXI.J(tableItemDimension);
            A.QNF.J(dataConcrete6, A.MXI.J(A.HUJ.J(143154)));
            A.INF.J(dataConcrete6, A.MXI.J(A.HUJ.J(143220)));
            A.SNF.J(dataConcrete6, A.CUJ.acqt(172392));
            A.NNF.J(dataConcrete6, A.CUJ.acqt(172400));
            A.GXI.J(tableItemDimension, dataConcrete6);
            A.AUV.J(tableDimension, tableItemDimension);
            // Grading points follow the same create-configure-hand-over cycle, but each may carry
            // zero, one or two dependency refs. QKE.J makes a ref from the item and a kind; the
            // ref is configured and then returned through SKE.J before the item reaches A.AUV.J.
            // The items fall into four groups by FFE.J argument: 135345, 74527, 143017 and 66262.
            ITableRefGradingPoint tableGradingPoint = A.RDI.J(A.SOX.J(shapeData));
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(135345)));
            // The int from A.CUJ.J is cast straight to GradingPointDependendyKind. C# enum casts
            // do not validate, so a number with no named member passes through unchanged instead
            // of failing here.
            IGradingPointDependencyRef gradingPointDependencyRef = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172408));
            // Orientation is also an unvalidated enum cast. Several refs below never call LKE.J
            // and keep whatever orientation QKE.J gave them.
            A.LKE.J(gradingPointDependencyRef, (GradingPointDependencyOrientation)A.CUJ.J(172412));
            // IKE.J receives the name of another grading point. This point names 143615 and takes
            // 143624 as its own NWN.J name, while the next point does the reverse, so the two
            // refer to each other.
            A.IKE.J(gradingPointDependencyRef, A.MXI.J(A.HUJ.J(143615)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef);
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143624)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            // The second point of the 135345 group mirrors the first, with IKE.J 143624 and NWN.J
            // 143615.
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(135345)));
            IGradingPointDependencyRef gradingPointDependencyRef1 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172416));
            A.LKE.J(gradingPointDependencyRef1, (GradingPointDependencyOrientation)A.CUJ.J(172420));
            A.IKE.J(gradingPointDependencyRef1, A.MXI.J(A.HUJ.J(143624)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef1);
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143615)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            // The third and fourth points form a second pair the same way, with 143735 and 143642
            // swapped between IKE.J and NWN.J.
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(135345)));
            IGradingPointDependencyRef gradingPointDependencyRef2 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172424));
            A.LKE.J(gradingPointDependencyRef2, (GradingPointDependencyOrientation)A.CUJ.J(172428));
            A.IKE.J(gradingPointDependencyRef2, A.MXI.J(A.HUJ.J(143735)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef2);
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143642)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(135345)));
            IGradingPointDependencyRef gradingPointDependencyRef3 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172432));
            A.LKE.J(gradingPointDependencyRef3, (GradingPointDependencyOrientation)A.CUJ.J(172436));
            A.IKE.J(gradingPointDependencyRef3, A.MXI.J(A.HUJ.J(143642)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef3);
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143735)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            // The FFE.J argument changes to 74527, starting a group of six points. Its first point
            // links through IKE.J to 143588, which is the NWN.J name of the point after it.
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(74527)));
            IGradingPointDependencyRef gradingPointDependencyRef4 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172440));
            A.LKE.J(gradingPointDependencyRef4, (GradingPointDependencyOrientation)A.CUJ.J(172444));
            A.IKE.J(gradingPointDependencyRef4, A.MXI.J(A.HUJ.J(143588)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef4);
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143651)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            // This point carries two refs. The first, with LKE.J and IKE.J 143651, points back at
            // the previous point. The second, created after ZFE.J, uses LKE.J and ZPF.J 141619,
            // the NWN.J name of the next point, so SKE.J is called twice on one item.
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(74527)));
            IGradingPointDependencyRef gradingPointDependencyRef5 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172448));
            A.LKE.J(gradingPointDependencyRef5, (GradingPointDependencyOrientation)A.CUJ.J(172452));
            A.IKE.J(gradingPointDependencyRef5, A.MXI.J(A.HUJ.J(143651)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef5);
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            IGradingPointDependencyRef gradingPointDependencyRef6 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172456));
            A.LKE.J(gradingPointDependencyRef6, (GradingPointDependencyOrientation)A.CUJ.J(172460));
            A.ZPF.J(gradingPointDependencyRef6, A.MXI.J(A.HUJ.J(141619)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef6);
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143588)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            // This point passes 126929 to ZFE.J instead of the shared 143297 and calls EFE.J with
            // a flag. Its first ref gets ZPF.J 135585 without any LKE.J call; its second gets
            // both, with ZPF.J 143588.
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(74527)));
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(126929)));
            A.EFE.J(tableItemGradingPoint, A.CUJ.J(172464) != 0);
            IGradingPointDependencyRef gradingPointDependencyRef7 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172468));
            A.ZPF.J(gradingPointDependencyRef7, A.MXI.J(A.HUJ.J(135585)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef7);
            IGradingPointDependencyRef gradingPointDependencyRef8 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172472));
            A.LKE.J(gradingPointDependencyRef8, (GradingPointDependencyOrientation)A.CUJ.J(172476));
            A.ZPF.J(gradingPointDependencyRef8, A.MXI.J(A.HUJ.J(143588)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef8);
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(141619)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            // The fourth and fifth points of this group pair 143597 and 143744 through IKE.J and
            // NWN.J. The fifth also has a second ref that uses only ZPF.J, with 135594.
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(74527)));
            IGradingPointDependencyRef gradingPointDependencyRef9 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172480));
            A.LKE.J(gradingPointDependencyRef9, (GradingPointDependencyOrientation)A.CUJ.J(172484));
            A.IKE.J(gradingPointDependencyRef9, A.MXI.J(A.HUJ.J(143597)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef9);
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143744)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(74527)));
            IGradingPointDependencyRef gradingPointDependencyRef10 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172488));
            A.LKE.J(gradingPointDependencyRef10, (GradingPointDependencyOrientation)A.CUJ.J(172492));
            A.IKE.J(gradingPointDependencyRef10, A.MXI.J(A.HUJ.J(143744)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef10);
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            IGradingPointDependencyRef gradingPointDependencyRef11 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172496));
            A.ZPF.J(gradingPointDependencyRef11, A.MXI.J(A.HUJ.J(135594)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef11);
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143597)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            // The sixth point of the group is named 135594 by NWN.J, which is the ZPF.J target of
            // the fifth point's second ref. Like the third point, it passes 126929, here to ZFE.J
            // between its two refs.
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(74527)));
            IGradingPointDependencyRef gradingPointDependencyRef12 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172500));
            A.LKE.J(gradingPointDependencyRef12, (GradingPointDependencyOrientation)A.CUJ.J(172504));
            A.IKE.J(gradingPointDependencyRef12, A.MXI.J(A.HUJ.J(135585)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef12);
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(126929)));
            IGradingPointDependencyRef gradingPointDependencyRef13 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172508));
            A.ZPF.J(gradingPointDependencyRef13, A.MXI.J(A.HUJ.J(143597)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef13);
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(135594)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            // The FFE.J argument changes to 143017 for nine points. This first one calls EFE.J and
            // has a single ref that uses ZPF.J 143044 without LKE.J. Its own name, 147408, is the
            // ZPF.J target of the next point's second ref and the NTZ.J argument of the first mark
            // on the matching shape.
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143017)));
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            A.EFE.J(tableItemGradingPoint, A.CUJ.J(172512) != 0);
            IGradingPointDependencyRef gradingPointDependencyRef14 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172516));
            A.ZPF.J(gradingPointDependencyRef14, A.MXI.J(A.HUJ.J(143044)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef14);
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(147408)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            // In this group, points pair up through IKE.J and NWN.J. This one links to 143055 and
            // is named 143044, and the fourth point does the reverse. The third and fifth pair
            // 143066 and 143077; the sixth and seventh pair 143088 and 143099.
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143017)));
            IGradingPointDependencyRef gradingPointDependencyRef15 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172520));
            A.LKE.J(gradingPointDependencyRef15, (GradingPointDependencyOrientation)A.CUJ.J(172524));
            A.IKE.J(gradingPointDependencyRef15, A.MXI.J(A.HUJ.J(143055)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef15);
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            IGradingPointDependencyRef gradingPointDependencyRef16 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172528));
            A.ZPF.J(gradingPointDependencyRef16, A.MXI.J(A.HUJ.J(147408)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef16);
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143044)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143017)));
            IGradingPointDependencyRef gradingPointDependencyRef17 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172532));
            A.LKE.J(gradingPointDependencyRef17, (GradingPointDependencyOrientation)A.CUJ.J(172536));
            A.IKE.J(gradingPointDependencyRef17, A.MXI.J(A.HUJ.J(143077)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef17);
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143066)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143017)));
            IGradingPointDependencyRef gradingPointDependencyRef18 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172540));
            A.LKE.J(gradingPointDependencyRef18, (GradingPointDependencyOrientation)A.CUJ.J(172544));
            A.IKE.J(gradingPointDependencyRef18, A.MXI.J(A.HUJ.J(143044)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef18);
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143055)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143017)));
            IGradingPointDependencyRef gradingPointDependencyRef19 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172548));
            A.LKE.J(gradingPointDependencyRef19, (GradingPointDependencyOrientation)A.CUJ.J(172552));
            A.IKE.J(gradingPointDependencyRef19, A.MXI.J(A.HUJ.J(143066)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef19);
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143077)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143017)));
            IGradingPointDependencyRef gradingPointDependencyRef20 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172556));
            A.LKE.J(gradingPointDependencyRef20, (GradingPointDependencyOrientation)A.CUJ.J(172560));
            A.IKE.J(gradingPointDependencyRef20, A.MXI.J(A.HUJ.J(143099)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef20);
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143088)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143017)));
            IGradingPointDependencyRef gradingPointDependencyRef21 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172564));
            A.LKE.J(gradingPointDependencyRef21, (GradingPointDependencyOrientation)A.CUJ.J(172568));
            A.IKE.J(gradingPointDependencyRef21, A.MXI.J(A.HUJ.J(143088)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef21);
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143099)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            // The eighth and ninth points receive no dependency ref; only FFE.J, ZFE.J and NWN.J
            // are applied before A.AUV.J. Their names, 143132 and 147419, are the NTZ.J arguments
            // of the last two shape lines of the matching shape.
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143017)));
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143132)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143017)));
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(147419)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            // The 66262 group repeats the shape of the 143017 group. It has an EFE.J point with
            // one ZPF-only ref, a two-ref point whose second ref targets the first point's name
            // 147430, three pairs linked through IKE.J and NWN.J, and two points without refs.
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(66262)));
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            A.EFE.J(tableItemGradingPoint, A.CUJ.J(172572) != 0);
            IGradingPointDependencyRef gradingPointDependencyRef22 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172576));
            A.ZPF.J(gradingPointDependencyRef22, A.MXI.J(A.HUJ.J(143154)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef22);
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(147430)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            // In the second point of the group, the first ref links to 143165 through IKE.J. The
            // second ref uses ZPF.J 147430, the name given to the previous point.
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(66262)));
            IGradingPointDependencyRef gradingPointDependencyRef23 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172580));
            A.LKE.J(gradingPointDependencyRef23, (GradingPointDependencyOrientation)A.CUJ.J(172584));
            A.IKE.J(gradingPointDependencyRef23, A.MXI.J(A.HUJ.J(143165)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef23);
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            IGradingPointDependencyRef gradingPointDependencyRef24 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172588));
            A.ZPF.J(gradingPointDependencyRef24, A.MXI.J(A.HUJ.J(147430)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef24);
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143154)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            // The pairs in this group are 143176 with 143187, 143154 with 143165, and 143198 with
            // 143209. Each point's IKE.J argument is its partner's NWN.J name.
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(66262)));
            IGradingPointDependencyRef gradingPointDependencyRef25 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172592));
            A.LKE.J(gradingPointDependencyRef25, (GradingPointDependencyOrientation)A.CUJ.J(172596));
            A.IKE.J(gradingPointDependencyRef25, A.MXI.J(A.HUJ.J(143187)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef25);
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143176)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(66262)));
            IGradingPointDependencyRef gradingPointDependencyRef26 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172600));
            A.LKE.J(gradingPointDependencyRef26, (GradingPointDependencyOrientation)A.CUJ.J(172604));
            A.IKE.J(gradingPointDependencyRef26, A.MXI.J(A.HUJ.J(143154)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef26);
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143165)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(66262)));
            IGradingPointDependencyRef gradingPointDependencyRef27 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172608));
            A.LKE.J(gradingPointDependencyRef27, (GradingPointDependencyOrientation)A.CUJ.J(172612));
            A.IKE.J(gradingPointDependencyRef27, A.MXI.J(A.HUJ.J(143176)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef27);
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143187)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(66262)));
            IGradingPointDependencyRef gradingPointDependencyRef28 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172616));
            A.LKE.J(gradingPointDependencyRef28, (GradingPointDependencyOrientation)A.CUJ.J(172620));
            A.IKE.J(gradingPointDependencyRef28, A.MXI.J(A.HUJ.J(143209)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef28);
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143198)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(66262)));
            IGradingPointDependencyRef gradingPointDependencyRef29 = A.QKE.J(tableItemGradingPoint, (GradingPointDependendyKind)A.CUJ.J(172624));
            A.LKE.J(gradingPointDependencyRef29, (GradingPointDependencyOrientation)A.CUJ.J(172628));
            A.IKE.J(gradingPointDependencyRef29, A.MXI.J(A.HUJ.J(143198)));
            A.SKE.J(tableItemGradingPoint, gradingPointDependencyRef29);
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143209)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            // The last two points, named 143220 and 143286, carry no ref. Like their counterparts
            // in the 143017 group, they are the NTZ.J arguments of the final two shape lines of
            // the matching shape.
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(66262)));
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143220)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            tableItemGradingPoint = A.SFE.J(tableGradingPoint);
            A.FFE.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(66262)));
            A.ZFE.J(tableItemGradingPoint, A.NPY.J(A.HUJ.J(143297)));
            A.NWN.J(tableItemGradingPoint, A.MXI.J(A.HUJ.J(143286)));
            A.AUV.J(tableGradingPoint, tableItemGradingPoint);
            // Two fabric pieces are built. Each receives a SingleShapeKind and a
            // LinkingRowPositionKind by unvalidated enum casts, LTE.J and DSE.J strings, two
            // protection-row refs, and an ISE.J value from RNI.J(145242).
            ITableRefFabricPiece tableFabricPiece = A.VDI.J(A.SOX.J(shapeData));
            tableItemFabricPiece = A.HLE.J(tableFabricPiece);
            A.OSE.J(tableItemFabricPiece, (SingleShapeKind)A.CUJ.J(172632));
            A.NNI.J(tableItemFabricPiece, A.NPY.J(A.HUJ.J(143297)));
            // LTE.J takes 143066 here and 143176 on the second piece. Both are grading-point
            // names, from the 143017 and 66262 groups respectively.
            A.LTE.J(tableItemFabricPiece, A.MXI.J(A.HUJ.J(143066)));
            // Both pieces pass the same DSE.J argument, 143775.
            A.DSE.J(tableItemFabricPiece, A.MXI.J(A.HUJ.J(143775)));
            A.YSE.J(tableItemFabricPiece, (LinkingRowPositionKind)A.CUJ.J(172636));
            // A.MFE.J is called once per protection-row ref, and each result is configured at
            // once. The first gets a flag and HME.J, the second a flag and PKE.J, both with RNI.J
            // values (145096 and 145169) that the second piece repeats.
            PatternData.Shape.IProtectionRowsRef protectionRowsRef = A.MFE.J(tableItemFabricPiece);
            A.HKE.J(protectionRowsRef, A.CUJ.J(172640) != 0);
            A.HME.J(protectionRowsRef, A.RNI.J(A.HUJ.J(145096)));
            PatternData.Shape.IProtectionRowsRef protectionRowsRef1 = A.MFE.J(tableItemFabricPiece);
            A.HKE.J(protectionRowsRef1, A.CUJ.J(172644) != 0);
            A.PKE.J(protectionRowsRef1, A.RNI.J(A.HUJ.J(145169)));
            A.ISE.J(tableItemFabricPiece, A.RNI.J(A.HUJ.J(145242)));
            // The NWN.J arguments 143017 and 66262 are the FFE.J arguments of the last two
            // grading-point groups, so each piece carries the same string as one group.
            A.NWN.J(tableItemFabricPiece, A.MXI.J(A.HUJ.J(143017)));
            // YXE.J takes a raw HUJ.J string: 147441 here and 147526 on the second piece. Apart
            // from the enum casts, LTE.J and NWN.J, these are the only values that differ between
            // the two pieces.
            A.YXE.J(tableItemFabricPiece, A.HUJ.J(147441));
            A.AUV.J(tableFabricPiece, tableItemFabricPiece);
            tableItemFabricPiece = A.HLE.J(tableFabricPiece);
            A.OSE.J(tableItemFabricPiece, (SingleShapeKind)A.CUJ.J(172648));
            A.NNI.J(tableItemFabricPiece, A.NPY.J(A.HUJ.J(143297)));
            A.LTE.J(tableItemFabricPiece, A.MXI.J(A.HUJ.J(143176)));
            A.DSE.J(tableItemFabricPiece, A.MXI.J(A.HUJ.J(143775)));
            A.YSE.J(tableItemFabricPiece, (LinkingRowPositionKind)A.CUJ.J(172652));
            PatternData.Shape.IProtectionRowsRef protectionRowsRef2 = A.MFE.J(tableItemFabricPiece);
            A.HKE.J(protectionRowsRef2, A.CUJ.J(172656) != 0);
            A.HME.J(protectionRowsRef2, A.RNI.J(A.HUJ.J(145096)));
            PatternData.Shape.IProtectionRowsRef protectionRowsRef3 = A.MFE.J(tableItemFabricPiece);
            A.HKE.J(protectionRowsRef3, A.CUJ.J(172660) != 0);
            A.PKE.J(protectionRowsRef3, A.RNI.J(A.HUJ.J(145169)));
            A.ISE.J(tableItemFabricPiece, A.RNI.J(A.HUJ.J(145242)));
            A.NWN.J(tableItemFabricPiece, A.MXI.J(A.HUJ.J(66262)));
            A.YXE.J(tableItemFabricPiece, A.HUJ.J(147526));
            A.AUV.J(tableFabricPiece, tableItemFabricPiece);
            // EDI.J looks up metadata on A.VBJ.J(shapeData) under the HUJ.J(99419) string. When it
            // returns null, a substitute is built so that PMZ.J below always has an object to read
            // from.
            customMetaData = A.EDI.J(A.VBJ.J(shapeData), A.HUJ.J(99419));
            if (customMetaData == null)
            {
                // HMZ.J produces the substitute CustomMetaData. It gets a flag through XNI.J and
                // the result of A.MTT.J through WMZ.J, the same call that later gives listKey16 to
                // the rebuilt entry.
                PatternData.CustomMetaData metaData = A.HMZ.J();
                A.XNI.J(metaData, A.CUJ.J(172664) != 0);
                A.WMZ.J(metaData, A.MTT.J());
                customMetaData = metaData;
            }
            
            // The as cast yields null instead of throwing when PMZ.J returns null or anything
            // other than a List<Key16>. In that case null is passed to LTT.J and then through
            // WMZ.J into the rebuilt entry.
            listKey16 = A.PMZ.J(customMetaData) as List<Key16>;
            // listOfKeyValues and listKey16 are two names for one list object, so whatever LTT.J
            // does to it is exactly what WMZ.J receives a few statements later.
            List<Key16> listOfKeyValues = listKey16;
            // Three Key16 values go into an array whose length and indices all come from A.CUJ.J.
            // As with the reference arrays, each index must be below the length, and each ushort
            // cast keeps only the low 16 bits when unchecked.
            Key16[] keys = new Key16[A.CUJ.J(172668)];
            keys[A.CUJ.J(172672)] = new Key16((ushort)A.CUJ.J(172676));
            keys[A.CUJ.J(172680)] = new Key16((ushort)A.CUJ.J(172684));
            keys[A.CUJ.J(172688)] = new Key16((ushort)A.CUJ.J(172692));
            A.LTT.J(listOfKeyValues, keys);
            // A new CustomMetaData is built around the same list rather than modifying the object
            // found above. TNI.J receives it under the same HUJ.J(99419) string used for the
            // lookup, so reading and writing address the same key.
            PatternData.Shape.IShapeMetaData shapeMetaData = A.VBJ.J(shapeData);
            string metaDataKey = A.HUJ.J(99419);
            PatternData.CustomMetaData metaData1 = A.HMZ.J();
            A.XNI.J(metaData1, A.CUJ.J(172696) != 0);
            A.WMZ.J(metaData1, listKey16);
            A.TNI.J(shapeMetaData, metaDataKey, metaData1);
            // FirstOrDefault walks QQX.J(shapeData) and stops at the first size for which LPY.J
            // returns true when given SQX.J of that size and the NPY.J(HUJ.J(135272)) value. Later
            // matches are ignored, and no match yields null.
            shapeSize = System.Linq.Enumerable.FirstOrDefault<PatternData.Shape.IShapeSize>(A.QQX.J(shapeData), x => A.LPY.J(A.SQX.J(x), A.NPY.J(A.HUJ.J(135272))));
            // With no matching size, DVT.J creates one from a HUJ.J(74325) string, and FQX.J gives
            // it the same NPY.J(HUJ.J(135272)) value that the search compares with. All four
            // single-shape sections below then receive a size object from one of these two paths.
            if (shapeSize == null)
            {
                shapeSize = A.DVT.J(shapeData, A.HUJ.J(74325));
                A.KXI.J(shapeSize, A.CUJ.J(172700) != 0);
                A.FQX.J(shapeSize, A.NPY.J(A.HUJ.J(135272)));
            }

            // These locals are assigned in only one of the two branches that follow. The creation
            // branch uses tableItemShapeLine; the extension branch uses tableItemShapeLine1 and
            // key.
            ITableItemRefShapeLine tableItemShapeLine;
            Key16 key;
            ITableItemRefShapeLine tableItemShapeLine1;
            // Each of the four single-shape sections starts with this test. If no shape in
            // UOX.J(shapeSize) has a KJHH.J key equal to the CUJ.J value, a new shape is created
            // and filled; otherwise the existing shape's element and tables are extended.
            // Enumerable.Any throws ArgumentNullException if UOX.J returns null.
            if (!System.Linq.Enumerable.Any<PatternData.Shape.ISingleShape>(A.UOX.J(shapeSize), x => { Key16 o1 = A.KJHH.J(x); return o1.Key == A.CUJ.J(446696); }))
            {
                // TGE.J receives both shapeData and shapeSize. The new shape's RGE.J argument,
                // 135345, is the FFE.J argument of the first grading-point group, and its shape
                // lines' NTZ.J arguments are that group's four names.
                PatternData.Shape.ISingleShape newSingleShape = A.TGE.J(shapeData, shapeSize);
                IShapeElement element = A.VGE.J(newSingleShape);
                // JWE.J takes two ints, and JGE.J takes a ShapeInputType cast; as with every enum
                // cast here, an unnamed value is not rejected.
                A.JWE.J(newSingleShape, A.CUJ.J(172704), A.CUJ.J(172708));
                A.JGE.J(newSingleShape, (ShapeInputType)A.CUJ.J(172712));
                A.RGE.J(newSingleShape, A.MXI.J(A.HUJ.J(135345)));
                // AZZ.J returns the element that receives the mirror type and four keys, each
                // added through its own BNZ.J call in the order written. The extension branch
                // below adds keys to the element it obtains from the existing shape through ZTZ.J
                // and BNZ.J.
                IShapeElement element1 = A.AZZ.J(newSingleShape);
                A.QJZ.J(element1, (ShapeMirrorType)A.CUJ.J(172716));
                A.BNZ.J(element1, new Key16((ushort)A.CUJ.J(172720)));
                A.BNZ.J(element1, new Key16((ushort)A.CUJ.J(172724)));
                A.BNZ.J(element1, new Key16((ushort)A.CUJ.J(172728)));
                A.BNZ.J(element1, new Key16((ushort)A.CUJ.J(172732)));
                // Four shape lines come from the table that IPE.J returns for the new shape. They
                // repeat one cycle, and only the second and fourth also get a LineLocation through
                // GYZ.J.
                ITableRefShapeLine tableShapeLine = A.IPE.J(newSingleShape);
                tableItemShapeLine = A.ONZ.J(tableShapeLine);
                // RHZ.J, YHZ.J, WHZ.J and OWZ.J take plain ints. DHZ.J and EWZ.J take ushort casts
                // that keep the low 16 bits when unchecked, and GWZ.J and MWZ.J take values from
                // A.CUJ.acqt.
                A.RNZ.J(tableItemShapeLine, (ShapeCurveType)A.CUJ.J(172736));
                A.RHZ.J(tableItemShapeLine, A.CUJ.J(172740));
                A.YHZ.J(tableItemShapeLine, A.CUJ.J(172744));
                A.DHZ.J(tableItemShapeLine, (ushort)A.CUJ.J(172748));
                A.WHZ.J(tableItemShapeLine, A.CUJ.J(172752));
                A.OWZ.J(tableItemShapeLine, A.CUJ.J(172756));
                A.GWZ.J(tableItemShapeLine, A.CUJ.acqt(172760));
                A.MWZ.J(tableItemShapeLine, A.CUJ.acqt(172768));
                A.EWZ.J(tableItemShapeLine, (ushort)A.CUJ.J(172776));
                A.RYZ.J(tableItemShapeLine, (ShapeMainLineType)A.CUJ.J(172780));
                // NTZ.J names grading point 143624 of the 135345 group. The next three shape lines
                // name 143615, 143642 and 143735 in turn.
                A.NTZ.J(tableItemShapeLine, A.MXI.J(A.HUJ.J(143624)));
                // QVZ.J is called afresh for each of these three setters instead of once into a
                // local. The three setters only configure one shared object if QVZ.J returns the
                // same one each time.
                A.YNI.J(A.QVZ.J(tableItemShapeLine), A.CUJ.J(172784));
                A.VBF.J(A.QVZ.J(tableItemShapeLine), A.CUJ.J(172788));
                A.CBF.J(A.QVZ.J(tableItemShapeLine), A.CUJ.J(172792));
                // NWN.J names the shape line itself: 144088, 144099, 144110 and 144121 across the
                // four. The extension branch uses the same four names.
                A.NWN.J(tableItemShapeLine, A.MXI.J(A.HUJ.J(144088)));
                // QXI.J receives a PCI.J value that alternates: 136345 on the first and third
                // shape lines, 136375 on the second and fourth.
                A.QXI.J(tableItemShapeLine, A.PCI.J(A.HUJ.J(136345)));
                A.AUV.J(tableShapeLine, tableItemShapeLine);
                tableItemShapeLine = A.ONZ.J(tableShapeLine);
                A.RNZ.J(tableItemShapeLine, (ShapeCurveType)A.CUJ.J(172796));
                A.GYZ.J(tableItemShapeLine, (LineLocation)A.CUJ.J(172800));
                A.RHZ.J(tableItemShapeLine, A.CUJ.J(172804));
                A.YHZ.J(tableItemShapeLine, A.CUJ.J(172808));
                A.DHZ.J(tableItemShapeLine, (ushort)A.CUJ.J(172812));
                A.WHZ.J(tableItemShapeLine, A.CUJ.J(172816));
                A.OWZ.J(tableItemShapeLine, A.CUJ.J(172820));
                A.GWZ.J(tableItemShapeLine, A.CUJ.acqt(172824));
                A.MWZ.J(tableItemShapeLine, A.CUJ.acqt(172832));
                A.EWZ.J(tableItemShapeLine, (ushort)A.CUJ.J(172840));
                A.RYZ.J(tableItemShapeLine, (ShapeMainLineType)A.CUJ.J(172844));
                A.NTZ.J(tableItemShapeLine, A.MXI.J(A.HUJ.J(143615)));
                A.YNI.J(A.QVZ.J(tableItemShapeLine), A.CUJ.J(172848));
                A.VBF.J(A.QVZ.J(tableItemShapeLine), A.CUJ.J(172852));
                A.CBF.J(A.QVZ.J(tableItemShapeLine), A.CUJ.J(172856));
                A.NWN.J(tableItemShapeLine, A.MXI.J(A.HUJ.J(144099)));
                A.QXI.J(tableItemShapeLine, A.PCI.J(A.HUJ.J(136375)));
                A.AUV.J(tableShapeLine, tableItemShapeLine);
                tableItemShapeLine = A.ONZ.J(tableShapeLine);
                A.RNZ.J(tableItemShapeLine, (ShapeCurveType)A.CUJ.J(172860));
                A.RHZ.J(tableItemShapeLine, A.CUJ.J(172864));
                A.YHZ.J(tableItemShapeLine, A.CUJ.J(172868));
                A.DHZ.J(tableItemShapeLine, (ushort)A.CUJ.J(172872));
                A.WHZ.J(tableItemShapeLine, A.CUJ.J(172876));
                A.OWZ.J(tableItemShapeLine, A.CUJ.J(172880));
                A.GWZ.J(tableItemShapeLine, A.CUJ.acqt(172884));
                A.MWZ.J(tableItemShapeLine, A.CUJ.acqt(172892));
                A.EWZ.J(tableItemShapeLine, (ushort)A.CUJ.J(172900));
                A.RYZ.J(tableItemShapeLine, (ShapeMainLineType)A.CUJ.J(172904));
                // The third and fourth shape lines replace the QVZ.J trio with a single BBX.J call
                // taking RNI.J(145485).
                A.BBX.J(tableItemShapeLine, A.RNI.J(A.HUJ.J(145485)));
                A.NTZ.J(tableItemShapeLine, A.MXI.J(A.HUJ.J(143642)));
                A.NWN.J(tableItemShapeLine, A.MXI.J(A.HUJ.J(144110)));
                A.QXI.J(tableItemShapeLine, A.PCI.J(A.HUJ.J(136345)));
                A.AUV.J(tableShapeLine, tableItemShapeLine);
                tableItemShapeLine = A.ONZ.J(tableShapeLine);
                A.RNZ.J(tableItemShapeLine, (ShapeCurveType)A.CUJ.J(172908));
                A.GYZ.J(tableItemShapeLine, (LineLocation)A.CUJ.J(172912));
                A.RHZ.J(tableItemShapeLine, A.CUJ.J(172916));
                A.YHZ.J(tableItemShapeLine, A.CUJ.J(172920));
                A.DHZ.J(tableItemShapeLine, (ushort)A.CUJ.J(172924));
                A.WHZ.J(tableItemShapeLine, A.CUJ.J(172928));
                A.OWZ.J(tableItemShapeLine, A.CUJ.J(172932));
                A.GWZ.J(tableItemShapeLine, A.CUJ.acqt(172936));
                A.MWZ.J(tableItemShapeLine, A.CUJ.acqt(172944));
                A.EWZ.J(tableItemShapeLine, (ushort)A.CUJ.J(172952));
                A.RYZ.J(tableItemShapeLine, (ShapeMainLineType)A.CUJ.J(172956));
                A.BBX.J(tableItemShapeLine, A.RNI.J(A.HUJ.J(145485)));
                A.NTZ.J(tableItemShapeLine, A.MXI.J(A.HUJ.J(143735)));
                A.NWN.J(tableItemShapeLine, A.MXI.J(A.HUJ.J(144121)));
                A.QXI.J(tableItemShapeLine, A.PCI.J(A.HUJ.J(136375)));
                A.AUV.J(tableShapeLine, tableItemShapeLine);
            }
            else
            {
                // The lookup passes CUJ.J(446700), while the test above passed CUJ.J(446696). This
                // branch needs both to select the same shape, because FirstOrDefault returns null
                // when nothing matches and that null would go straight to AZZ.J.
                PatternData.Shape.ISingleShape singleShape = System.Linq.Enumerable.FirstOrDefault<PatternData.Shape.ISingleShape>(A.UOX.J(shapeSize), x => { Key16 o1 = A.KJHH.J(x); return o1.Key == A.CUJ.J(446700); });
                IShapeElement element2 = A.AZZ.J(singleShape);
                // key is the first element key whose Key leaves the second CUJ.J value as
                // remainder when divided by the first. For instance, with 4 and 1, keys 1, 5 and 9
                // qualify and the earliest in GJZ.J order wins. For integer keys a zero divisor
                // throws DivideByZeroException, and with no match key is default(Key16).
                key = System.Linq.Enumerable.FirstOrDefault<Key16>(A.GJZ.J(element2), x => x.Key % A.CUJ.J(446704) == A.CUJ.J(446708));
                // ZTZ.J gets a new key, the key just found and a flag. The two calls differ only
                // in their CUJ.J arguments, so both new keys are paired with the same found key.
                A.ZTZ.J(element2, new Key16((ushort)A.CUJ.J(172960)), key, A.CUJ.J(172964) != 0);
                A.ZTZ.J(element2, new Key16((ushort)A.CUJ.J(172968)), key, A.CUJ.J(172972) != 0);
                // Two further keys are added with BNZ.J. The element thus receives two ZTZ.J keys
                // and two BNZ.J keys, as many as the four BNZ.J keys of the creation branch.
                A.BNZ.J(element2, new Key16((ushort)A.CUJ.J(172976)));
                A.BNZ.J(element2, new Key16((ushort)A.CUJ.J(172980)));
                // The extension branch adds four shape lines to the table of the existing shape.
                // They carry the same NTZ.J, NWN.J and PCI.J arguments as the creation branch;
                // only the CUJ.J and acqt arguments differ.
                ITableRefShapeLine tableShapeLine1 = A.IPE.J(singleShape);
                tableItemShapeLine1 = A.ONZ.J(tableShapeLine1);
                A.RNZ.J(tableItemShapeLine1, (ShapeCurveType)A.CUJ.J(172984));
                A.RHZ.J(tableItemShapeLine1, A.CUJ.J(172988));
                A.YHZ.J(tableItemShapeLine1, A.CUJ.J(172992));
                A.DHZ.J(tableItemShapeLine1, (ushort)A.CUJ.J(172996));
                A.WHZ.J(tableItemShapeLine1, A.CUJ.J(173000));
                A.OWZ.J(tableItemShapeLine1, A.CUJ.J(173004));
                A.GWZ.J(tableItemShapeLine1, A.CUJ.acqt(173008));
                A.MWZ.J(tableItemShapeLine1, A.CUJ.acqt(173016));
                A.EWZ.J(tableItemShapeLine1, (ushort)A.CUJ.J(173024));
                A.RYZ.J(tableItemShapeLine1, (ShapeMainLineType)A.CUJ.J(173028));
                A.NTZ.J(tableItemShapeLine1, A.MXI.J(A.HUJ.J(143624)));
                A.YNI.J(A.QVZ.J(tableItemShapeLine1), A.CUJ.J(173032));
                A.VBF.J(A.QVZ.J(tableItemShapeLine1), A.CUJ.J(173036));
                A.CBF.J(A.QVZ.J(tableItemShapeLine1), A.CUJ.J(173040));
                A.NWN.J(tableItemShapeLine1, A.MXI.J(A.HUJ.J(144088)));
                A.QXI.J(tableItemShapeLine1, A.PCI.J(A.HUJ.J(136345)));
                A.AUV.J(tableShapeLine1, tableItemShapeLine1);
                tableItemShapeLine1 = A.ONZ.J(tableShapeLine1);
                A.RNZ.J(tableItemShapeLine1, (ShapeCurveType)A.CUJ.J(173044));
                A.GYZ.J(tableItemShapeLine1, (LineLocation)A.CUJ.J(173048));
                A.RHZ.J(tableItemShapeLine1, A.CUJ.J(173052));
                A.YHZ.J(tableItemShapeLine1, A.CUJ.J(173056));
                A.DHZ.J(tableItemShapeLine1, (ushort)A.CUJ.J(173060));
                A.WHZ.J(tableItemShapeLine1, A.CUJ.J(173064));
                A.OWZ.J(tableItemShapeLine1, A.CUJ.J(173068));
                A.GWZ.J(tableItemShapeLine1, A.CUJ.acqt(173072));
                A.MWZ.J(tableItemShapeLine1, A.CUJ.acqt(173080));
                A.EWZ.J(tableItemShapeLine1, (ushort)A.CUJ.J(173088));
                A.RYZ.J(tableItemShapeLine1, (ShapeMainLineType)A.CUJ.J(173092));
                A.NTZ.J(tableItemShapeLine1, A.MXI.J(A.HUJ.J(143615)));
                A.YNI.J(A.QVZ.J(tableItemShapeLine1), A.CUJ.J(173096));
                A.VBF.J(A.QVZ.J(tableItemShapeLine1), A.CUJ.J(173100));
                A.CBF.J(A.QVZ.J(tableItemShapeLine1), A.CUJ.J(173104));
                A.NWN.J(tableItemShapeLine1, A.MXI.J(A.HUJ.J(144099)));
                A.QXI.J(tableItemShapeLine1, A.PCI.J(A.HUJ.J(136375)));
                A.AUV.J(tableShapeLine1, tableItemShapeLine1);
                tableItemShapeLine1 = A.ONZ.J(tableShapeLine1);
                A.RNZ.J(tableItemShapeLine1, (ShapeCurveType)A.CUJ.J(173108));
                A.RHZ.J(tableItemShapeLine1, A.CUJ.J(173112));
                A.YHZ.J(tableItemShapeLine1, A.CUJ.J(173116));
                A.DHZ.J(tableItemShapeLine1, (ushort)A.CUJ.J(173120));
                A.WHZ.J(tableItemShapeLine1, A.CUJ.J(173124));
                A.OWZ.J(tableItemShapeLine1, A.CUJ.J(173128));
                A.GWZ.J(tableItemShapeLine1, A.CUJ.acqt(173132));
                A.MWZ.J(tableItemShapeLine1, A.CUJ.acqt(173140));
                A.EWZ.J(tableItemShapeLine1, (ushort)A.CUJ.J(173148));
                A.RYZ.J(tableItemShapeLine1, (ShapeMainLineType)A.CUJ.J(173152));
                A.BBX.J(tableItemShapeLine1, A.RNI.J(A.HUJ.J(145485)));
                A.NTZ.J(tableItemShapeLine1, A.MXI.J(A.HUJ.J(143642)));
                A.NWN.J(tableItemShapeLine1, A.MXI.J(A.HUJ.J(144110)));
                A.QXI.J(tableItemShapeLine1, A.PCI.J(A.HUJ.J(136345)));
                A.AUV.J(tableShapeLine1, tableItemShapeLine1);
                tableItemShapeLine1 = A.ONZ.J(tableShapeLine1);
                A.RNZ.J(tableItemShapeLine1, (ShapeCurveType)A.CUJ.J(173156));
                A.GYZ.J(tableItemShapeLine1, (LineLocation)A.CUJ.J(173160));
                A.RHZ.J(tableItemShapeLine1, A.CUJ.J(173164));
                A.YHZ.J(tableItemShapeLine1, A.CUJ.J(173168));
                A.DHZ.J(tableItemShapeLine1, (ushort)A.CUJ.J(173172));
                A.WHZ.J(tableItemShapeLine1, A.CUJ.J(173176));
                A.OWZ.J(tableItemShapeLine1, A.CUJ.J(173180));
                A.GWZ.J(tableItemShapeLine1, A.CUJ.acqt(173184));
                A.MWZ.J(tableItemShapeLine1, A.CUJ.acqt(173192));
                A.EWZ.J(tableItemShapeLine1, (ushort)A.CUJ.J(173200));
                A.RYZ.J(tableItemShapeLine1, (ShapeMainLineType)A.CUJ.J(173204));
                A.BBX.J(tableItemShapeLine1, A.RNI.J(A.HUJ.J(145485)));
                A.NTZ.J(tableItemShapeLine1, A.MXI.J(A.HUJ.J(143735)));
                A.NWN.J(tableItemShapeLine1, A.MXI.J(A.HUJ.J(144121)));
                A.QXI.J(tableItemShapeLine1, A.PCI.J(A.HUJ.J(136375)));
                A.AUV.J(tableShapeLine1, tableItemShapeLine1);
            }

            ITableItemRefShapeLine tableItemShapeLine2;
            Key16 key1;
            ITableItemRefShapeLine tableItemShapeLine3;
            // The second section is tested with CUJ.J(446712) and is tied to the 74527 group.
            // Unlike those of the first section, its shape lines have no DHZ.J call.
            if (!System.Linq.Enumerable.Any<PatternData.Shape.ISingleShape>(A.UOX.J(shapeSize), x => { Key16 o1 = A.KJHH.J(x); return o1.Key == A.CUJ.J(446712); }))
            {
                PatternData.Shape.ISingleShape newSingleShape1 = A.TGE.J(shapeData, shapeSize);
                IShapeElement element3 = A.VGE.J(newSingleShape1);
                A.JWE.J(newSingleShape1, A.CUJ.J(173208), A.CUJ.J(173212));
                A.JGE.J(newSingleShape1, (ShapeInputType)A.CUJ.J(173216));
                // RGE.J takes 74527, the FFE.J argument of the second grading-point group. The
                // NTZ.J arguments below are that group's names 143651, 143588, 143744 and 143597.
                A.RGE.J(newSingleShape1, A.MXI.J(A.HUJ.J(74527)));
                IShapeElement element4 = A.AZZ.J(newSingleShape1);
                A.QJZ.J(element4, (ShapeMirrorType)A.CUJ.J(173220));
                A.BNZ.J(element4, new Key16((ushort)A.CUJ.J(173224)));
                A.BNZ.J(element4, new Key16((ushort)A.CUJ.J(173228)));
                A.BNZ.J(element4, new Key16((ushort)A.CUJ.J(173232)));
                A.BNZ.J(element4, new Key16((ushort)A.CUJ.J(173236)));
                ITableRefShapeLine tableShapeLine2 = A.IPE.J(newSingleShape1);
                tableItemShapeLine2 = A.ONZ.J(tableShapeLine2);
                A.RNZ.J(tableItemShapeLine2, (ShapeCurveType)A.CUJ.J(173240));
                A.RHZ.J(tableItemShapeLine2, A.CUJ.J(173244));
                A.YHZ.J(tableItemShapeLine2, A.CUJ.J(173248));
                A.WHZ.J(tableItemShapeLine2, A.CUJ.J(173252));
                A.OWZ.J(tableItemShapeLine2, A.CUJ.J(173256));
                A.GWZ.J(tableItemShapeLine2, A.CUJ.acqt(173260));
                A.MWZ.J(tableItemShapeLine2, A.CUJ.acqt(173268));
                A.EWZ.J(tableItemShapeLine2, (ushort)A.CUJ.J(173276));
                A.RYZ.J(tableItemShapeLine2, (ShapeMainLineType)A.CUJ.J(173280));
                A.NTZ.J(tableItemShapeLine2, A.MXI.J(A.HUJ.J(143651)));
                A.YNI.J(A.QVZ.J(tableItemShapeLine2), A.CUJ.J(173284));
                A.VBF.J(A.QVZ.J(tableItemShapeLine2), A.CUJ.J(173288));
                A.CBF.J(A.QVZ.J(tableItemShapeLine2), A.CUJ.J(173292));
                A.NWN.J(tableItemShapeLine2, A.MXI.J(A.HUJ.J(144088)));
                A.QXI.J(tableItemShapeLine2, A.PCI.J(A.HUJ.J(136345)));
                A.AUV.J(tableShapeLine2, tableItemShapeLine2);
                tableItemShapeLine2 = A.ONZ.J(tableShapeLine2);
                A.RNZ.J(tableItemShapeLine2, (ShapeCurveType)A.CUJ.J(173296));
                A.GYZ.J(tableItemShapeLine2, (LineLocation)A.CUJ.J(173300));
                A.RHZ.J(tableItemShapeLine2, A.CUJ.J(173304));
                A.YHZ.J(tableItemShapeLine2, A.CUJ.J(173308));
                A.WHZ.J(tableItemShapeLine2, A.CUJ.J(173312));
                A.OWZ.J(tableItemShapeLine2, A.CUJ.J(173316));
                A.GWZ.J(tableItemShapeLine2, A.CUJ.acqt(173320));
                A.MWZ.J(tableItemShapeLine2, A.CUJ.acqt(173328));
                A.EWZ.J(tableItemShapeLine2, (ushort)A.CUJ.J(173336));
                A.RYZ.J(tableItemShapeLine2, (ShapeMainLineType)A.CUJ.J(173340));
                A.NTZ.J(tableItemShapeLine2, A.MXI.J(A.HUJ.J(143588)));
                A.YNI.J(A.QVZ.J(tableItemShapeLine2), A.CUJ.J(173344));
                A.VBF.J(A.QVZ.J(tableItemShapeLine2), A.CUJ.J(173348));
                A.CBF.J(A.QVZ.J(tableItemShapeLine2), A.CUJ.J(173352));
                A.NWN.J(tableItemShapeLine2, A.MXI.J(A.HUJ.J(144099)));
                A.QXI.J(tableItemShapeLine2, A.PCI.J(A.HUJ.J(136375)));
                A.AUV.J(tableShapeLine2, tableItemShapeLine2);
                // The third and fourth shape lines of this section skip RYZ.J and carry neither
                // the QVZ.J trio nor BBX.J; they end with NTZ.J, NWN.J and QXI.J.
                tableItemShapeLine2 = A.ONZ.J(tableShapeLine2);
                A.RNZ.J(tableItemShapeLine2, (ShapeCurveType)A.CUJ.J(173356));
                A.RHZ.J(tableItemShapeLine2, A.CUJ.J(173360));
                A.YHZ.J(tableItemShapeLine2, A.CUJ.J(173364));
                A.WHZ.J(tableItemShapeLine2, A.CUJ.J(173368));
                A.OWZ.J(tableItemShapeLine2, A.CUJ.J(173372));
                A.GWZ.J(tableItemShapeLine2, A.CUJ.acqt(173376));
                A.MWZ.J(tableItemShapeLine2, A.CUJ.acqt(173384));
                A.EWZ.J(tableItemShapeLine2, (ushort)A.CUJ.J(173392));
                A.NTZ.J(tableItemShapeLine2, A.MXI.J(A.HUJ.J(143744)));
                A.NWN.J(tableItemShapeLine2, A.MXI.J(A.HUJ.J(144132)));
                A.QXI.J(tableItemShapeLine2, A.PCI.J(A.HUJ.J(136345)));
                A.AUV.J(tableShapeLine2, tableItemShapeLine2);
                tableItemShapeLine2 = A.ONZ.J(tableShapeLine2);
                A.RNZ.J(tableItemShapeLine2, (ShapeCurveType)A.CUJ.J(173396));
                A.GYZ.J(tableItemShapeLine2, (LineLocation)A.CUJ.J(173400));
                A.RHZ.J(tableItemShapeLine2, A.CUJ.J(173404));
                A.YHZ.J(tableItemShapeLine2, A.CUJ.J(173408));
                A.WHZ.J(tableItemShapeLine2, A.CUJ.J(173412));
                A.OWZ.J(tableItemShapeLine2, A.CUJ.J(173416));
                A.GWZ.J(tableItemShapeLine2, A.CUJ.acqt(173420));
                A.MWZ.J(tableItemShapeLine2, A.CUJ.acqt(173428));
                A.EWZ.J(tableItemShapeLine2, (ushort)A.CUJ.J(173436));
                A.NTZ.J(tableItemShapeLine2, A.MXI.J(A.HUJ.J(143597)));
                A.NWN.J(tableItemShapeLine2, A.MXI.J(A.HUJ.J(144143)));
                A.QXI.J(tableItemShapeLine2, A.PCI.J(A.HUJ.J(136375)));
                A.AUV.J(tableShapeLine2, tableItemShapeLine2);
            }
            else
            {
                // As in the first section, the lookup key CUJ.J(446716) differs from the test's
                // CUJ.J(446712), and a null result would reach AZZ.J.
                PatternData.Shape.ISingleShape singleShape1 = System.Linq.Enumerable.FirstOrDefault<PatternData.Shape.ISingleShape>(A.UOX.J(shapeSize), x => { Key16 o1 = A.KJHH.J(x); return o1.Key == A.CUJ.J(446716); });
                IShapeElement element5 = A.AZZ.J(singleShape1);
                // The same remainder rule applies as in the first extension branch, with its own
                // divisor and remainder from A.CUJ.J. No match leaves key1 at default(Key16),
                // which both ZTZ.J calls then receive.
                key1 = System.Linq.Enumerable.FirstOrDefault<Key16>(A.GJZ.J(element5), x => x.Key % A.CUJ.J(446720) == A.CUJ.J(446724));
                A.ZTZ.J(element5, new Key16((ushort)A.CUJ.J(173440)), key1, A.CUJ.J(173444) != 0);
                A.ZTZ.J(element5, new Key16((ushort)A.CUJ.J(173448)), key1, A.CUJ.J(173452) != 0);
                A.BNZ.J(element5, new Key16((ushort)A.CUJ.J(173456)));
                A.BNZ.J(element5, new Key16((ushort)A.CUJ.J(173460)));
                // The four shape lines mirror the creation branch of this section, including the
                // absence of RYZ.J on the last two.
                ITableRefShapeLine tableShapeLine3 = A.IPE.J(singleShape1);
                tableItemShapeLine3 = A.ONZ.J(tableShapeLine3);
                A.RNZ.J(tableItemShapeLine3, (ShapeCurveType)A.CUJ.J(173464));
                A.RHZ.J(tableItemShapeLine3, A.CUJ.J(173468));
                A.YHZ.J(tableItemShapeLine3, A.CUJ.J(173472));
                A.WHZ.J(tableItemShapeLine3, A.CUJ.J(173476));
                A.OWZ.J(tableItemShapeLine3, A.CUJ.J(173480));
                A.GWZ.J(tableItemShapeLine3, A.CUJ.acqt(173484));
                A.MWZ.J(tableItemShapeLine3, A.CUJ.acqt(173492));
                A.EWZ.J(tableItemShapeLine3, (ushort)A.CUJ.J(173500));
                A.RYZ.J(tableItemShapeLine3, (ShapeMainLineType)A.CUJ.J(173504));
                A.NTZ.J(tableItemShapeLine3, A.MXI.J(A.HUJ.J(143651)));
                A.YNI.J(A.QVZ.J(tableItemShapeLine3), A.CUJ.J(173508));
                A.VBF.J(A.QVZ.J(tableItemShapeLine3), A.CUJ.J(173512));
                A.CBF.J(A.QVZ.J(tableItemShapeLine3), A.CUJ.J(173516));
                A.NWN.J(tableItemShapeLine3, A.MXI.J(A.HUJ.J(144088)));
                A.QXI.J(tableItemShapeLine3, A.PCI.J(A.HUJ.J(136345)));
                A.AUV.J(tableShapeLine3, tableItemShapeLine3);
                tableItemShapeLine3 = A.ONZ.J(tableShapeLine3);
                A.RNZ.J(tableItemShapeLine3, (ShapeCurveType)A.CUJ.J(173520));
                A.GYZ.J(tableItemShapeLine3, (LineLocation)A.CUJ.J(173524));
                A.RHZ.J(tableItemShapeLine3, A.CUJ.J(173528));
                A.YHZ.J(tableItemShapeLine3, A.CUJ.J(173532));
                A.WHZ.J(tableItemShapeLine3, A.CUJ.J(173536));
                A.OWZ.J(tableItemShapeLine3, A.CUJ.J(173540));
                A.GWZ.J(tableItemShapeLine3, A.CUJ.acqt(173544));
                A.MWZ.J(tableItemShapeLine3, A.CUJ.acqt(173552));
                A.EWZ.J(tableItemShapeLine3, (ushort)A.CUJ.J(173560));
                A.RYZ.J(tableItemShapeLine3, (ShapeMainLineType)A.CUJ.J(173564));
                A.NTZ.J(tableItemShapeLine3, A.MXI.J(A.HUJ.J(143588)));
                A.YNI.J(A.QVZ.J(tableItemShapeLine3), A.CUJ.J(173568));
                A.VBF.J(A.QVZ.J(tableItemShapeLine3), A.CUJ.J(173572));
                A.CBF.J(A.QVZ.J(tableItemShapeLine3), A.CUJ.J(173576));
                A.NWN.J(tableItemShapeLine3, A.MXI.J(A.HUJ.J(144099)));
                A.QXI.J(tableItemShapeLine3, A.PCI.J(A.HUJ.J(136375)));
                A.AUV.J(tableShapeLine3, tableItemShapeLine3);
                tableItemShapeLine3 = A.ONZ.J(tableShapeLine3);
                A.RNZ.J(tableItemShapeLine3, (ShapeCurveType)A.CUJ.J(173580));
                A.RHZ.J(tableItemShapeLine3, A.CUJ.J(173584));
                A.YHZ.J(tableItemShapeLine3, A.CUJ.J(173588));
                A.WHZ.J(tableItemShapeLine3, A.CUJ.J(173592));
                A.OWZ.J(tableItemShapeLine3, A.CUJ.J(173596));
                A.GWZ.J(tableItemShapeLine3, A.CUJ.acqt(173600));
                A.MWZ.J(tableItemShapeLine3, A.CUJ.acqt(173608));
                A.EWZ.J(tableItemShapeLine3, (ushort)A.CUJ.J(173616));
                A.NTZ.J(tableItemShapeLine3, A.MXI.J(A.HUJ.J(143744)));
                A.NWN.J(tableItemShapeLine3, A.MXI.J(A.HUJ.J(144132)));
                A.QXI.J(tableItemShapeLine3, A.PCI.J(A.HUJ.J(136345)));
                A.AUV.J(tableShapeLine3, tableItemShapeLine3);
                tableItemShapeLine3 = A.ONZ.J(tableShapeLine3);
                A.RNZ.J(tableItemShapeLine3, (ShapeCurveType)A.CUJ.J(173620));
                A.GYZ.J(tableItemShapeLine3, (LineLocation)A.CUJ.J(173624));
                A.RHZ.J(tableItemShapeLine3, A.CUJ.J(173628));
                A.YHZ.J(tableItemShapeLine3, A.CUJ.J(173632));
                A.WHZ.J(tableItemShapeLine3, A.CUJ.J(173636));
                A.OWZ.J(tableItemShapeLine3, A.CUJ.J(173640));
                A.GWZ.J(tableItemShapeLine3, A.CUJ.acqt(173644));
                A.MWZ.J(tableItemShapeLine3, A.CUJ.acqt(173652));
                A.EWZ.J(tableItemShapeLine3, (ushort)A.CUJ.J(173660));
                A.NTZ.J(tableItemShapeLine3, A.MXI.J(A.HUJ.J(143597)));
                A.NWN.J(tableItemShapeLine3, A.MXI.J(A.HUJ.J(144143)));
                A.QXI.J(tableItemShapeLine3, A.PCI.J(A.HUJ.J(136375)));
                A.AUV.J(tableShapeLine3, tableItemShapeLine3);
            }

            ITableItemRefShapeLine tableItemShapeLine4;
            Key16 key2;
            ITableItemRefShapeLine tableItemShapeLine5;
            ITableItemRefShapeMark tableItemShapeMark;
            Key16 key3;
            ITableItemRefShapeLine tableItemShapeLine6;
            ITableItemRefShapeMark tableItemShapeMark1;
            // The third section, tested with CUJ.J(446728), is tied to the 143017 group. Its new
            // shape gets eight element keys, eight shape lines and two marks. Its extension branch
            // adds four ZTZ.J keys, four BNZ.J keys and the same shape lines and marks.
            if (!System.Linq.Enumerable.Any<PatternData.Shape.ISingleShape>(A.UOX.J(shapeSize), x => { Key16 o1 = A.KJHH.J(x); return o1.Key == A.CUJ.J(446728); }))
            {
                PatternData.Shape.ISingleShape newSingleShape2 = A.TGE.J(shapeData, shapeSize);
                IShapeElement element6 = A.VGE.J(newSingleShape2);
                A.JWE.J(newSingleShape2, A.CUJ.J(173664), A.CUJ.J(173668));
                A.JGE.J(newSingleShape2, (ShapeInputType)A.CUJ.J(173672));
                // RGE.J takes 143017. The eight shape lines below name the group's points in the
                // order 143044, 143066, 143055, 143077, 143088, 143099, 143132 and 147419.
                A.RGE.J(newSingleShape2, A.MXI.J(A.HUJ.J(143017)));
                IShapeElement element7 = A.AZZ.J(newSingleShape2);
                A.QJZ.J(element7, (ShapeMirrorType)A.CUJ.J(173676));
                A.BNZ.J(element7, new Key16((ushort)A.CUJ.J(173680)));
                A.BNZ.J(element7, new Key16((ushort)A.CUJ.J(173684)));
                A.BNZ.J(element7, new Key16((ushort)A.CUJ.J(173688)));
                A.BNZ.J(element7, new Key16((ushort)A.CUJ.J(173692)));
                A.BNZ.J(element7, new Key16((ushort)A.CUJ.J(173696)));
                A.BNZ.J(element7, new Key16((ushort)A.CUJ.J(173700)));
                A.BNZ.J(element7, new Key16((ushort)A.CUJ.J(173704)));
                A.BNZ.J(element7, new Key16((ushort)A.CUJ.J(173708)));
                ITableRefShapeLine tableShapeLine4 = A.IPE.J(newSingleShape2);
                // The first two shape lines of this section get no QXI.J call, and the second also
                // receives an LOF.J flag.
                tableItemShapeLine4 = A.ONZ.J(tableShapeLine4);
                A.RNZ.J(tableItemShapeLine4, (ShapeCurveType)A.CUJ.J(173712));
                A.RHZ.J(tableItemShapeLine4, A.CUJ.J(173716));
                A.YHZ.J(tableItemShapeLine4, A.CUJ.J(173720));
                A.WHZ.J(tableItemShapeLine4, A.CUJ.J(173724));
                A.OWZ.J(tableItemShapeLine4, A.CUJ.J(173728));
                A.GWZ.J(tableItemShapeLine4, A.CUJ.acqt(173732));
                A.MWZ.J(tableItemShapeLine4, A.CUJ.acqt(173740));
                A.EWZ.J(tableItemShapeLine4, (ushort)A.CUJ.J(173748));
                A.NTZ.J(tableItemShapeLine4, A.MXI.J(A.HUJ.J(143044)));
                A.NWN.J(tableItemShapeLine4, A.MXI.J(A.HUJ.J(141905)));
                A.AUV.J(tableShapeLine4, tableItemShapeLine4);
                tableItemShapeLine4 = A.ONZ.J(tableShapeLine4);
                A.RNZ.J(tableItemShapeLine4, (ShapeCurveType)A.CUJ.J(173752));
                A.RHZ.J(tableItemShapeLine4, A.CUJ.J(173756));
                A.YHZ.J(tableItemShapeLine4, A.CUJ.J(173760));
                A.WHZ.J(tableItemShapeLine4, A.CUJ.J(173764));
                A.OWZ.J(tableItemShapeLine4, A.CUJ.J(173768));
                A.GWZ.J(tableItemShapeLine4, A.CUJ.acqt(173772));
                A.MWZ.J(tableItemShapeLine4, A.CUJ.acqt(173780));
                A.EWZ.J(tableItemShapeLine4, (ushort)A.CUJ.J(173788));
                A.NTZ.J(tableItemShapeLine4, A.MXI.J(A.HUJ.J(143066)));
                // LOF.J receives a flag on the second and fourth shape lines only, in this section
                // and its counterparts.
                A.LOF.J(tableItemShapeLine4, A.CUJ.J(173792) != 0);
                A.NWN.J(tableItemShapeLine4, A.MXI.J(A.HUJ.J(141965)));
                A.AUV.J(tableShapeLine4, tableItemShapeLine4);
                tableItemShapeLine4 = A.ONZ.J(tableShapeLine4);
                A.RNZ.J(tableItemShapeLine4, (ShapeCurveType)A.CUJ.J(173796));
                A.GYZ.J(tableItemShapeLine4, (LineLocation)A.CUJ.J(173800));
                A.RHZ.J(tableItemShapeLine4, A.CUJ.J(173804));
                A.YHZ.J(tableItemShapeLine4, A.CUJ.J(173808));
                A.WHZ.J(tableItemShapeLine4, A.CUJ.J(173812));
                A.OWZ.J(tableItemShapeLine4, A.CUJ.J(173816));
                A.GWZ.J(tableItemShapeLine4, A.CUJ.acqt(173820));
                A.MWZ.J(tableItemShapeLine4, A.CUJ.acqt(173828));
                A.EWZ.J(tableItemShapeLine4, (ushort)A.CUJ.J(173836));
                A.NTZ.J(tableItemShapeLine4, A.MXI.J(A.HUJ.J(143055)));
                A.NWN.J(tableItemShapeLine4, A.MXI.J(A.HUJ.J(141935)));
                // The PCI.J values follow a fixed run across the shape lines: 141946 on the third
                // and fourth, 135659 on the fifth, 135719 on the sixth, 136345 on the seventh and
                // 136375 on the eighth.
                A.QXI.J(tableItemShapeLine4, A.PCI.J(A.HUJ.J(141946)));
                A.AUV.J(tableShapeLine4, tableItemShapeLine4);
                tableItemShapeLine4 = A.ONZ.J(tableShapeLine4);
                A.RNZ.J(tableItemShapeLine4, (ShapeCurveType)A.CUJ.J(173840));
                A.GYZ.J(tableItemShapeLine4, (LineLocation)A.CUJ.J(173844));
                A.RHZ.J(tableItemShapeLine4, A.CUJ.J(173848));
                A.YHZ.J(tableItemShapeLine4, A.CUJ.J(173852));
                A.WHZ.J(tableItemShapeLine4, A.CUJ.J(173856));
                A.OWZ.J(tableItemShapeLine4, A.CUJ.J(173860));
                A.GWZ.J(tableItemShapeLine4, A.CUJ.acqt(173864));
                A.MWZ.J(tableItemShapeLine4, A.CUJ.acqt(173872));
                A.EWZ.J(tableItemShapeLine4, (ushort)A.CUJ.J(173880));
                A.NTZ.J(tableItemShapeLine4, A.MXI.J(A.HUJ.J(143077)));
                A.LOF.J(tableItemShapeLine4, A.CUJ.J(173884) != 0);
                A.NWN.J(tableItemShapeLine4, A.MXI.J(A.HUJ.J(141976)));
                A.QXI.J(tableItemShapeLine4, A.PCI.J(A.HUJ.J(141946)));
                A.AUV.J(tableShapeLine4, tableItemShapeLine4);
                tableItemShapeLine4 = A.ONZ.J(tableShapeLine4);
                A.RNZ.J(tableItemShapeLine4, (ShapeCurveType)A.CUJ.J(173888));
                A.RHZ.J(tableItemShapeLine4, A.CUJ.J(173892));
                A.YHZ.J(tableItemShapeLine4, A.CUJ.J(173896));
                A.WHZ.J(tableItemShapeLine4, A.CUJ.J(173900));
                A.OWZ.J(tableItemShapeLine4, A.CUJ.J(173904));
                A.GWZ.J(tableItemShapeLine4, A.CUJ.acqt(173908));
                A.MWZ.J(tableItemShapeLine4, A.CUJ.acqt(173916));
                A.EWZ.J(tableItemShapeLine4, (ushort)A.CUJ.J(173924));
                A.NTZ.J(tableItemShapeLine4, A.MXI.J(A.HUJ.J(143088)));
                A.NWN.J(tableItemShapeLine4, A.MXI.J(A.HUJ.J(144173)));
                A.QXI.J(tableItemShapeLine4, A.PCI.J(A.HUJ.J(135659)));
                A.AUV.J(tableShapeLine4, tableItemShapeLine4);
                tableItemShapeLine4 = A.ONZ.J(tableShapeLine4);
                A.RNZ.J(tableItemShapeLine4, (ShapeCurveType)A.CUJ.J(173928));
                A.GYZ.J(tableItemShapeLine4, (LineLocation)A.CUJ.J(173932));
                A.RHZ.J(tableItemShapeLine4, A.CUJ.J(173936));
                A.YHZ.J(tableItemShapeLine4, A.CUJ.J(173940));
                A.WHZ.J(tableItemShapeLine4, A.CUJ.J(173944));
                A.OWZ.J(tableItemShapeLine4, A.CUJ.J(173948));
                A.GWZ.J(tableItemShapeLine4, A.CUJ.acqt(173952));
                A.MWZ.J(tableItemShapeLine4, A.CUJ.acqt(173960));
                A.EWZ.J(tableItemShapeLine4, (ushort)A.CUJ.J(173968));
                A.NTZ.J(tableItemShapeLine4, A.MXI.J(A.HUJ.J(143099)));
                A.NWN.J(tableItemShapeLine4, A.MXI.J(A.HUJ.J(144203)));
                A.QXI.J(tableItemShapeLine4, A.PCI.J(A.HUJ.J(135719)));
                A.AUV.J(tableShapeLine4, tableItemShapeLine4);
                tableItemShapeLine4 = A.ONZ.J(tableShapeLine4);
                A.RNZ.J(tableItemShapeLine4, (ShapeCurveType)A.CUJ.J(173972));
                A.RHZ.J(tableItemShapeLine4, A.CUJ.J(173976));
                A.YHZ.J(tableItemShapeLine4, A.CUJ.J(173980));
                A.WHZ.J(tableItemShapeLine4, A.CUJ.J(173984));
                A.OWZ.J(tableItemShapeLine4, A.CUJ.J(173988));
                A.GWZ.J(tableItemShapeLine4, A.CUJ.acqt(173992));
                A.MWZ.J(tableItemShapeLine4, A.CUJ.acqt(174000));
                A.EWZ.J(tableItemShapeLine4, (ushort)A.CUJ.J(174008));
                A.RYZ.J(tableItemShapeLine4, (ShapeMainLineType)A.CUJ.J(174012));
                A.NTZ.J(tableItemShapeLine4, A.MXI.J(A.HUJ.J(143132)));
                // The seventh shape line is the only one given a Key16 through EUE.J. Its ushort
                // cast keeps the low 16 bits when unchecked.
                A.EUE.J(tableItemShapeLine4, new Key16((ushort)A.CUJ.J(174016)));
                A.NWN.J(tableItemShapeLine4, A.MXI.J(A.HUJ.J(145653)));
                A.QXI.J(tableItemShapeLine4, A.PCI.J(A.HUJ.J(136345)));
                A.AUV.J(tableShapeLine4, tableItemShapeLine4);
                tableItemShapeLine4 = A.ONZ.J(tableShapeLine4);
                A.RNZ.J(tableItemShapeLine4, (ShapeCurveType)A.CUJ.J(174020));
                A.GYZ.J(tableItemShapeLine4, (LineLocation)A.CUJ.J(174024));
                A.RHZ.J(tableItemShapeLine4, A.CUJ.J(174028));
                A.YHZ.J(tableItemShapeLine4, A.CUJ.J(174032));
                A.WHZ.J(tableItemShapeLine4, A.CUJ.J(174036));
                A.OWZ.J(tableItemShapeLine4, A.CUJ.J(174040));
                A.GWZ.J(tableItemShapeLine4, A.CUJ.acqt(174044));
                A.MWZ.J(tableItemShapeLine4, A.CUJ.acqt(174052));
                A.EWZ.J(tableItemShapeLine4, (ushort)A.CUJ.J(174060));
                A.RYZ.J(tableItemShapeLine4, (ShapeMainLineType)A.CUJ.J(174064));
                A.NTZ.J(tableItemShapeLine4, A.MXI.J(A.HUJ.J(147419)));
                A.NWN.J(tableItemShapeLine4, A.MXI.J(A.HUJ.J(145664)));
                A.QXI.J(tableItemShapeLine4, A.PCI.J(A.HUJ.J(136375)));
                A.AUV.J(tableShapeLine4, tableItemShapeLine4);
                // Marks come from the table that GGE.J returns for the shape and use the same
                // cycle ending in A.AUV.J. The first mark gets a ShapeSide, an int, the name
                // 147408 of the EFE.J point of the 143017 group, a MarkContentKind and an SXR.J
                // value.
                ITableRefShapeMark tableShapeMark = A.GGE.J(newSingleShape2);
                tableItemShapeMark = A.AUE.J(tableShapeMark);
                A.LTZ.J(tableItemShapeMark, (ShapeSide)A.CUJ.J(174068));
                A.MOF.J(tableItemShapeMark, A.CUJ.J(174072));
                A.NTZ.J(tableItemShapeMark, A.MXI.J(A.HUJ.J(147408)));
                A.KOF.J(tableItemShapeMark, (MarkContentKind)A.CUJ.J(174076));
                A.YQF.J(tableItemShapeMark, A.SXR.J(A.HUJ.J(141987)));
                A.NWN.J(tableItemShapeMark, A.MXI.J(A.HUJ.J(66254)));
                A.AUV.J(tableShapeMark, tableItemShapeMark);
                tableItemShapeMark = A.AUE.J(tableShapeMark);
                // The second mark has no ShapeSide. It gets a ShapeMarkKind, a ShapeMarkLinePos,
                // an RNI.J value, an int, a Position<double> from two acqt values and a
                // Position<int> from two CUJ.J ints, and it names 62417 through NTZ.J.
                A.WUE.J(tableItemShapeMark, (ShapeMarkKind)A.CUJ.J(174080));
                A.QOF.J(tableItemShapeMark, (ShapeMarkLinePos)A.CUJ.J(174084));
                A.QBX.J(tableItemShapeMark, A.RNI.J(A.HUJ.J(145686)));
                A.MOF.J(tableItemShapeMark, A.CUJ.J(174088));
                A.GTZ.J(tableItemShapeMark, new Position<double>(A.CUJ.acqt(174092), A.CUJ.acqt(174100)));
                A.NTZ.J(tableItemShapeMark, A.MXI.J(A.HUJ.J(62417)));
                A.MTZ.J(tableItemShapeMark, new Position<int>(A.CUJ.J(174108), A.CUJ.J(174112)));
                A.NWN.J(tableItemShapeMark, A.MXI.J(A.HUJ.J(142479)));
                A.AUV.J(tableShapeMark, tableItemShapeMark);
            }
            else
            {
                // The lookup uses CUJ.J(446732) and the test used CUJ.J(446728). Both must select
                // the same shape, since a null here reaches AZZ.J.
                PatternData.Shape.ISingleShape singleShape2 = System.Linq.Enumerable.FirstOrDefault<PatternData.Shape.ISingleShape>(A.UOX.J(shapeSize), x => { Key16 o1 = A.KJHH.J(x); return o1.Key == A.CUJ.J(446732); });
                IShapeElement element8 = A.AZZ.J(singleShape2);
                // The same remainder rule applies, with divisor and remainder from A.CUJ.J. key2
                // then serves as the shared partner key for all four ZTZ.J calls.
                key2 = System.Linq.Enumerable.FirstOrDefault<Key16>(A.GJZ.J(element8), x => x.Key % A.CUJ.J(446736) == A.CUJ.J(446740));
                A.ZTZ.J(element8, new Key16((ushort)A.CUJ.J(174116)), key2, A.CUJ.J(174120) != 0);
                A.ZTZ.J(element8, new Key16((ushort)A.CUJ.J(174124)), key2, A.CUJ.J(174128) != 0);
                A.ZTZ.J(element8, new Key16((ushort)A.CUJ.J(174132)), key2, A.CUJ.J(174136) != 0);
                A.ZTZ.J(element8, new Key16((ushort)A.CUJ.J(174140)), key2, A.CUJ.J(174144) != 0);
                // Four BNZ.J keys follow the four ZTZ.J keys, eight in all, matching the eight
                // keys that the creation branch adds.
                A.BNZ.J(element8, new Key16((ushort)A.CUJ.J(174148)));
                A.BNZ.J(element8, new Key16((ushort)A.CUJ.J(174152)));
                A.BNZ.J(element8, new Key16((ushort)A.CUJ.J(174156)));
                A.BNZ.J(element8, new Key16((ushort)A.CUJ.J(174160)));
                // The eight shape lines and two marks repeat the creation branch's arguments apart
                // from CUJ.J and acqt values, but they go into the tables of the existing shape.
                ITableRefShapeLine tableShapeLine5 = A.IPE.J(singleShape2);
                tableItemShapeLine5 = A.ONZ.J(tableShapeLine5);
                A.RNZ.J(tableItemShapeLine5, (ShapeCurveType)A.CUJ.J(174164));
                A.RHZ.J(tableItemShapeLine5, A.CUJ.J(174168));
                A.YHZ.J(tableItemShapeLine5, A.CUJ.J(174172));
                A.WHZ.J(tableItemShapeLine5, A.CUJ.J(174176));
                A.OWZ.J(tableItemShapeLine5, A.CUJ.J(174180));
                A.GWZ.J(tableItemShapeLine5, A.CUJ.acqt(174184));
                A.MWZ.J(tableItemShapeLine5, A.CUJ.acqt(174192));
                A.EWZ.J(tableItemShapeLine5, (ushort)A.CUJ.J(174200));
                A.NTZ.J(tableItemShapeLine5, A.MXI.J(A.HUJ.J(143044)));
                A.NWN.J(tableItemShapeLine5, A.MXI.J(A.HUJ.J(141905)));
                A.AUV.J(tableShapeLine5, tableItemShapeLine5);
                tableItemShapeLine5 = A.ONZ.J(tableShapeLine5);
                A.RNZ.J(tableItemShapeLine5, (ShapeCurveType)A.CUJ.J(174204));
                A.RHZ.J(tableItemShapeLine5, A.CUJ.J(174208));
                A.YHZ.J(tableItemShapeLine5, A.CUJ.J(174212));
                A.WHZ.J(tableItemShapeLine5, A.CUJ.J(174216));
                A.OWZ.J(tableItemShapeLine5, A.CUJ.J(174220));
                A.GWZ.J(tableItemShapeLine5, A.CUJ.acqt(174224));
                A.MWZ.J(tableItemShapeLine5, A.CUJ.acqt(174232));
                A.EWZ.J(tableItemShapeLine5, (ushort)A.CUJ.J(174240));
                A.NTZ.J(tableItemShapeLine5, A.MXI.J(A.HUJ.J(143066)));
                // As in the creation branch, only the second and fourth shape lines receive an
                // LOF.J flag.
                A.LOF.J(tableItemShapeLine5, A.CUJ.J(174244) != 0);
                A.NWN.J(tableItemShapeLine5, A.MXI.J(A.HUJ.J(141965)));
                A.AUV.J(tableShapeLine5, tableItemShapeLine5);
                tableItemShapeLine5 = A.ONZ.J(tableShapeLine5);
                A.RNZ.J(tableItemShapeLine5, (ShapeCurveType)A.CUJ.J(174248));
                A.GYZ.J(tableItemShapeLine5, (LineLocation)A.CUJ.J(174252));
                A.RHZ.J(tableItemShapeLine5, A.CUJ.J(174256));
                A.YHZ.J(tableItemShapeLine5, A.CUJ.J(174260));
                A.WHZ.J(tableItemShapeLine5, A.CUJ.J(174264));
                A.OWZ.J(tableItemShapeLine5, A.CUJ.J(174268));
                A.GWZ.J(tableItemShapeLine5, A.CUJ.acqt(174272));
                A.MWZ.J(tableItemShapeLine5, A.CUJ.acqt(174280));
                A.EWZ.J(tableItemShapeLine5, (ushort)A.CUJ.J(174288));
                A.NTZ.J(tableItemShapeLine5, A.MXI.J(A.HUJ.J(143055)));
                A.NWN.J(tableItemShapeLine5, A.MXI.J(A.HUJ.J(141935)));
                A.QXI.J(tableItemShapeLine5, A.PCI.J(A.HUJ.J(141946)));
                A.AUV.J(tableShapeLine5, tableItemShapeLine5);
                tableItemShapeLine5 = A.ONZ.J(tableShapeLine5);
                A.RNZ.J(tableItemShapeLine5, (ShapeCurveType)A.CUJ.J(174292));
                A.GYZ.J(tableItemShapeLine5, (LineLocation)A.CUJ.J(174296));
                A.RHZ.J(tableItemShapeLine5, A.CUJ.J(174300));
                A.YHZ.J(tableItemShapeLine5, A.CUJ.J(174304));
                A.WHZ.J(tableItemShapeLine5, A.CUJ.J(174308));
                A.OWZ.J(tableItemShapeLine5, A.CUJ.J(174312));
                A.GWZ.J(tableItemShapeLine5, A.CUJ.acqt(174316));
                A.MWZ.J(tableItemShapeLine5, A.CUJ.acqt(174324));
                A.EWZ.J(tableItemShapeLine5, (ushort)A.CUJ.J(174332));
                A.NTZ.J(tableItemShapeLine5, A.MXI.J(A.HUJ.J(143077)));
                A.LOF.J(tableItemShapeLine5, A.CUJ.J(174336) != 0);
                A.NWN.J(tableItemShapeLine5, A.MXI.J(A.HUJ.J(141976)));
                A.QXI.J(tableItemShapeLine5, A.PCI.J(A.HUJ.J(141946)));
                A.AUV.J(tableShapeLine5, tableItemShapeLine5);
                tableItemShapeLine5 = A.ONZ.J(tableShapeLine5);
                A.RNZ.J(tableItemShapeLine5, (ShapeCurveType)A.CUJ.J(174340));
                A.RHZ.J(tableItemShapeLine5, A.CUJ.J(174344));
                A.YHZ.J(tableItemShapeLine5, A.CUJ.J(174348));
                A.WHZ.J(tableItemShapeLine5, A.CUJ.J(174352));
                A.OWZ.J(tableItemShapeLine5, A.CUJ.J(174356));
                A.GWZ.J(tableItemShapeLine5, A.CUJ.acqt(174360));
                A.MWZ.J(tableItemShapeLine5, A.CUJ.acqt(174368));
                A.EWZ.J(tableItemShapeLine5, (ushort)A.CUJ.J(174376));
                A.NTZ.J(tableItemShapeLine5, A.MXI.J(A.HUJ.J(143088)));
                A.NWN.J(tableItemShapeLine5, A.MXI.J(A.HUJ.J(144173)));
                A.QXI.J(tableItemShapeLine5, A.PCI.J(A.HUJ.J(135659)));
                A.AUV.J(tableShapeLine5, tableItemShapeLine5);
                tableItemShapeLine5 = A.ONZ.J(tableShapeLine5);
                A.RNZ.J(tableItemShapeLine5, (ShapeCurveType)A.CUJ.J(174380));
                A.GYZ.J(tableItemShapeLine5, (LineLocation)A.CUJ.J(174384));
                A.RHZ.J(tableItemShapeLine5, A.CUJ.J(174388));
                A.YHZ.J(tableItemShapeLine5, A.CUJ.J(174392));
                A.WHZ.J(tableItemShapeLine5, A.CUJ.J(174396));
                A.OWZ.J(tableItemShapeLine5, A.CUJ.J(174400));
                A.GWZ.J(tableItemShapeLine5, A.CUJ.acqt(174404));
                A.MWZ.J(tableItemShapeLine5, A.CUJ.acqt(174412));
                A.EWZ.J(tableItemShapeLine5, (ushort)A.CUJ.J(174420));
                A.NTZ.J(tableItemShapeLine5, A.MXI.J(A.HUJ.J(143099)));
                A.NWN.J(tableItemShapeLine5, A.MXI.J(A.HUJ.J(144203)));
                A.QXI.J(tableItemShapeLine5, A.PCI.J(A.HUJ.J(135719)));
                A.AUV.J(tableShapeLine5, tableItemShapeLine5);
                tableItemShapeLine5 = A.ONZ.J(tableShapeLine5);
                A.RNZ.J(tableItemShapeLine5, (ShapeCurveType)A.CUJ.J(174424));
                A.RHZ.J(tableItemShapeLine5, A.CUJ.J(174428));
                A.YHZ.J(tableItemShapeLine5, A.CUJ.J(174432));
                A.WHZ.J(tableItemShapeLine5, A.CUJ.J(174436));
                A.OWZ.J(tableItemShapeLine5, A.CUJ.J(174440));
                A.GWZ.J(tableItemShapeLine5, A.CUJ.acqt(174444));
                A.MWZ.J(tableItemShapeLine5, A.CUJ.acqt(174452));
                A.EWZ.J(tableItemShapeLine5, (ushort)A.CUJ.J(174460));
                A.RYZ.J(tableItemShapeLine5, (ShapeMainLineType)A.CUJ.J(174464));
                A.NTZ.J(tableItemShapeLine5, A.MXI.J(A.HUJ.J(143132)));
                // The seventh shape line receives its EUE.J key here too, so the extension path
                // keeps the same single keyed shape line as the creation path.
                A.EUE.J(tableItemShapeLine5, new Key16((ushort)A.CUJ.J(174468)));
                A.NWN.J(tableItemShapeLine5, A.MXI.J(A.HUJ.J(145653)));
                A.QXI.J(tableItemShapeLine5, A.PCI.J(A.HUJ.J(136345)));
                A.AUV.J(tableShapeLine5, tableItemShapeLine5);
                tableItemShapeLine5 = A.ONZ.J(tableShapeLine5);
                A.RNZ.J(tableItemShapeLine5, (ShapeCurveType)A.CUJ.J(174472));
                A.GYZ.J(tableItemShapeLine5, (LineLocation)A.CUJ.J(174476));
                A.RHZ.J(tableItemShapeLine5, A.CUJ.J(174480));
                A.YHZ.J(tableItemShapeLine5, A.CUJ.J(174484));
                A.WHZ.J(tableItemShapeLine5, A.CUJ.J(174488));
                A.OWZ.J(tableItemShapeLine5, A.CUJ.J(174492));
                A.GWZ.J(tableItemShapeLine5, A.CUJ.acqt(174496));
                A.MWZ.J(tableItemShapeLine5, A.CUJ.acqt(174504));
                A.EWZ.J(tableItemShapeLine5, (ushort)A.CUJ.J(174512));
                A.RYZ.J(tableItemShapeLine5, (ShapeMainLineType)A.CUJ.J(174516));
                A.NTZ.J(tableItemShapeLine5, A.MXI.J(A.HUJ.J(147419)));
                A.NWN.J(tableItemShapeLine5, A.MXI.J(A.HUJ.J(145664)));
                A.QXI.J(tableItemShapeLine5, A.PCI.J(A.HUJ.J(136375)));
                A.AUV.J(tableShapeLine5, tableItemShapeLine5);
                // GGE.J is called on the existing shape, so these marks go into that shape's own
                // mark table rather than a new one.
                ITableRefShapeMark tableShapeMark1 = A.GGE.J(singleShape2);
                tableItemShapeMark1 = A.AUE.J(tableShapeMark1);
                A.LTZ.J(tableItemShapeMark1, (ShapeSide)A.CUJ.J(174520));
                A.MOF.J(tableItemShapeMark1, A.CUJ.J(174524));
                A.NTZ.J(tableItemShapeMark1, A.MXI.J(A.HUJ.J(147408)));
                A.KOF.J(tableItemShapeMark1, (MarkContentKind)A.CUJ.J(174528));
                A.YQF.J(tableItemShapeMark1, A.SXR.J(A.HUJ.J(141987)));
                A.NWN.J(tableItemShapeMark1, A.MXI.J(A.HUJ.J(66254)));
                A.AUV.J(tableShapeMark1, tableItemShapeMark1);
                tableItemShapeMark1 = A.AUE.J(tableShapeMark1);
                A.WUE.J(tableItemShapeMark1, (ShapeMarkKind)A.CUJ.J(174532));
                A.QOF.J(tableItemShapeMark1, (ShapeMarkLinePos)A.CUJ.J(174536));
                A.QBX.J(tableItemShapeMark1, A.RNI.J(A.HUJ.J(145686)));
                A.MOF.J(tableItemShapeMark1, A.CUJ.J(174540));
                A.GTZ.J(tableItemShapeMark1, new Position<double>(A.CUJ.acqt(174544), A.CUJ.acqt(174552)));
                A.NTZ.J(tableItemShapeMark1, A.MXI.J(A.HUJ.J(62417)));
                A.MTZ.J(tableItemShapeMark1, new Position<int>(A.CUJ.J(174560), A.CUJ.J(174564)));
                A.NWN.J(tableItemShapeMark1, A.MXI.J(A.HUJ.J(142479)));
                A.AUV.J(tableShapeMark1, tableItemShapeMark1);
            }
            
            ITableItemRefShapeMark tableItemShapeMark2;
            // The fourth section is tested with CUJ.J(446744) and tied to the 66262 group. Its
            // creation branch ends with a return, so it is the only section whose extension code
            // is not inside an else block.
            if (!System.Linq.Enumerable.Any<PatternData.Shape.ISingleShape>(A.UOX.J(shapeSize), x => { Key16 o1 = A.KJHH.J(x); return o1.Key == A.CUJ.J(446744); }))
            {
                PatternData.Shape.ISingleShape newSingleShape3 = A.TGE.J(shapeData, shapeSize);
                IShapeElement element9 = A.VGE.J(newSingleShape3);
                A.JWE.J(newSingleShape3, A.CUJ.J(174568), A.CUJ.J(174572));
                A.JGE.J(newSingleShape3, (ShapeInputType)A.CUJ.J(174576));
                // RGE.J takes 66262. The shape lines below name the group's points 143154, 143176,
                // 143165, 143187, 143198, 143209, 143220 and 143286, in that order.
                A.RGE.J(newSingleShape3, A.MXI.J(A.HUJ.J(66262)));
                IShapeElement element10 = A.AZZ.J(newSingleShape3);
                A.QJZ.J(element10, (ShapeMirrorType)A.CUJ.J(174580));
                A.BNZ.J(element10, new Key16((ushort)A.CUJ.J(174584)));
                A.BNZ.J(element10, new Key16((ushort)A.CUJ.J(174588)));
                A.BNZ.J(element10, new Key16((ushort)A.CUJ.J(174592)));
                A.BNZ.J(element10, new Key16((ushort)A.CUJ.J(174596)));
                A.BNZ.J(element10, new Key16((ushort)A.CUJ.J(174600)));
                A.BNZ.J(element10, new Key16((ushort)A.CUJ.J(174604)));
                A.BNZ.J(element10, new Key16((ushort)A.CUJ.J(174608)));
                A.BNZ.J(element10, new Key16((ushort)A.CUJ.J(174612)));
                ITableRefShapeLine tableShapeLine6 = A.IPE.J(newSingleShape3);
                tableItemShapeLine6 = A.ONZ.J(tableShapeLine6);
                A.RNZ.J(tableItemShapeLine6, (ShapeCurveType)A.CUJ.J(174616));
                A.RHZ.J(tableItemShapeLine6, A.CUJ.J(174620));
                A.YHZ.J(tableItemShapeLine6, A.CUJ.J(174624));
                A.WHZ.J(tableItemShapeLine6, A.CUJ.J(174628));
                A.OWZ.J(tableItemShapeLine6, A.CUJ.J(174632));
                A.GWZ.J(tableItemShapeLine6, A.CUJ.acqt(174636));
                A.MWZ.J(tableItemShapeLine6, A.CUJ.acqt(174644));
                A.EWZ.J(tableItemShapeLine6, (ushort)A.CUJ.J(174652));
                A.NTZ.J(tableItemShapeLine6, A.MXI.J(A.HUJ.J(143154)));
                A.NWN.J(tableItemShapeLine6, A.MXI.J(A.HUJ.J(141905)));
                A.AUV.J(tableShapeLine6, tableItemShapeLine6);
                tableItemShapeLine6 = A.ONZ.J(tableShapeLine6);
                A.RNZ.J(tableItemShapeLine6, (ShapeCurveType)A.CUJ.J(174656));
                A.RHZ.J(tableItemShapeLine6, A.CUJ.J(174660));
                A.YHZ.J(tableItemShapeLine6, A.CUJ.J(174664));
                A.WHZ.J(tableItemShapeLine6, A.CUJ.J(174668));
                A.OWZ.J(tableItemShapeLine6, A.CUJ.J(174672));
                A.GWZ.J(tableItemShapeLine6, A.CUJ.acqt(174676));
                A.MWZ.J(tableItemShapeLine6, A.CUJ.acqt(174684));
                A.EWZ.J(tableItemShapeLine6, (ushort)A.CUJ.J(174692));
                A.NTZ.J(tableItemShapeLine6, A.MXI.J(A.HUJ.J(143176)));
                // The LOF.J flags fall on the second and fourth shape lines, the same positions as
                // in the third section.
                A.LOF.J(tableItemShapeLine6, A.CUJ.J(174696) != 0);
                A.NWN.J(tableItemShapeLine6, A.MXI.J(A.HUJ.J(141965)));
                A.AUV.J(tableShapeLine6, tableItemShapeLine6);
                tableItemShapeLine6 = A.ONZ.J(tableShapeLine6);
                A.RNZ.J(tableItemShapeLine6, (ShapeCurveType)A.CUJ.J(174700));
                A.GYZ.J(tableItemShapeLine6, (LineLocation)A.CUJ.J(174704));
                A.RHZ.J(tableItemShapeLine6, A.CUJ.J(174708));
                A.YHZ.J(tableItemShapeLine6, A.CUJ.J(174712));
                A.WHZ.J(tableItemShapeLine6, A.CUJ.J(174716));
                A.OWZ.J(tableItemShapeLine6, A.CUJ.J(174720));
                A.GWZ.J(tableItemShapeLine6, A.CUJ.acqt(174724));
                A.MWZ.J(tableItemShapeLine6, A.CUJ.acqt(174732));
                A.EWZ.J(tableItemShapeLine6, (ushort)A.CUJ.J(174740));
                A.NTZ.J(tableItemShapeLine6, A.MXI.J(A.HUJ.J(143165)));
                A.NWN.J(tableItemShapeLine6, A.MXI.J(A.HUJ.J(141935)));
                A.QXI.J(tableItemShapeLine6, A.PCI.J(A.HUJ.J(141946)));
                A.AUV.J(tableShapeLine6, tableItemShapeLine6);
                tableItemShapeLine6 = A.ONZ.J(tableShapeLine6);
                A.RNZ.J(tableItemShapeLine6, (ShapeCurveType)A.CUJ.J(174744));
                A.GYZ.J(tableItemShapeLine6, (LineLocation)A.CUJ.J(174748));
                A.RHZ.J(tableItemShapeLine6, A.CUJ.J(174752));
                A.YHZ.J(tableItemShapeLine6, A.CUJ.J(174756));
                A.WHZ.J(tableItemShapeLine6, A.CUJ.J(174760));
                A.OWZ.J(tableItemShapeLine6, A.CUJ.J(174764));
                A.GWZ.J(tableItemShapeLine6, A.CUJ.acqt(174768));
                A.MWZ.J(tableItemShapeLine6, A.CUJ.acqt(174776));
                A.EWZ.J(tableItemShapeLine6, (ushort)A.CUJ.J(174784));
                A.NTZ.J(tableItemShapeLine6, A.MXI.J(A.HUJ.J(143187)));
                A.LOF.J(tableItemShapeLine6, A.CUJ.J(174788) != 0);
                A.NWN.J(tableItemShapeLine6, A.MXI.J(A.HUJ.J(141976)));
                A.QXI.J(tableItemShapeLine6, A.PCI.J(A.HUJ.J(141946)));
                A.AUV.J(tableShapeLine6, tableItemShapeLine6);
                tableItemShapeLine6 = A.ONZ.J(tableShapeLine6);
                A.RNZ.J(tableItemShapeLine6, (ShapeCurveType)A.CUJ.J(174792));
                A.RHZ.J(tableItemShapeLine6, A.CUJ.J(174796));
                A.YHZ.J(tableItemShapeLine6, A.CUJ.J(174800));
                A.WHZ.J(tableItemShapeLine6, A.CUJ.J(174804));
                A.OWZ.J(tableItemShapeLine6, A.CUJ.J(174808));
                A.GWZ.J(tableItemShapeLine6, A.CUJ.acqt(174812));
                A.MWZ.J(tableItemShapeLine6, A.CUJ.acqt(174820));
                A.EWZ.J(tableItemShapeLine6, (ushort)A.CUJ.J(174828));
                A.NTZ.J(tableItemShapeLine6, A.MXI.J(A.HUJ.J(143198)));
                A.NWN.J(tableItemShapeLine6, A.MXI.J(A.HUJ.J(144173)));
                A.QXI.J(tableItemShapeLine6, A.PCI.J(A.HUJ.J(135659)));
                A.AUV.J(tableShapeLine6, tableItemShapeLine6);
                tableItemShapeLine6 = A.ONZ.J(tableShapeLine6);
                A.RNZ.J(tableItemShapeLine6, (ShapeCurveType)A.CUJ.J(174832));
                A.GYZ.J(tableItemShapeLine6, (LineLocation)A.CUJ.J(174836));
                A.RHZ.J(tableItemShapeLine6, A.CUJ.J(174840));
                A.YHZ.J(tableItemShapeLine6, A.CUJ.J(174844));
                A.WHZ.J(tableItemShapeLine6, A.CUJ.J(174848));
                A.OWZ.J(tableItemShapeLine6, A.CUJ.J(174852));
                A.GWZ.J(tableItemShapeLine6, A.CUJ.acqt(174856));
                A.MWZ.J(tableItemShapeLine6, A.CUJ.acqt(174864));
                A.EWZ.J(tableItemShapeLine6, (ushort)A.CUJ.J(174872));
                A.NTZ.J(tableItemShapeLine6, A.MXI.J(A.HUJ.J(143209)));
                A.NWN.J(tableItemShapeLine6, A.MXI.J(A.HUJ.J(144203)));
                A.QXI.J(tableItemShapeLine6, A.PCI.J(A.HUJ.J(135719)));
                A.AUV.J(tableShapeLine6, tableItemShapeLine6);
                tableItemShapeLine6 = A.ONZ.J(tableShapeLine6);
                A.RNZ.J(tableItemShapeLine6, (ShapeCurveType)A.CUJ.J(174876));
                A.RHZ.J(tableItemShapeLine6, A.CUJ.J(174880));
                A.YHZ.J(tableItemShapeLine6, A.CUJ.J(174884));
                A.WHZ.J(tableItemShapeLine6, A.CUJ.J(174888));
                A.OWZ.J(tableItemShapeLine6, A.CUJ.J(174892));
                A.GWZ.J(tableItemShapeLine6, A.CUJ.acqt(174896));
                A.MWZ.J(tableItemShapeLine6, A.CUJ.acqt(174904));
                A.EWZ.J(tableItemShapeLine6, (ushort)A.CUJ.J(174912));
                A.RYZ.J(tableItemShapeLine6, (ShapeMainLineType)A.CUJ.J(174916));
                A.NTZ.J(tableItemShapeLine6, A.MXI.J(A.HUJ.J(143220)));
                // The seventh shape line again receives an EUE.J key, as in the third section.
                A.EUE.J(tableItemShapeLine6, new Key16((ushort)A.CUJ.J(174920)));
                A.NWN.J(tableItemShapeLine6, A.MXI.J(A.HUJ.J(145653)));
                A.QXI.J(tableItemShapeLine6, A.PCI.J(A.HUJ.J(136345)));
                A.AUV.J(tableShapeLine6, tableItemShapeLine6);
                tableItemShapeLine6 = A.ONZ.J(tableShapeLine6);
                A.RNZ.J(tableItemShapeLine6, (ShapeCurveType)A.CUJ.J(174924));
                A.GYZ.J(tableItemShapeLine6, (LineLocation)A.CUJ.J(174928));
                A.RHZ.J(tableItemShapeLine6, A.CUJ.J(174932));
                A.YHZ.J(tableItemShapeLine6, A.CUJ.J(174936));
                A.WHZ.J(tableItemShapeLine6, A.CUJ.J(174940));
                A.OWZ.J(tableItemShapeLine6, A.CUJ.J(174944));
                A.GWZ.J(tableItemShapeLine6, A.CUJ.acqt(174948));
                A.MWZ.J(tableItemShapeLine6, A.CUJ.acqt(174956));
                A.EWZ.J(tableItemShapeLine6, (ushort)A.CUJ.J(174964));
                A.RYZ.J(tableItemShapeLine6, (ShapeMainLineType)A.CUJ.J(174968));
                A.NTZ.J(tableItemShapeLine6, A.MXI.J(A.HUJ.J(143286)));
                A.NWN.J(tableItemShapeLine6, A.MXI.J(A.HUJ.J(145664)));
                A.QXI.J(tableItemShapeLine6, A.PCI.J(A.HUJ.J(136375)));
                A.AUV.J(tableShapeLine6, tableItemShapeLine6);
                // The first mark names 147430, the EFE.J point of the 66262 group, where the third
                // section named 147408. The second mark keeps the 62417 and 142479 names used
                // there.
                ITableRefShapeMark tableShapeMark2 = A.GGE.J(newSingleShape3);
                tableItemShapeMark2 = A.AUE.J(tableShapeMark2);
                A.LTZ.J(tableItemShapeMark2, (ShapeSide)A.CUJ.J(174972));
                A.MOF.J(tableItemShapeMark2, A.CUJ.J(174976));
                A.NTZ.J(tableItemShapeMark2, A.MXI.J(A.HUJ.J(147430)));
                A.KOF.J(tableItemShapeMark2, (MarkContentKind)A.CUJ.J(174980));
                A.YQF.J(tableItemShapeMark2, A.SXR.J(A.HUJ.J(141987)));
                A.NWN.J(tableItemShapeMark2, A.MXI.J(A.HUJ.J(66254)));
                A.AUV.J(tableShapeMark2, tableItemShapeMark2);
                tableItemShapeMark2 = A.AUE.J(tableShapeMark2);
                A.WUE.J(tableItemShapeMark2, (ShapeMarkKind)A.CUJ.J(174984));
                A.QOF.J(tableItemShapeMark2, (ShapeMarkLinePos)A.CUJ.J(174988));
                A.QBX.J(tableItemShapeMark2, A.RNI.J(A.HUJ.J(145686)));
                A.MOF.J(tableItemShapeMark2, A.CUJ.J(174992));
                A.GTZ.J(tableItemShapeMark2, new Position<double>(A.CUJ.acqt(174996), A.CUJ.acqt(175004)));
                A.NTZ.J(tableItemShapeMark2, A.MXI.J(A.HUJ.J(62417)));
                A.MTZ.J(tableItemShapeMark2, new Position<int>(A.CUJ.J(175012), A.CUJ.J(175016)));
                A.NWN.J(tableItemShapeMark2, A.MXI.J(A.HUJ.J(142479)));
                A.AUV.J(tableShapeMark2, tableItemShapeMark2);
                // Returning here makes every statement after this block the extension path. Those
                // statements run only when the shape already exists, so code meant to run on every
                // call must go before this test.
                return;
            }
            
            // This lookup uses CUJ.J(446748) after testing CUJ.J(446744). Both must pick the same
            // shape, or AZZ.J receives null.
            PatternData.Shape.ISingleShape singleShape3 = System.Linq.Enumerable.FirstOrDefault<PatternData.Shape.ISingleShape>(A.UOX.J(shapeSize), x => { Key16 o1 = A.KJHH.J(x); return o1.Key == A.CUJ.J(446748); });
            IShapeElement element11 = A.AZZ.J(singleShape3);
            // The same remainder rule applies as in the other extension paths. key3 is passed to
            // all four ZTZ.J calls, and default(Key16) is passed if no key qualifies.
            key3 = System.Linq.Enumerable.FirstOrDefault<Key16>(A.GJZ.J(element11), x => x.Key % A.CUJ.J(446752) == A.CUJ.J(446756));
            A.ZTZ.J(element11, new Key16((ushort)A.CUJ.J(175020)), key3, A.CUJ.J(175024) != 0);
            A.ZTZ.J(element11, new Key16((ushort)A.CUJ.J(175028)), key3, A.CUJ.J(175032) != 0);
            A.ZTZ.J(element11, new Key16((ushort)A.CUJ.J(175036)), key3, A.CUJ.J(175040) != 0);
            A.ZTZ.J(element11, new Key16((ushort)A.CUJ.J(175044)), key3, A.CUJ.J(175048) != 0);
            A.BNZ.J(element11, new Key16((ushort)A.CUJ.J(175052)));
            A.BNZ.J(element11, new Key16((ushort)A.CUJ.J(175056)));
            A.BNZ.J(element11, new Key16((ushort)A.CUJ.J(175060)));
            A.BNZ.J(element11, new Key16((ushort)A.CUJ.J(175064)));
            // tablrItemShapeLine plays the role that tableItemShapeLine6 has on the creation path.
            // It is reused for all eight shape lines added to the existing shape's table.
            ITableRefShapeLine tableShapeLine7 = A.IPE.J(singleShape3);
            ITableItemRefShapeLine tablrItemShapeLine = A.ONZ.J(tableShapeLine7);
            A.RNZ.J(tablrItemShapeLine, (ShapeCurveType)A.CUJ.J(175068));
            A.RHZ.J(tablrItemShapeLine, A.CUJ.J(175072));
            A.YHZ.J(tablrItemShapeLine, A.CUJ.J(175076));
            A.WHZ.J(tablrItemShapeLine, A.CUJ.J(175080));
            A.OWZ.J(tablrItemShapeLine, A.CUJ.J(175084));
            A.GWZ.J(tablrItemShapeLine, A.CUJ.acqt(175088));
            A.MWZ.J(tablrItemShapeLine, A.CUJ.acqt(175096));
            A.EWZ.J(tablrItemShapeLine, (ushort)A.CUJ.J(175104));
            A.NTZ.J(tablrItemShapeLine, A.MXI.J(A.HUJ.J(143154)));
            A.NWN.J(tablrItemShapeLine, A.MXI.J(A.HUJ.J(141905)));
            A.AUV.J(tableShapeLine7, tablrItemShapeLine);
            tablrItemShapeLine = A.ONZ.J(tableShapeLine7);
            A.RNZ.J(tablrItemShapeLine, (ShapeCurveType)A.CUJ.J(175108));
            A.RHZ.J(tablrItemShapeLine, A.CUJ.J(175112));
            A.YHZ.J(tablrItemShapeLine, A.CUJ.J(175116));
            A.WHZ.J(tablrItemShapeLine, A.CUJ.J(175120));
            A.OWZ.J(tablrItemShapeLine, A.CUJ.J(175124));
            A.GWZ.J(tablrItemShapeLine, A.CUJ.acqt(175128));
            A.MWZ.J(tablrItemShapeLine, A.CUJ.acqt(175136));
            A.EWZ.J(tablrItemShapeLine, (ushort)A.CUJ.J(175144));
            A.NTZ.J(tablrItemShapeLine, A.MXI.J(A.HUJ.J(143176)));
            // Only the second and fourth shape lines here take an LOF.J flag, keeping the pattern
            // of the creation path.
            A.LOF.J(tablrItemShapeLine, A.CUJ.J(175148) != 0);
            A.NWN.J(tablrItemShapeLine, A.MXI.J(A.HUJ.J(141965)));
            A.AUV.J(tableShapeLine7, tablrItemShapeLine);
            tablrItemShapeLine = A.ONZ.J(tableShapeLine7);
            A.RNZ.J(tablrItemShapeLine, (ShapeCurveType)A.CUJ.J(175152));
            A.GYZ.J(tablrItemShapeLine, (LineLocation)A.CUJ.J(175156));
            A.RHZ.J(tablrItemShapeLine, A.CUJ.J(175160));
            A.YHZ.J(tablrItemShapeLine, A.CUJ.J(175164));
            A.WHZ.J(tablrItemShapeLine, A.CUJ.J(175168));
            A.OWZ.J(tablrItemShapeLine, A.CUJ.J(175172));
            A.GWZ.J(tablrItemShapeLine, A.CUJ.acqt(175176));
            A.MWZ.J(tablrItemShapeLine, A.CUJ.acqt(175184));
            A.EWZ.J(tablrItemShapeLine, (ushort)A.CUJ.J(175192));
            A.NTZ.J(tablrItemShapeLine, A.MXI.J(A.HUJ.J(143165)));
            A.NWN.J(tablrItemShapeLine, A.MXI.J(A.HUJ.J(141935)));
            A.QXI.J(tablrItemShapeLine, A.PCI.J(A.HUJ.J(141946)));
            A.AUV.J(tableShapeLine7, tablrItemShapeLine);
            tablrItemShapeLine = A.ONZ.J(tableShapeLine7);
            A.RNZ.J(tablrItemShapeLine, (ShapeCurveType)A.CUJ.J(175196));
            A.GYZ.J(tablrItemShapeLine, (LineLocation)A.CUJ.J(175200));
            A.RHZ.J(tablrItemShapeLine, A.CUJ.J(175204));
            A.YHZ.J(tablrItemShapeLine, A.CUJ.J(175208));
            A.WHZ.J(tablrItemShapeLine, A.CUJ.J(175212));
            A.OWZ.J(tablrItemShapeLine, A.CUJ.J(175216));
            A.GWZ.J(tablrItemShapeLine, A.CUJ.acqt(175220));
            A.MWZ.J(tablrItemShapeLine, A.CUJ.acqt(175228));
            A.EWZ.J(tablrItemShapeLine, (ushort)A.CUJ.J(175236));
            A.NTZ.J(tablrItemShapeLine, A.MXI.J(A.HUJ.J(143187)));
            A.LOF.J(tablrItemShapeLine, A.CUJ.J(175240) != 0);
            A.NWN.J(tablrItemShapeLine, A.MXI.J(A.HUJ.J(141976)));
            A.QXI.J(tablrItemShapeLine, A.PCI.J(A.HUJ.J(141946)));
            A.AUV.J(tableShapeLine7, tablrItemShapeLine);
            tablrItemShapeLine = A.ONZ.J(tableShapeLine7);
            A.RNZ.J(tablrItemShapeLine, (ShapeCurveType)A.CUJ.J(175244));
            A.RHZ.J(tablrItemShapeLine, A.CUJ.J(175248));
            A.YHZ.J(tablrItemShapeLine, A.CUJ.J(175252));
            A.WHZ.J(tablrItemShapeLine, A.CUJ.J(175256));
            A.OWZ.J(tablrItemShapeLine, A.CUJ.J(175260));
            A.GWZ.J(tablrItemShapeLine, A.CUJ.acqt(175264));
            A.MWZ.J(tablrItemShapeLine, A.CUJ.acqt(175272));
            A.EWZ.J(tablrItemShapeLine, (ushort)A.CUJ.J(175280));
            A.NTZ.J(tablrItemShapeLine, A.MXI.J(A.HUJ.J(143198)));
            A.NWN.J(tablrItemShapeLine, A.MXI.J(A.HUJ.J(144173)));
            A.QXI.J(tablrItemShapeLine, A.PCI.J(A.HUJ.J(135659)));
            A.AUV.J(tableShapeLine7, tablrItemShapeLine);
            tablrItemShapeLine = A.ONZ.J(tableShapeLine7);
            A.RNZ.J(tablrItemShapeLine, (ShapeCurveType)A.CUJ.J(175284));
            A.GYZ.J(tablrItemShapeLine, (LineLocation)A.CUJ.J(175288));
            A.RHZ.J(tablrItemShapeLine, A.CUJ.J(175292));
            A.YHZ.J(tablrItemShapeLine, A.CUJ.J(175296));
            A.WHZ.J(tablrItemShapeLine, A.CUJ.J(175300));
            A.OWZ.J(tablrItemShapeLine, A.CUJ.J(175304));
            A.GWZ.J(tablrItemShapeLine, A.CUJ.acqt(175308));
            A.MWZ.J(tablrItemShapeLine, A.CUJ.acqt(175316));
            A.EWZ.J(tablrItemShapeLine, (ushort)A.CUJ.J(175324));
            A.NTZ.J(tablrItemShapeLine, A.MXI.J(A.HUJ.J(143209)));
            A.NWN.J(tablrItemShapeLine, A.MXI.J(A.HUJ.J(144203)));
            A.QXI.J(tablrItemShapeLine, A.PCI.J(A.HUJ.J(135719)));
            A.AUV.J(tableShapeLine7, tablrItemShapeLine);
            tablrItemShapeLine = A.ONZ.J(tableShapeLine7);
            A.RNZ.J(tablrItemShapeLine, (ShapeCurveType)A.CUJ.J(175328));
            A.RHZ.J(tablrItemShapeLine, A.CUJ.J(175332));
            A.YHZ.J(tablrItemShapeLine, A.CUJ.J(175336));
            A.WHZ.J(tablrItemShapeLine, A.CUJ.J(175340));
            A.OWZ.J(tablrItemShapeLine, A.CUJ.J(175344));
            A.GWZ.J(tablrItemShapeLine, A.CUJ.acqt(175348));
            A.MWZ.J(tablrItemShapeLine, A.CUJ.acqt(175356));
            A.EWZ.J(tablrItemShapeLine, (ushort)A.CUJ.J(175364));
            A.RYZ.J(tablrItemShapeLine, (ShapeMainLineType)A.CUJ.J(175368));
            A.NTZ.J(tablrItemShapeLine, A.MXI.J(A.HUJ.J(143220)));
            // The seventh shape line again gets the single EUE.J key of this shape.
            A.EUE.J(tablrItemShapeLine, new Key16((ushort)A.CUJ.J(175372)));
            A.NWN.J(tablrItemShapeLine, A.MXI.J(A.HUJ.J(145653)));
            A.QXI.J(tablrItemShapeLine, A.PCI.J(A.HUJ.J(136345)));
            A.AUV.J(tableShapeLine7, tablrItemShapeLine);
            tablrItemShapeLine = A.ONZ.J(tableShapeLine7);
            A.RNZ.J(tablrItemShapeLine, (ShapeCurveType)A.CUJ.J(175376));
            A.GYZ.J(tablrItemShapeLine, (LineLocation)A.CUJ.J(175380));
            A.RHZ.J(tablrItemShapeLine, A.CUJ.J(175384));
            A.YHZ.J(tablrItemShapeLine, A.CUJ.J(175388));
            A.WHZ.J(tablrItemShapeLine, A.CUJ.J(175392));
            A.OWZ.J(tablrItemShapeLine, A.CUJ.J(175396));
            A.GWZ.J(tablrItemShapeLine, A.CUJ.acqt(175400));
            A.MWZ.J(tablrItemShapeLine, A.CUJ.acqt(175408));
            A.EWZ.J(tablrItemShapeLine, (ushort)A.CUJ.J(175416));
            A.RYZ.J(tablrItemShapeLine, (ShapeMainLineType)A.CUJ.J(175420));
            A.NTZ.J(tablrItemShapeLine, A.MXI.J(A.HUJ.J(143286)));
            A.NWN.J(tablrItemShapeLine, A.MXI.J(A.HUJ.J(145664)));
            A.QXI.J(tablrItemShapeLine, A.PCI.J(A.HUJ.J(136375)));
            A.AUV.J(tableShapeLine7, tablrItemShapeLine);
            // The two marks mirror the creation path: the first names 147430, and the second names
            // 62417 through NTZ.J and 142479 through NWN.J.
            ITableRefShapeMark tableShapeMark3 = A.GGE.J(singleShape3);
            ITableItemRefShapeMark tablrItemShapeMark = A.AUE.J(tableShapeMark3);
            A.LTZ.J(tablrItemShapeMark, (ShapeSide)A.CUJ.J(175424));
            A.MOF.J(tablrItemShapeMark, A.CUJ.J(175428));
            A.NTZ.J(tablrItemShapeMark, A.MXI.J(A.HUJ.J(147430)));
            A.KOF.J(tablrItemShapeMark, (MarkContentKind)A.CUJ.J(175432));
            A.YQF.J(tablrItemShapeMark, A.SXR.J(A.HUJ.J(141987)));
            A.NWN.J(tablrItemShapeMark, A.MXI.J(A.HUJ.J(66254)));
            A.AUV.J(tableShapeMark3, tablrItemShapeMark);
            tablrItemShapeMark = A.AUE.J(tableShapeMark3);
            A.WUE.J(tablrItemShapeMark, (ShapeMarkKind)A.CUJ.J(175436));
            A.QOF.J(tablrItemShapeMark, (ShapeMarkLinePos)A.CUJ.J(175440));
            A.QBX.J(tablrItemShapeMark, A.RNI.J(A.HUJ.J(145686)));
            A.MOF.J(tablrItemShapeMark, A.CUJ.J(175444));
            A.GTZ.J(tablrItemShapeMark, new Position<double>(A.CUJ.acqt(175448), A.CUJ.acqt(175456)));
            A.NTZ.J(tablrItemShapeMark, A.MXI.J(A.HUJ.J(62417)));
            A.MTZ.J(tablrItemShapeMark, new Position<int>(A.CUJ.J(175464), A.CUJ.J(175468)));
            A.NWN.J(tablrItemShapeMark, A.MXI.J(A.HUJ.J(142479)));
            // This A.AUV.J call is the method's last statement. When the fourth section takes its
            // creation path, the method has already returned before reaching it.
            A.AUV.J(tableShapeMark3, tablrItemShapeMark);
        }
    }
}
