/*
 * Writes one fixed template into a shape record. It fills rows into five tables reached from the
 * object A.SOX.J returns for shapeData: one measurement, seven formulas, five dimensionings,
 * twenty-four grading points and two fabric pieces. It then merges three keys into a custom
 * metadata entry, and finally makes sure a matching shape size and three single shapes exist and
 * gives each shape its lines, plus marks on the second and third. Rows point at one another by
 * reusing the same A.MXI.J(A.HUJ.J(...)) results: a value given to one row through A.NWN.J
 * reappears in another row's reference fields. Only the shape size and the three single shapes are
 * checked for existence first; every other section runs unconditionally on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
  /// <summary>
  /// The GuidAttribute gives this type a fixed GUID that can be read at runtime through Type.GUID.
  /// The class declares no fields, so nothing carries over between calls except what
  /// SetTemplateData writes into the shapeData it is handed.
  /// </summary>
  [Guid("f2f19b2b-d95d-481f-855f-39f89406355c")]
  public sealed class TelrozoTemplateSetter77 : ITelrozoTemplateSetter
  {
    /// <summary>
    /// Runs every step in one fixed order and returns nothing; all results end up inside shapeData.
    /// No step is undone if a later one throws. For example, a text that new Guid cannot parse
    /// stops the method part way, after some rows have already been passed to their tables.
    /// </summary>
    public void SetTemplateData(IShapeData shapeData)
    {
      // The text from A.HUJ.J(135272) is used throughout the method. It is passed through A.NPY.J
      // here, parsed with new Guid for every size-specific block, and compared against each shape
      // size near the end. All these uses must stay on the same index, or the size-specific data
      // and the selected shape size stop sharing one value.
      A.DPL.J(A.SOX.J(shapeData), A.NPY.J(A.HUJ.J(135272)));
      // The table handle is kept in a local because the same table must receive the finished row
      // at the end of this block. The row is obtained from the table first and handed back only
      // after all its fields and its size-specific data are set.
      ITableRefMeasurement measurementTable = A.UCL.J(A.SOX.J(shapeData));
      ITableItemRefMeasurement measurement = A.DNI.J(measurementTable);
      // The integer result becomes a bool by comparing with zero, so any non-zero value means
      // true. Every "!= 0" in this method follows the same rule.
      A.VFF.J(measurement, A.CUJ.J(200776) != 0);
      // A.NPY.J(A.HUJ.J(143297)) is passed here and again to every formula and dimensioning, to
      // both fabric pieces and to twenty-two of the twenty-four grading points. Grading points
      // three and six use A.HUJ.J(126929) instead.
      A.PNI.J(measurement, A.NPY.J(A.HUJ.J(143297)));
      // The A.MXI.J(A.HUJ.J(138233)) value given to the measurement here is the same value the
      // first dimensioning later wraps in a Key16? through A.VZF.J. Changing one index without the
      // other breaks that link.
      A.NWN.J(measurement, A.MXI.J(A.HUJ.J(138233)));
      A.QEF.J(measurement, A.HUJ.J(138242));
      // The size-specific object is obtained from the measurement. It gets its Guid and its
      // numeric value, and then goes back to the same measurement through A.HNI.J. Only after that
      // does the measurement go to its table. Every formula below repeats this order.
      ISizeSpecificMeasurementOrFormulaData measurementSizeData = A.CNI.J(measurement);
      // new Guid(string) throws FormatException when the text is not a GUID and
      // ArgumentNullException when it is null. The text is parsed again at each use, so every
      // size-specific block receives an equal Guid value.
      A.WGF.J(measurementSizeData, new Guid(A.HUJ.J(135272)));
      A.ILF.J(measurementSizeData, A.CUJ.acqt(200780));
      A.HNI.J(measurement, measurementSizeData);
      // After this call the measurement and measurementSizeData locals are not used again.
      A.AUV.J(measurementTable, measurement);
      // Seven formula rows follow. Each is built like the measurement, with one addition: a
      // references array is passed through A.ANI.J before the shared fields are set. The formula
      // and formulaSizeData locals are reassigned from their sources at the start of each row, so
      // no earlier row is touched again through them.
      ITableRefFormula formulaTable = A.MCL.J(A.SOX.J(shapeData));
      ITableItemRefFormula formula = A.VNI.J(formulaTable);
      A.FCL.J(formula, A.HUJ.J(151776));
      // The array length comes from A.CUJ.J(200788) and each slot index from its own entry. Every
      // index written below must be smaller than that length, or the assignment throws
      // IndexOutOfRangeException. Any slot not written keeps the default value of
      // UsedMeasurementOrFormulaReference. This first formula writes three slots.
      UsedMeasurementOrFormulaReference[] references = new UsedMeasurementOrFormulaReference[A.CUJ.J(200788)];
      // Each reference pairs a bool, from the non-zero test, with a Key16 built from an integer
      // cast to ushort. In C#'s default unchecked context that cast keeps only the low 16 bits, so
      // 65537 would become key 1 and 65536 would become key 0.
      references[A.CUJ.J(200792)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(200796) != 0, new Key16((ushort) A.CUJ.J(200800)));
      references[A.CUJ.J(200804)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(200808) != 0, new Key16((ushort) A.CUJ.J(200812)));
      references[A.CUJ.J(200816)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(200820) != 0, new Key16((ushort) A.CUJ.J(200824)));
      // The array goes to the formula before A.PNI.J, A.NWN.J and A.QEF.J run. Because
      // `references` is reassigned to a new array for the next formula, this method does not write
      // into the array again after handing it over.
      A.ANI.J(formula, references);
      A.PNI.J(formula, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(formula, A.MXI.J(A.HUJ.J(143483)));
      A.QEF.J(formula, A.HUJ.J(143494));
      // The formula's size-specific object is built exactly like the measurement's: it is obtained
      // from the formula, gets the same parsed Guid and its own numeric value, and is attached
      // back before the formula goes to the table.
      ISizeSpecificMeasurementOrFormulaData formulaSizeData = A.CNI.J(formula);
      A.WGF.J(formulaSizeData, new Guid(A.HUJ.J(135272)));
      A.ILF.J(formulaSizeData, A.CUJ.acqt(200828));
      A.HNI.J(formula, formulaSizeData);
      A.AUV.J(formulaTable, formula);
      // The second formula reuses the same table handle. Its name text, references and size value
      // come from different entries than the first formula's, while A.PNI.J and the Guid use the
      // same values as every other formula.
      formula = A.VNI.J(formulaTable);
      A.FCL.J(formula, A.HUJ.J(152314));
      // Three reference slots are written for this formula, each again a flag plus a 16-bit key.
      references = new UsedMeasurementOrFormulaReference[A.CUJ.J(200836)];
      references[A.CUJ.J(200840)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(200844) != 0, new Key16((ushort) A.CUJ.J(200848)));
      references[A.CUJ.J(200852)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(200856) != 0, new Key16((ushort) A.CUJ.J(200860)));
      references[A.CUJ.J(200864)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(200868) != 0, new Key16((ushort) A.CUJ.J(200872)));
      A.ANI.J(formula, references);
      A.PNI.J(formula, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(formula, A.MXI.J(A.HUJ.J(142984)));
      A.QEF.J(formula, A.HUJ.J(144430));
      formulaSizeData = A.CNI.J(formula);
      A.WGF.J(formulaSizeData, new Guid(A.HUJ.J(135272)));
      A.ILF.J(formulaSizeData, A.CUJ.acqt(200876));
      A.HNI.J(formula, formulaSizeData);
      A.AUV.J(formulaTable, formula);
      // The third formula writes only one reference slot. If the length returned by
      // A.CUJ.J(200884) is larger than one, the other slots stay at their default value.
      formula = A.VNI.J(formulaTable);
      A.FCL.J(formula, A.HUJ.J(152015));
      references = new UsedMeasurementOrFormulaReference[A.CUJ.J(200884)];
      references[A.CUJ.J(200888)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(200892) != 0, new Key16((ushort) A.CUJ.J(200896)));
      A.ANI.J(formula, references);
      A.PNI.J(formula, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(formula, A.MXI.J(A.HUJ.J(142940)));
      A.QEF.J(formula, A.HUJ.J(144649));
      formulaSizeData = A.CNI.J(formula);
      A.WGF.J(formulaSizeData, new Guid(A.HUJ.J(135272)));
      A.ILF.J(formulaSizeData, A.CUJ.acqt(200900));
      A.HNI.J(formula, formulaSizeData);
      A.AUV.J(formulaTable, formula);
      // The fourth formula writes three reference slots. Its remaining steps follow the same fixed
      // order as the formulas before it.
      formula = A.VNI.J(formulaTable);
      A.FCL.J(formula, A.HUJ.J(152050));
      references = new UsedMeasurementOrFormulaReference[A.CUJ.J(200908)];
      references[A.CUJ.J(200912)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(200916) != 0, new Key16((ushort) A.CUJ.J(200920)));
      references[A.CUJ.J(200924)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(200928) != 0, new Key16((ushort) A.CUJ.J(200932)));
      references[A.CUJ.J(200936)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(200940) != 0, new Key16((ushort) A.CUJ.J(200944)));
      A.ANI.J(formula, references);
      A.PNI.J(formula, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(formula, A.MXI.J(A.HUJ.J(151754)));
      A.QEF.J(formula, A.HUJ.J(152141));
      formulaSizeData = A.CNI.J(formula);
      A.WGF.J(formulaSizeData, new Guid(A.HUJ.J(135272)));
      A.ILF.J(formulaSizeData, A.CUJ.acqt(200948));
      A.HNI.J(formula, formulaSizeData);
      A.AUV.J(formulaTable, formula);
      // The fifth formula writes two reference slots.
      formula = A.VNI.J(formulaTable);
      A.FCL.J(formula, A.HUJ.J(146994));
      references = new UsedMeasurementOrFormulaReference[A.CUJ.J(200956)];
      references[A.CUJ.J(200960)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(200964) != 0, new Key16((ushort) A.CUJ.J(200968)));
      references[A.CUJ.J(200972)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(200976) != 0, new Key16((ushort) A.CUJ.J(200980)));
      A.ANI.J(formula, references);
      A.PNI.J(formula, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(formula, A.MXI.J(A.HUJ.J(143264)));
      A.QEF.J(formula, A.HUJ.J(147029));
      formulaSizeData = A.CNI.J(formula);
      A.WGF.J(formulaSizeData, new Guid(A.HUJ.J(135272)));
      A.ILF.J(formulaSizeData, A.CUJ.acqt(200984));
      A.HNI.J(formula, formulaSizeData);
      A.AUV.J(formulaTable, formula);
      // The sixth formula writes two reference slots.
      formula = A.VNI.J(formulaTable);
      A.FCL.J(formula, A.HUJ.J(147114));
      references = new UsedMeasurementOrFormulaReference[A.CUJ.J(200992)];
      references[A.CUJ.J(200996)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(201000) != 0, new Key16((ushort) A.CUJ.J(201004)));
      references[A.CUJ.J(201008)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(201012) != 0, new Key16((ushort) A.CUJ.J(201016)));
      A.ANI.J(formula, references);
      A.PNI.J(formula, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(formula, A.MXI.J(A.HUJ.J(143033)));
      A.QEF.J(formula, A.HUJ.J(147153));
      formulaSizeData = A.CNI.J(formula);
      A.WGF.J(formulaSizeData, new Guid(A.HUJ.J(135272)));
      A.ILF.J(formulaSizeData, A.CUJ.acqt(201020));
      A.HNI.J(formula, formulaSizeData);
      A.AUV.J(formulaTable, formula);
      // The seventh and last formula writes four reference slots, the most of any formula here.
      // All four indices must fit the length returned by A.CUJ.J(201028).
      formula = A.VNI.J(formulaTable);
      A.FCL.J(formula, A.HUJ.J(152606));
      references = new UsedMeasurementOrFormulaReference[A.CUJ.J(201028)];
      references[A.CUJ.J(201032)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(201036) != 0, new Key16((ushort) A.CUJ.J(201040)));
      references[A.CUJ.J(201044)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(201048) != 0, new Key16((ushort) A.CUJ.J(201052)));
      references[A.CUJ.J(201056)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(201060) != 0, new Key16((ushort) A.CUJ.J(201064)));
      references[A.CUJ.J(201068)] = new UsedMeasurementOrFormulaReference(A.CUJ.J(201072) != 0, new Key16((ushort) A.CUJ.J(201076)));
      A.ANI.J(formula, references);
      A.PNI.J(formula, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(formula, A.MXI.J(A.HUJ.J(143121)));
      A.QEF.J(formula, A.HUJ.J(147287));
      formulaSizeData = A.CNI.J(formula);
      A.WGF.J(formulaSizeData, new Guid(A.HUJ.J(135272)));
      A.ILF.J(formulaSizeData, A.CUJ.acqt(201080));
      A.HNI.J(formula, formulaSizeData);
      A.AUV.J(formulaTable, formula);
      // Five dimensioning rows follow. Each first receives, through A.JZF.J, one of three values:
      // A.MXI.J of A.HUJ.J(74527), A.HUJ.J(143017) or A.HUJ.J(66262). The same three values group
      // the grading points through A.FFE.J and label the three single shapes through A.RGE.J, so a
      // dimensioning's first field says which group it belongs to.
      ITableRefDimensioning dimensioningTable = A.TDI.J(A.SOX.J(shapeData));
      ITableItemRefDimensioning dimensioning = A.WNI.J(dimensioningTable);
      A.JZF.J(dimensioning, A.MXI.J(A.HUJ.J(74527)));
      A.QRE.J(dimensioning, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(dimensioning, A.MXI.J(A.HUJ.J(144792)));
      // The key is wrapped in Key16? before it is passed. The first dimensioning points at the
      // measurement's value from above. The second and third share A.HUJ.J(139710), and the fourth
      // and fifth share A.HUJ.J(138685).
      A.VZF.J(dimensioning, new Key16?(A.MXI.J(A.HUJ.J(138233))));
      // The size-specific object for a dimensioning gets only the shared Guid, with no numeric
      // value. It is attached through A.OXI.J before the concrete data is built.
      ISizeSpecificDimensioningData dimensioningSizeData = A.BXI.J(dimensioning);
      A.GKF.J(dimensioningSizeData, new Guid(A.HUJ.J(135272)));
      A.OXI.J(dimensioning, dimensioningSizeData);
      // The concrete object is obtained from the dimensioning, and two key fields and two numeric
      // values are set on it. It is then attached through A.GXI.J. Except for A.HUJ.J(151462)
      // here, every key set through A.QNF.J or A.INF.J in this section is a value that a grading
      // point later receives through A.NWN.J. Here A.HUJ.J(143588) belongs to grading point two.
      IConcreteDimensioningData concreteDimensioning = A.UXI.J(dimensioning);
      A.QNF.J(concreteDimensioning, A.MXI.J(A.HUJ.J(151462)));
      A.INF.J(concreteDimensioning, A.MXI.J(A.HUJ.J(143588)));
      A.SNF.J(concreteDimensioning, A.CUJ.acqt(201088));
      A.NNF.J(concreteDimensioning, A.CUJ.acqt(201096));
      A.GXI.J(dimensioning, concreteDimensioning);
      A.AUV.J(dimensioningTable, dimensioning);
      // The second dimensioning belongs to the 143017 group. Its two concrete keys are those of
      // grading points thirteen and eleven.
      dimensioning = A.WNI.J(dimensioningTable);
      A.JZF.J(dimensioning, A.MXI.J(A.HUJ.J(143017)));
      A.QRE.J(dimensioning, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(dimensioning, A.MXI.J(A.HUJ.J(147372)));
      A.VZF.J(dimensioning, new Key16?(A.MXI.J(A.HUJ.J(139710))));
      dimensioningSizeData = A.BXI.J(dimensioning);
      A.GKF.J(dimensioningSizeData, new Guid(A.HUJ.J(135272)));
      A.OXI.J(dimensioning, dimensioningSizeData);
      concreteDimensioning = A.UXI.J(dimensioning);
      A.QNF.J(concreteDimensioning, A.MXI.J(A.HUJ.J(143099)));
      A.INF.J(concreteDimensioning, A.MXI.J(A.HUJ.J(143077)));
      A.SNF.J(concreteDimensioning, A.CUJ.acqt(201104));
      A.NNF.J(concreteDimensioning, A.CUJ.acqt(201112));
      A.GXI.J(dimensioning, concreteDimensioning);
      A.AUV.J(dimensioningTable, dimensioning);
      // The third dimensioning belongs to the 66262 group. Its concrete keys are those of grading
      // points twenty-two and twenty.
      dimensioning = A.WNI.J(dimensioningTable);
      A.JZF.J(dimensioning, A.MXI.J(A.HUJ.J(66262)));
      A.QRE.J(dimensioning, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(dimensioning, A.MXI.J(A.HUJ.J(147381)));
      A.VZF.J(dimensioning, new Key16?(A.MXI.J(A.HUJ.J(139710))));
      dimensioningSizeData = A.BXI.J(dimensioning);
      A.GKF.J(dimensioningSizeData, new Guid(A.HUJ.J(135272)));
      A.OXI.J(dimensioning, dimensioningSizeData);
      concreteDimensioning = A.UXI.J(dimensioning);
      A.QNF.J(concreteDimensioning, A.MXI.J(A.HUJ.J(143209)));
      A.INF.J(concreteDimensioning, A.MXI.J(A.HUJ.J(143187)));
      A.SNF.J(concreteDimensioning, A.CUJ.acqt(201120));
      A.NNF.J(concreteDimensioning, A.CUJ.acqt(201128));
      A.GXI.J(dimensioning, concreteDimensioning);
      A.AUV.J(dimensioningTable, dimensioning);
      // The fourth dimensioning gets two concrete objects. Each comes from its own A.UXI.J call
      // and is attached with its own A.GXI.J call. Both share grading point eight's key through
      // A.QNF.J and differ in A.INF.J, which names points twelve and fourteen.
      dimensioning = A.WNI.J(dimensioningTable);
      A.JZF.J(dimensioning, A.MXI.J(A.HUJ.J(143017)));
      A.QRE.J(dimensioning, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(dimensioning, A.MXI.J(A.HUJ.J(147390)));
      A.VZF.J(dimensioning, new Key16?(A.MXI.J(A.HUJ.J(138685))));
      dimensioningSizeData = A.BXI.J(dimensioning);
      A.GKF.J(dimensioningSizeData, new Guid(A.HUJ.J(135272)));
      A.OXI.J(dimensioning, dimensioningSizeData);
      concreteDimensioning = A.UXI.J(dimensioning);
      A.QNF.J(concreteDimensioning, A.MXI.J(A.HUJ.J(143044)));
      A.INF.J(concreteDimensioning, A.MXI.J(A.HUJ.J(143088)));
      A.SNF.J(concreteDimensioning, A.CUJ.acqt(201136));
      A.NNF.J(concreteDimensioning, A.CUJ.acqt(201144));
      A.GXI.J(dimensioning, concreteDimensioning);
      concreteDimensioning = A.UXI.J(dimensioning);
      A.QNF.J(concreteDimensioning, A.MXI.J(A.HUJ.J(143044)));
      A.INF.J(concreteDimensioning, A.MXI.J(A.HUJ.J(143132)));
      A.SNF.J(concreteDimensioning, A.CUJ.acqt(201152));
      A.NNF.J(concreteDimensioning, A.CUJ.acqt(201160));
      A.GXI.J(dimensioning, concreteDimensioning);
      A.AUV.J(dimensioningTable, dimensioning);
      // The fifth dimensioning also gets two concrete objects. Both start from grading point
      // seventeen's key, and their second keys name points twenty-one and twenty-three.
      dimensioning = A.WNI.J(dimensioningTable);
      A.JZF.J(dimensioning, A.MXI.J(A.HUJ.J(66262)));
      A.QRE.J(dimensioning, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(dimensioning, A.MXI.J(A.HUJ.J(147399)));
      A.VZF.J(dimensioning, new Key16?(A.MXI.J(A.HUJ.J(138685))));
      dimensioningSizeData = A.BXI.J(dimensioning);
      A.GKF.J(dimensioningSizeData, new Guid(A.HUJ.J(135272)));
      A.OXI.J(dimensioning, dimensioningSizeData);
      concreteDimensioning = A.UXI.J(dimensioning);
      A.QNF.J(concreteDimensioning, A.MXI.J(A.HUJ.J(143154)));
      A.INF.J(concreteDimensioning, A.MXI.J(A.HUJ.J(143198)));
      A.SNF.J(concreteDimensioning, A.CUJ.acqt(201168));
      A.NNF.J(concreteDimensioning, A.CUJ.acqt(201176));
      A.GXI.J(dimensioning, concreteDimensioning);
      concreteDimensioning = A.UXI.J(dimensioning);
      A.QNF.J(concreteDimensioning, A.MXI.J(A.HUJ.J(143154)));
      A.INF.J(concreteDimensioning, A.MXI.J(A.HUJ.J(143220)));
      A.SNF.J(concreteDimensioning, A.CUJ.acqt(201184));
      A.NNF.J(concreteDimensioning, A.CUJ.acqt(201192));
      A.GXI.J(dimensioning, concreteDimensioning);
      A.AUV.J(dimensioningTable, dimensioning);
      // Twenty-four grading points follow, in three runs set by A.FFE.J: points one to six use the
      // 74527 value, seven to fifteen use 143017, and sixteen to twenty-four use 66262. Each point
      // calls A.ZFE.J once and A.NWN.J once, and then goes to the table through A.AUV.J. Twenty of
      // them also carry one or two dependencies.
      ITableRefGradingPoint gradingPointTable = A.RDI.J(A.SOX.J(shapeData));
      ITableItemRefGradingPoint gradingPoint = A.SFE.J(gradingPointTable);
      A.FFE.J(gradingPoint, A.MXI.J(A.HUJ.J(74527)));
      // A dependency is obtained from the point it belongs to, together with a kind. The kind
      // comes from an integer cast to an enum, and C# does not check that the integer names a
      // defined member. The dependency is then given an orientation through A.LKE.J, given a
      // target key through A.IKE.J or A.ZPF.J, and passed back with A.SKE.J.
      IGradingPointDependencyRef dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201200));
      A.LKE.J(dependency, (GradingPointDependencyOrientation) A.CUJ.J(201204));
      // The target is A.HUJ.J(143588), which point two only receives through A.NWN.J further down.
      // So a dependency can name a point that is appended to the table after the point that refers
      // to it.
      A.IKE.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(143588))));
      A.SKE.J(gradingPoint, dependency);
      A.ZFE.J(gradingPoint, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(gradingPoint, A.MXI.J(A.HUJ.J(143651)));
      A.AUV.J(gradingPointTable, gradingPoint);
      // Point two carries two dependencies. The first names point one's key through A.IKE.J and
      // the second names point three's key through A.ZPF.J. A.ZFE.J runs between the two, and each
      // dependency is passed back with its own A.SKE.J call.
      gradingPoint = A.SFE.J(gradingPointTable);
      A.FFE.J(gradingPoint, A.MXI.J(A.HUJ.J(74527)));
      dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201208));
      A.LKE.J(dependency, (GradingPointDependencyOrientation) A.CUJ.J(201212));
      A.IKE.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(143651))));
      A.SKE.J(gradingPoint, dependency);
      A.ZFE.J(gradingPoint, A.NPY.J(A.HUJ.J(143297)));
      dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201216));
      A.LKE.J(dependency, (GradingPointDependencyOrientation) A.CUJ.J(201220));
      A.ZPF.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(141619))));
      A.SKE.J(gradingPoint, dependency);
      A.NWN.J(gradingPoint, A.MXI.J(A.HUJ.J(143588)));
      A.AUV.J(gradingPointTable, gradingPoint);
      // Point three is one of two points using A.HUJ.J(126929) in A.ZFE.J, and one of three points
      // that set the A.EFE.J flag. Its first dependency has no orientation call, only a kind and a
      // target.
      gradingPoint = A.SFE.J(gradingPointTable);
      A.FFE.J(gradingPoint, A.MXI.J(A.HUJ.J(74527)));
      A.ZFE.J(gradingPoint, A.NPY.J(A.HUJ.J(126929)));
      A.EFE.J(gradingPoint, A.CUJ.J(201224) != 0);
      dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201228));
      A.ZPF.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(135585))));
      A.SKE.J(gradingPoint, dependency);
      dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201232));
      A.LKE.J(dependency, (GradingPointDependencyOrientation) A.CUJ.J(201236));
      A.ZPF.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(143588))));
      A.SKE.J(gradingPoint, dependency);
      A.NWN.J(gradingPoint, A.MXI.J(A.HUJ.J(141619)));
      A.AUV.J(gradingPointTable, gradingPoint);
      // Points four and five name each other through A.IKE.J. Point five's second dependency names
      // point six's key.
      gradingPoint = A.SFE.J(gradingPointTable);
      A.FFE.J(gradingPoint, A.MXI.J(A.HUJ.J(74527)));
      dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201240));
      A.LKE.J(dependency, (GradingPointDependencyOrientation) A.CUJ.J(201244));
      A.IKE.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(143597))));
      A.SKE.J(gradingPoint, dependency);
      A.ZFE.J(gradingPoint, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(gradingPoint, A.MXI.J(A.HUJ.J(143744)));
      A.AUV.J(gradingPointTable, gradingPoint);
      gradingPoint = A.SFE.J(gradingPointTable);
      A.FFE.J(gradingPoint, A.MXI.J(A.HUJ.J(74527)));
      dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201248));
      A.LKE.J(dependency, (GradingPointDependencyOrientation) A.CUJ.J(201252));
      A.IKE.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(143744))));
      A.SKE.J(gradingPoint, dependency);
      A.ZFE.J(gradingPoint, A.NPY.J(A.HUJ.J(143297)));
      dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201256));
      A.ZPF.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(135594))));
      A.SKE.J(gradingPoint, dependency);
      A.NWN.J(gradingPoint, A.MXI.J(A.HUJ.J(143597)));
      A.AUV.J(gradingPointTable, gradingPoint);
      // Point six, the last of the first group, names A.HUJ.J(135585) through A.IKE.J, the same
      // value point three targets through A.ZPF.J. Its second dependency names point five.
      gradingPoint = A.SFE.J(gradingPointTable);
      A.FFE.J(gradingPoint, A.MXI.J(A.HUJ.J(74527)));
      dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201260));
      A.LKE.J(dependency, (GradingPointDependencyOrientation) A.CUJ.J(201264));
      A.IKE.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(135585))));
      A.SKE.J(gradingPoint, dependency);
      A.ZFE.J(gradingPoint, A.NPY.J(A.HUJ.J(126929)));
      dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201268));
      A.ZPF.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(143597))));
      A.SKE.J(gradingPoint, dependency);
      A.NWN.J(gradingPoint, A.MXI.J(A.HUJ.J(135594)));
      A.AUV.J(gradingPointTable, gradingPoint);
      // Point seven starts the 143017 group and sets the A.EFE.J flag. Its single dependency names
      // point eight. Point eight in turn names point seven in its second dependency, so the two
      // refer to each other.
      gradingPoint = A.SFE.J(gradingPointTable);
      A.FFE.J(gradingPoint, A.MXI.J(A.HUJ.J(143017)));
      A.ZFE.J(gradingPoint, A.NPY.J(A.HUJ.J(143297)));
      A.EFE.J(gradingPoint, A.CUJ.J(201272) != 0);
      dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201276));
      A.ZPF.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(143044))));
      A.SKE.J(gradingPoint, dependency);
      A.NWN.J(gradingPoint, A.MXI.J(A.HUJ.J(147408)));
      A.AUV.J(gradingPointTable, gradingPoint);
      gradingPoint = A.SFE.J(gradingPointTable);
      A.FFE.J(gradingPoint, A.MXI.J(A.HUJ.J(143017)));
      dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201280));
      A.LKE.J(dependency, (GradingPointDependencyOrientation) A.CUJ.J(201284));
      A.IKE.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(143055))));
      A.SKE.J(gradingPoint, dependency);
      A.ZFE.J(gradingPoint, A.NPY.J(A.HUJ.J(143297)));
      dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201288));
      A.ZPF.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(147408))));
      A.SKE.J(gradingPoint, dependency);
      A.NWN.J(gradingPoint, A.MXI.J(A.HUJ.J(143044)));
      A.AUV.J(gradingPointTable, gradingPoint);
      // Points nine to thirteen each carry one dependency whose A.IKE.J target is another point of
      // the same group. For example, point nine names point eleven and point eleven names point
      // nine.
      gradingPoint = A.SFE.J(gradingPointTable);
      A.FFE.J(gradingPoint, A.MXI.J(A.HUJ.J(143017)));
      dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201292));
      A.LKE.J(dependency, (GradingPointDependencyOrientation) A.CUJ.J(201296));
      A.IKE.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(143077))));
      A.SKE.J(gradingPoint, dependency);
      A.ZFE.J(gradingPoint, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(gradingPoint, A.MXI.J(A.HUJ.J(143066)));
      A.AUV.J(gradingPointTable, gradingPoint);
      gradingPoint = A.SFE.J(gradingPointTable);
      A.FFE.J(gradingPoint, A.MXI.J(A.HUJ.J(143017)));
      dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201300));
      A.LKE.J(dependency, (GradingPointDependencyOrientation) A.CUJ.J(201304));
      A.IKE.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(143044))));
      A.SKE.J(gradingPoint, dependency);
      A.ZFE.J(gradingPoint, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(gradingPoint, A.MXI.J(A.HUJ.J(143055)));
      A.AUV.J(gradingPointTable, gradingPoint);
      gradingPoint = A.SFE.J(gradingPointTable);
      A.FFE.J(gradingPoint, A.MXI.J(A.HUJ.J(143017)));
      dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201308));
      A.LKE.J(dependency, (GradingPointDependencyOrientation) A.CUJ.J(201312));
      A.IKE.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(143066))));
      A.SKE.J(gradingPoint, dependency);
      A.ZFE.J(gradingPoint, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(gradingPoint, A.MXI.J(A.HUJ.J(143077)));
      A.AUV.J(gradingPointTable, gradingPoint);
      gradingPoint = A.SFE.J(gradingPointTable);
      A.FFE.J(gradingPoint, A.MXI.J(A.HUJ.J(143017)));
      dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201316));
      A.LKE.J(dependency, (GradingPointDependencyOrientation) A.CUJ.J(201320));
      A.IKE.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(143099))));
      A.SKE.J(gradingPoint, dependency);
      A.ZFE.J(gradingPoint, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(gradingPoint, A.MXI.J(A.HUJ.J(143088)));
      A.AUV.J(gradingPointTable, gradingPoint);
      gradingPoint = A.SFE.J(gradingPointTable);
      A.FFE.J(gradingPoint, A.MXI.J(A.HUJ.J(143017)));
      dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201324));
      A.LKE.J(dependency, (GradingPointDependencyOrientation) A.CUJ.J(201328));
      A.IKE.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(143088))));
      A.SKE.J(gradingPoint, dependency);
      A.ZFE.J(gradingPoint, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(gradingPoint, A.MXI.J(A.HUJ.J(143099)));
      A.AUV.J(gradingPointTable, gradingPoint);
      // Points fourteen and fifteen set only the group, the shared A.ZFE.J value and their own
      // key, with no dependency. Their keys are still referenced elsewhere: by dimensioning four,
      // and by the seventh and eighth lines of the second single shape.
      gradingPoint = A.SFE.J(gradingPointTable);
      A.FFE.J(gradingPoint, A.MXI.J(A.HUJ.J(143017)));
      A.ZFE.J(gradingPoint, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(gradingPoint, A.MXI.J(A.HUJ.J(143132)));
      A.AUV.J(gradingPointTable, gradingPoint);
      gradingPoint = A.SFE.J(gradingPointTable);
      A.FFE.J(gradingPoint, A.MXI.J(A.HUJ.J(143017)));
      A.ZFE.J(gradingPoint, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(gradingPoint, A.MXI.J(A.HUJ.J(147419)));
      A.AUV.J(gradingPointTable, gradingPoint);
      // Point sixteen starts the 66262 group with the A.EFE.J flag and one dependency naming point
      // seventeen. Points seventeen to twenty-two then mirror the pattern of points eight to
      // thirteen.
      gradingPoint = A.SFE.J(gradingPointTable);
      A.FFE.J(gradingPoint, A.MXI.J(A.HUJ.J(66262)));
      A.ZFE.J(gradingPoint, A.NPY.J(A.HUJ.J(143297)));
      A.EFE.J(gradingPoint, A.CUJ.J(201332) != 0);
      dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201336));
      A.ZPF.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(143154))));
      A.SKE.J(gradingPoint, dependency);
      A.NWN.J(gradingPoint, A.MXI.J(A.HUJ.J(147430)));
      A.AUV.J(gradingPointTable, gradingPoint);
      gradingPoint = A.SFE.J(gradingPointTable);
      A.FFE.J(gradingPoint, A.MXI.J(A.HUJ.J(66262)));
      dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201340));
      A.LKE.J(dependency, (GradingPointDependencyOrientation) A.CUJ.J(201344));
      A.IKE.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(143165))));
      A.SKE.J(gradingPoint, dependency);
      A.ZFE.J(gradingPoint, A.NPY.J(A.HUJ.J(143297)));
      dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201348));
      A.ZPF.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(147430))));
      A.SKE.J(gradingPoint, dependency);
      A.NWN.J(gradingPoint, A.MXI.J(A.HUJ.J(143154)));
      A.AUV.J(gradingPointTable, gradingPoint);
      gradingPoint = A.SFE.J(gradingPointTable);
      A.FFE.J(gradingPoint, A.MXI.J(A.HUJ.J(66262)));
      dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201352));
      A.LKE.J(dependency, (GradingPointDependencyOrientation) A.CUJ.J(201356));
      A.IKE.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(143187))));
      A.SKE.J(gradingPoint, dependency);
      A.ZFE.J(gradingPoint, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(gradingPoint, A.MXI.J(A.HUJ.J(143176)));
      A.AUV.J(gradingPointTable, gradingPoint);
      gradingPoint = A.SFE.J(gradingPointTable);
      A.FFE.J(gradingPoint, A.MXI.J(A.HUJ.J(66262)));
      dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201360));
      A.LKE.J(dependency, (GradingPointDependencyOrientation) A.CUJ.J(201364));
      A.IKE.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(143154))));
      A.SKE.J(gradingPoint, dependency);
      A.ZFE.J(gradingPoint, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(gradingPoint, A.MXI.J(A.HUJ.J(143165)));
      A.AUV.J(gradingPointTable, gradingPoint);
      gradingPoint = A.SFE.J(gradingPointTable);
      A.FFE.J(gradingPoint, A.MXI.J(A.HUJ.J(66262)));
      dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201368));
      A.LKE.J(dependency, (GradingPointDependencyOrientation) A.CUJ.J(201372));
      A.IKE.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(143176))));
      A.SKE.J(gradingPoint, dependency);
      A.ZFE.J(gradingPoint, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(gradingPoint, A.MXI.J(A.HUJ.J(143187)));
      A.AUV.J(gradingPointTable, gradingPoint);
      gradingPoint = A.SFE.J(gradingPointTable);
      A.FFE.J(gradingPoint, A.MXI.J(A.HUJ.J(66262)));
      dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201376));
      A.LKE.J(dependency, (GradingPointDependencyOrientation) A.CUJ.J(201380));
      A.IKE.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(143209))));
      A.SKE.J(gradingPoint, dependency);
      A.ZFE.J(gradingPoint, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(gradingPoint, A.MXI.J(A.HUJ.J(143198)));
      A.AUV.J(gradingPointTable, gradingPoint);
      gradingPoint = A.SFE.J(gradingPointTable);
      A.FFE.J(gradingPoint, A.MXI.J(A.HUJ.J(66262)));
      dependency = A.QKE.J(gradingPoint, (GradingPointDependendyKind) A.CUJ.J(201384));
      A.LKE.J(dependency, (GradingPointDependencyOrientation) A.CUJ.J(201388));
      A.IKE.J(dependency, new Key16?(A.MXI.J(A.HUJ.J(143198))));
      A.SKE.J(gradingPoint, dependency);
      A.ZFE.J(gradingPoint, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(gradingPoint, A.MXI.J(A.HUJ.J(143209)));
      A.AUV.J(gradingPointTable, gradingPoint);
      // Points twenty-three and twenty-four, like fourteen and fifteen, carry no dependency. Their
      // keys are used by dimensioning five and by the last two lines of the third single shape.
      gradingPoint = A.SFE.J(gradingPointTable);
      A.FFE.J(gradingPoint, A.MXI.J(A.HUJ.J(66262)));
      A.ZFE.J(gradingPoint, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(gradingPoint, A.MXI.J(A.HUJ.J(143220)));
      A.AUV.J(gradingPointTable, gradingPoint);
      gradingPoint = A.SFE.J(gradingPointTable);
      A.FFE.J(gradingPoint, A.MXI.J(A.HUJ.J(66262)));
      A.ZFE.J(gradingPoint, A.NPY.J(A.HUJ.J(143297)));
      A.NWN.J(gradingPoint, A.MXI.J(A.HUJ.J(143286)));
      A.AUV.J(gradingPointTable, gradingPoint);
      // Two fabric-piece rows follow. They differ in their A.LTE.J key (grading point nine versus
      // point eighteen), in A.NWN.J (the 143017 versus the 66262 group value), in the A.YXE.J
      // text, and in their integer entries. Both share A.DSE.J and the three text-based row
      // values.
      ITableRefFabricPiece fabricPieceTable = A.VDI.J(A.SOX.J(shapeData));
      ITableItemRefFabricPiece fabricPiece = A.HLE.J(fabricPieceTable);
      // The shape kind and the linking-row position are integers cast to enums. A.CUJ.J(201392)
      // and A.CUJ.J(201396) are read independently for each piece.
      A.OSE.J(fabricPiece, (SingleShapeKind) A.CUJ.J(201392));
      A.NNI.J(fabricPiece, A.NPY.J(A.HUJ.J(143297)));
      A.LTE.J(fabricPiece, A.MXI.J(A.HUJ.J(143066)));
      A.DSE.J(fabricPiece, A.MXI.J(A.HUJ.J(143775)));
      A.YSE.J(fabricPiece, (LinkingRowPositionKind) A.CUJ.J(201396));
      // A.MFE.J is called twice on the same piece and each result is configured separately. The
      // first gets a flag and an A.HME.J value, and the second gets a flag and an A.PKE.J value.
      // Neither result is passed back to the piece by any call in this method.
      IProtectionRowsRef protectionRows = A.MFE.J(fabricPiece);
      A.HKE.J(protectionRows, A.CUJ.J(201400) != 0);
      A.HME.J(protectionRows, A.RNI.J(A.HUJ.J(145096)));
      protectionRows = A.MFE.J(fabricPiece);
      A.HKE.J(protectionRows, A.CUJ.J(201404) != 0);
      A.PKE.J(protectionRows, A.RNI.J(A.HUJ.J(145169)));
      A.ISE.J(fabricPiece, A.RNI.J(A.HUJ.J(145242)));
      A.NWN.J(fabricPiece, A.MXI.J(A.HUJ.J(143017)));
      A.YXE.J(fabricPiece, A.HUJ.J(147441));
      A.AUV.J(fabricPieceTable, fabricPiece);
      fabricPiece = A.HLE.J(fabricPieceTable);
      A.OSE.J(fabricPiece, (SingleShapeKind) A.CUJ.J(201408));
      A.NNI.J(fabricPiece, A.NPY.J(A.HUJ.J(143297)));
      A.LTE.J(fabricPiece, A.MXI.J(A.HUJ.J(143176)));
      A.DSE.J(fabricPiece, A.MXI.J(A.HUJ.J(143775)));
      A.YSE.J(fabricPiece, (LinkingRowPositionKind) A.CUJ.J(201412));
      protectionRows = A.MFE.J(fabricPiece);
      A.HKE.J(protectionRows, A.CUJ.J(201416) != 0);
      A.HME.J(protectionRows, A.RNI.J(A.HUJ.J(145096)));
      protectionRows = A.MFE.J(fabricPiece);
      A.HKE.J(protectionRows, A.CUJ.J(201420) != 0);
      A.PKE.J(protectionRows, A.RNI.J(A.HUJ.J(145169)));
      A.ISE.J(fabricPiece, A.RNI.J(A.HUJ.J(145242)));
      A.NWN.J(fabricPiece, A.MXI.J(A.HUJ.J(66262)));
      A.YXE.J(fabricPiece, A.HUJ.J(147526));
      A.AUV.J(fabricPieceTable, fabricPiece);
      // The custom metadata is looked up under the text A.HUJ.J(99419), the same text used as the
      // storage key at the end of this block.
      CustomMetaData metaData = A.EDI.J(A.VBJ.J(shapeData), A.HUJ.J(99419));
      // When the lookup returns null, a new CustomMetaData is created and given a flag and an
      // A.MTT.J() value. It is used here only to supply the key list read on the next step; it is
      // never passed to A.TNI.J itself.
      if (metaData == null)
      {
        CustomMetaData newMetaData = A.HMZ.J();
        A.XNI.J(newMetaData, A.CUJ.J(201424) != 0);
        A.WMZ.J(newMetaData, A.MTT.J());
        metaData = newMetaData;
      }
      // The `as` cast yields a List<Key16> only when the object returned by A.PMZ.J is one at
      // runtime. For any other type `keys` is null, and that null then flows into A.LTT.J and
      // A.WMZ.J.
      List<Key16> keys = A.PMZ.J(metaData) as List<Key16>;
      // Three Key16 values are built, each truncated to 16 bits like the reference keys above.
      // They are handed to A.LTT.J together with the existing list. This runs on every call, so
      // calling the method twice passes the same three keys in again.
      Key16[] addedKeys = new Key16[A.CUJ.J(201428)];
      addedKeys[A.CUJ.J(201432)] = new Key16((ushort) A.CUJ.J(201436));
      addedKeys[A.CUJ.J(201440)] = new Key16((ushort) A.CUJ.J(201444));
      addedKeys[A.CUJ.J(201448)] = new Key16((ushort) A.CUJ.J(201452));
      A.LTT.J(keys, addedKeys);
      IShapeMetaData shapeMetaData = A.VBJ.J(shapeData);
      string metaDataKey = A.HUJ.J(99419);
      // A fresh CustomMetaData is always built for storage, whichever object the lookup produced.
      // It receives its own flag and the same `keys` reference, and is then passed with A.TNI.J
      // under the lookup text.
      CustomMetaData updatedMetaData = A.HMZ.J();
      A.XNI.J(updatedMetaData, A.CUJ.J(201456) != 0);
      A.WMZ.J(updatedMetaData, keys);
      A.TNI.J(shapeMetaData, metaDataKey, updatedMetaData);
      // FirstOrDefault returns the first size whose A.SQX.J value A.LPY.J matches against the
      // shared Guid text. It returns null when no size matches, including when A.QQX.J yields an
      // empty sequence.
      IShapeSize shapeSize = A.QQX.J(shapeData).FirstOrDefault<IShapeSize>(size => A.LPY.J(A.SQX.J(size), A.NPY.J(A.HUJ.J(135272))));
      if (shapeSize == null)
      {
        // A missing size is created from shapeData and the A.HUJ.J(74325) text, then given a flag.
        // It is also given, through A.FQX.J, the same A.NPY.J value the predicate above compares
        // against.
        shapeSize = A.DVT.J(shapeData, A.HUJ.J(74325));
        A.KXI.J(shapeSize, A.CUJ.J(201460) != 0);
        A.FQX.J(shapeSize, A.NPY.J(A.HUJ.J(135272)));
      }
      // Any returns false for a size with no single shapes, so that case takes the create branch.
      // The three shape sections below each test for a different key. Each builds its shape in
      // full when the key is absent, and otherwise extends the shape it finds with the same number
      // of keys and lines.
      if (!A.UOX.J(shapeSize).Any<ISingleShape>(shape => A.KJHH.J(shape).Key == A.CUJ.J(447136)))
      {
        // A new single shape is created from shapeData and the chosen size. It is labelled through
        // A.RGE.J with the 74527 group value, the same value carried by grading points one to six
        // and dimensioning one.
        ISingleShape singleShape = A.TGE.J(shapeData, shapeSize);
        A.VGE.J(singleShape);
        A.JWE.J(singleShape, A.CUJ.J(201464), A.CUJ.J(201468));
        A.JGE.J(singleShape, (ShapeInputType) (byte) A.CUJ.J(201472));
        A.RGE.J(singleShape, A.MXI.J(A.HUJ.J(74527)));
        // The element gets a mirror type and four keys through A.BNZ.J. The branch that extends an
        // existing shape also adds four keys: two through A.ZTZ.J and two through A.BNZ.J.
        IShapeElement shapeElement = A.AZZ.J(singleShape);
        A.QJZ.J(shapeElement, (ShapeMirrorType) (byte) A.CUJ.J(201476));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(201480)));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(201484)));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(201488)));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(201492)));
        // The first shape gets four lines. Each line's A.NTZ.J key is a grading point's A.NWN.J
        // value from the 74527 group, taken in the order points one, two, four, five. Only the
        // first two lines call A.RYZ.J and configure the A.QVZ.J object.
        ITableRefShapeLine lineTable = A.IPE.J(singleShape);
        ITableItemRefShapeLine line = A.ONZ.J(lineTable);
        // The double cast first truncates the integer to a byte, so only its low eight bits reach
        // the enum. Every (byte) cast on the enum values in this method behaves the same way.
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(201496));
        A.RHZ.J(line, A.CUJ.J(201500));
        A.YHZ.J(line, A.CUJ.J(201504));
        A.WHZ.J(line, A.CUJ.J(201508));
        A.OWZ.J(line, A.CUJ.J(201512));
        A.GWZ.J(line, A.CUJ.acqt(201516));
        A.MWZ.J(line, A.CUJ.acqt(201524));
        A.EWZ.J(line, (ushort) A.CUJ.J(201532));
        A.RYZ.J(line, (ShapeMainLineType) (byte) A.CUJ.J(201536));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143651)));
        // A.QVZ.J(line) is called once for each of the three setters. The three settings only
        // accumulate if every call returns the same underlying object for the line.
        A.YNI.J(A.QVZ.J(line), A.CUJ.J(201540));
        A.VBF.J(A.QVZ.J(line), A.CUJ.J(201544));
        A.CBF.J(A.QVZ.J(line), A.CUJ.J(201548));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(144088)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(136345)));
        A.AUV.J(lineTable, line);
        // The second line also sets a LineLocation through A.GYZ.J. The first and second lines
        // share the main-line and A.QVZ.J settings but use different A.QXI.J texts.
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(201552));
        A.GYZ.J(line, (LineLocation) (byte) A.CUJ.J(201556));
        A.RHZ.J(line, A.CUJ.J(201560));
        A.YHZ.J(line, A.CUJ.J(201564));
        A.WHZ.J(line, A.CUJ.J(201568));
        A.OWZ.J(line, A.CUJ.J(201572));
        A.GWZ.J(line, A.CUJ.acqt(201576));
        A.MWZ.J(line, A.CUJ.acqt(201584));
        A.EWZ.J(line, (ushort) A.CUJ.J(201592));
        A.RYZ.J(line, (ShapeMainLineType) (byte) A.CUJ.J(201596));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143588)));
        A.YNI.J(A.QVZ.J(line), A.CUJ.J(201600));
        A.VBF.J(A.QVZ.J(line), A.CUJ.J(201604));
        A.CBF.J(A.QVZ.J(line), A.CUJ.J(201608));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(144099)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(136375)));
        A.AUV.J(lineTable, line);
        // The third and fourth lines have no main-line type and no A.QVZ.J settings. Their A.NWN.J
        // and A.NTZ.J keys differ from those of the first two, and their A.QXI.J texts repeat
        // those of lines one and two.
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(201612));
        A.RHZ.J(line, A.CUJ.J(201616));
        A.YHZ.J(line, A.CUJ.J(201620));
        A.WHZ.J(line, A.CUJ.J(201624));
        A.OWZ.J(line, A.CUJ.J(201628));
        A.GWZ.J(line, A.CUJ.acqt(201632));
        A.MWZ.J(line, A.CUJ.acqt(201640));
        A.EWZ.J(line, (ushort) A.CUJ.J(201648));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143744)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(144132)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(136345)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(201652));
        A.GYZ.J(line, (LineLocation) (byte) A.CUJ.J(201656));
        A.RHZ.J(line, A.CUJ.J(201660));
        A.YHZ.J(line, A.CUJ.J(201664));
        A.WHZ.J(line, A.CUJ.J(201668));
        A.OWZ.J(line, A.CUJ.J(201672));
        A.GWZ.J(line, A.CUJ.acqt(201676));
        A.MWZ.J(line, A.CUJ.acqt(201684));
        A.EWZ.J(line, (ushort) A.CUJ.J(201692));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143597)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(144143)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(136375)));
        A.AUV.J(lineTable, line);
      }
      else
      {
        // The existing shape is found again with a predicate on A.CUJ.J(447140), which is read
        // independently of the A.CUJ.J(447136) used in the Any check. When nothing matches,
        // FirstOrDefault returns null, and that null goes straight into A.AZZ.J.
        ISingleShape singleShape = A.UOX.J(shapeSize).FirstOrDefault<ISingleShape>(shape => A.KJHH.J(shape).Key == A.CUJ.J(447140));
        IShapeElement shapeElement = A.AZZ.J(singleShape);
        // Key16 must be a struct because it is wrapped in Key16? above, so FirstOrDefault returns
        // default(Key16) when no key passes. A key passes when its Key modulo one entry equals
        // another. For instance, with a divisor of 4 and remainder 1, keys 5 and 9 both pass and
        // the earlier one in the sequence wins.
        Key16 anchorKey = A.GJZ.J(shapeElement).FirstOrDefault<Key16>(key => key.Key % A.CUJ.J(447144) == A.CUJ.J(447148));
        // Each new key is passed together with the anchor found above and a flag. The two A.BNZ.J
        // calls that follow then add two more keys without an anchor.
        A.ZTZ.J(shapeElement, new Key16((ushort) A.CUJ.J(201696)), anchorKey, A.CUJ.J(201700) != 0);
        A.ZTZ.J(shapeElement, new Key16((ushort) A.CUJ.J(201704)), anchorKey, A.CUJ.J(201708) != 0);
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(201712)));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(201716)));
        // The four lines appended here repeat the create branch exactly in their A.NTZ.J, A.NWN.J
        // and A.QXI.J values. Only the numeric settings come from their own entries, so an
        // existing shape ends up with the same references as a newly created one.
        ITableRefShapeLine lineTable = A.IPE.J(singleShape);
        ITableItemRefShapeLine line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(201720));
        A.RHZ.J(line, A.CUJ.J(201724));
        A.YHZ.J(line, A.CUJ.J(201728));
        A.WHZ.J(line, A.CUJ.J(201732));
        A.OWZ.J(line, A.CUJ.J(201736));
        A.GWZ.J(line, A.CUJ.acqt(201740));
        A.MWZ.J(line, A.CUJ.acqt(201748));
        A.EWZ.J(line, (ushort) A.CUJ.J(201756));
        A.RYZ.J(line, (ShapeMainLineType) (byte) A.CUJ.J(201760));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143651)));
        A.YNI.J(A.QVZ.J(line), A.CUJ.J(201764));
        A.VBF.J(A.QVZ.J(line), A.CUJ.J(201768));
        A.CBF.J(A.QVZ.J(line), A.CUJ.J(201772));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(144088)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(136345)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(201776));
        A.GYZ.J(line, (LineLocation) (byte) A.CUJ.J(201780));
        A.RHZ.J(line, A.CUJ.J(201784));
        A.YHZ.J(line, A.CUJ.J(201788));
        A.WHZ.J(line, A.CUJ.J(201792));
        A.OWZ.J(line, A.CUJ.J(201796));
        A.GWZ.J(line, A.CUJ.acqt(201800));
        A.MWZ.J(line, A.CUJ.acqt(201808));
        A.EWZ.J(line, (ushort) A.CUJ.J(201816));
        A.RYZ.J(line, (ShapeMainLineType) (byte) A.CUJ.J(201820));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143588)));
        A.YNI.J(A.QVZ.J(line), A.CUJ.J(201824));
        A.VBF.J(A.QVZ.J(line), A.CUJ.J(201828));
        A.CBF.J(A.QVZ.J(line), A.CUJ.J(201832));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(144099)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(136375)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(201836));
        A.RHZ.J(line, A.CUJ.J(201840));
        A.YHZ.J(line, A.CUJ.J(201844));
        A.WHZ.J(line, A.CUJ.J(201848));
        A.OWZ.J(line, A.CUJ.J(201852));
        A.GWZ.J(line, A.CUJ.acqt(201856));
        A.MWZ.J(line, A.CUJ.acqt(201864));
        A.EWZ.J(line, (ushort) A.CUJ.J(201872));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143744)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(144132)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(136345)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(201876));
        A.GYZ.J(line, (LineLocation) (byte) A.CUJ.J(201880));
        A.RHZ.J(line, A.CUJ.J(201884));
        A.YHZ.J(line, A.CUJ.J(201888));
        A.WHZ.J(line, A.CUJ.J(201892));
        A.OWZ.J(line, A.CUJ.J(201896));
        A.GWZ.J(line, A.CUJ.acqt(201900));
        A.MWZ.J(line, A.CUJ.acqt(201908));
        A.EWZ.J(line, (ushort) A.CUJ.J(201916));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143597)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(144143)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(136375)));
        A.AUV.J(lineTable, line);
      }
      // The second shape belongs to the 143017 group. Both its branches give it eight lines and
      // two marks, and the lines name grading points eight to fifteen in order through A.NTZ.J.
      if (!A.UOX.J(shapeSize).Any<ISingleShape>(shape => A.KJHH.J(shape).Key == A.CUJ.J(447152)))
      {
        // A fresh single shape is created under the same size and labelled with the 143017 value.
        // Its element then receives eight keys through A.BNZ.J.
        ISingleShape singleShape = A.TGE.J(shapeData, shapeSize);
        A.VGE.J(singleShape);
        A.JWE.J(singleShape, A.CUJ.J(201920), A.CUJ.J(201924));
        A.JGE.J(singleShape, (ShapeInputType) (byte) A.CUJ.J(201928));
        A.RGE.J(singleShape, A.MXI.J(A.HUJ.J(143017)));
        IShapeElement shapeElement = A.AZZ.J(singleShape);
        A.QJZ.J(shapeElement, (ShapeMirrorType) (byte) A.CUJ.J(201932));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(201936)));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(201940)));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(201944)));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(201948)));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(201952)));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(201956)));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(201960)));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(201964)));
        ITableRefShapeLine lineTable = A.IPE.J(singleShape);
        // The lines alternate between two patterns. Lines without a LineLocation set only their
        // geometry, while lines with one also call A.GYZ.J. Lines two and four set the A.LOF.J
        // flag. Lines three to eight carry an A.QXI.J text; the first two lines carry none.
        ITableItemRefShapeLine line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(201968));
        A.RHZ.J(line, A.CUJ.J(201972));
        A.YHZ.J(line, A.CUJ.J(201976));
        A.WHZ.J(line, A.CUJ.J(201980));
        A.OWZ.J(line, A.CUJ.J(201984));
        A.GWZ.J(line, A.CUJ.acqt(201988));
        A.MWZ.J(line, A.CUJ.acqt(201996));
        A.EWZ.J(line, (ushort) A.CUJ.J(202004));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143044)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(141905)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(202008));
        A.RHZ.J(line, A.CUJ.J(202012));
        A.YHZ.J(line, A.CUJ.J(202016));
        A.WHZ.J(line, A.CUJ.J(202020));
        A.OWZ.J(line, A.CUJ.J(202024));
        A.GWZ.J(line, A.CUJ.acqt(202028));
        A.MWZ.J(line, A.CUJ.acqt(202036));
        A.EWZ.J(line, (ushort) A.CUJ.J(202044));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143066)));
        A.LOF.J(line, A.CUJ.J(202048) != 0);
        A.NWN.J(line, A.MXI.J(A.HUJ.J(141965)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(202052));
        A.GYZ.J(line, (LineLocation) (byte) A.CUJ.J(202056));
        A.RHZ.J(line, A.CUJ.J(202060));
        A.YHZ.J(line, A.CUJ.J(202064));
        A.WHZ.J(line, A.CUJ.J(202068));
        A.OWZ.J(line, A.CUJ.J(202072));
        A.GWZ.J(line, A.CUJ.acqt(202076));
        A.MWZ.J(line, A.CUJ.acqt(202084));
        A.EWZ.J(line, (ushort) A.CUJ.J(202092));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143055)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(141935)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(141946)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(202096));
        A.GYZ.J(line, (LineLocation) (byte) A.CUJ.J(202100));
        A.RHZ.J(line, A.CUJ.J(202104));
        A.YHZ.J(line, A.CUJ.J(202108));
        A.WHZ.J(line, A.CUJ.J(202112));
        A.OWZ.J(line, A.CUJ.J(202116));
        A.GWZ.J(line, A.CUJ.acqt(202120));
        A.MWZ.J(line, A.CUJ.acqt(202128));
        A.EWZ.J(line, (ushort) A.CUJ.J(202136));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143077)));
        A.LOF.J(line, A.CUJ.J(202140) != 0);
        A.NWN.J(line, A.MXI.J(A.HUJ.J(141976)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(141946)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(202144));
        A.RHZ.J(line, A.CUJ.J(202148));
        A.YHZ.J(line, A.CUJ.J(202152));
        A.WHZ.J(line, A.CUJ.J(202156));
        A.OWZ.J(line, A.CUJ.J(202160));
        A.GWZ.J(line, A.CUJ.acqt(202164));
        A.MWZ.J(line, A.CUJ.acqt(202172));
        A.EWZ.J(line, (ushort) A.CUJ.J(202180));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143088)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(144173)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(135659)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(202184));
        A.GYZ.J(line, (LineLocation) (byte) A.CUJ.J(202188));
        A.RHZ.J(line, A.CUJ.J(202192));
        A.YHZ.J(line, A.CUJ.J(202196));
        A.WHZ.J(line, A.CUJ.J(202200));
        A.OWZ.J(line, A.CUJ.J(202204));
        A.GWZ.J(line, A.CUJ.acqt(202208));
        A.MWZ.J(line, A.CUJ.acqt(202216));
        A.EWZ.J(line, (ushort) A.CUJ.J(202224));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143099)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(144203)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(135719)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(202228));
        A.RHZ.J(line, A.CUJ.J(202232));
        A.YHZ.J(line, A.CUJ.J(202236));
        A.WHZ.J(line, A.CUJ.J(202240));
        A.OWZ.J(line, A.CUJ.J(202244));
        A.GWZ.J(line, A.CUJ.acqt(202248));
        A.MWZ.J(line, A.CUJ.acqt(202256));
        A.EWZ.J(line, (ushort) A.CUJ.J(202264));
        // The seventh line is the only one here to set a main-line type together with an extra
        // Key16 through A.EUE.J. That key is truncated to 16 bits the same way as the element
        // keys.
        A.RYZ.J(line, (ShapeMainLineType) (byte) A.CUJ.J(202268));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143132)));
        A.EUE.J(line, new Key16((ushort) A.CUJ.J(202272)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(145653)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(136345)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(202276));
        A.GYZ.J(line, (LineLocation) (byte) A.CUJ.J(202280));
        A.RHZ.J(line, A.CUJ.J(202284));
        A.YHZ.J(line, A.CUJ.J(202288));
        A.WHZ.J(line, A.CUJ.J(202292));
        A.OWZ.J(line, A.CUJ.J(202296));
        A.GWZ.J(line, A.CUJ.acqt(202300));
        A.MWZ.J(line, A.CUJ.acqt(202308));
        A.EWZ.J(line, (ushort) A.CUJ.J(202316));
        A.RYZ.J(line, (ShapeMainLineType) (byte) A.CUJ.J(202320));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(147419)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(145664)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(136375)));
        A.AUV.J(lineTable, line);
        // The mark table comes from the same single shape as the line table above. The first mark
        // names point seven, the group's first grading point, through A.NTZ.J, and takes its
        // content from A.SXR.J of a text.
        ITableRefShapeMark markTable = A.GGE.J(singleShape);
        ITableItemRefShapeMark mark = A.AUE.J(markTable);
        A.LTZ.J(mark, (ShapeSide) (byte) A.CUJ.J(202324));
        A.MOF.J(mark, A.CUJ.J(202328));
        A.NTZ.J(mark, A.MXI.J(A.HUJ.J(147408)));
        A.KOF.J(mark, (MarkContentKind) (byte) A.CUJ.J(202332));
        A.YQF.J(mark, A.SXR.J(A.HUJ.J(141987)));
        A.NWN.J(mark, A.MXI.J(A.HUJ.J(66254)));
        A.AUV.J(markTable, mark);
        // The second mark sets a kind, a line position and an A.RNI.J value. It also gets a double
        // position built from two A.CUJ.acqt values and an integer position built from two A.CUJ.J
        // values. Its A.NTZ.J and A.NWN.J values are shared with the matching mark of the third
        // shape.
        mark = A.AUE.J(markTable);
        A.WUE.J(mark, (ShapeMarkKind) (byte) A.CUJ.J(202336));
        A.QOF.J(mark, (ShapeMarkLinePos) (byte) A.CUJ.J(202340));
        A.QBX.J(mark, A.RNI.J(A.HUJ.J(145686)));
        A.MOF.J(mark, A.CUJ.J(202344));
        A.GTZ.J(mark, new Position<double>(A.CUJ.acqt(202348), A.CUJ.acqt(202356)));
        A.NTZ.J(mark, A.MXI.J(A.HUJ.J(62417)));
        A.MTZ.J(mark, new Position<int>(A.CUJ.J(202364), A.CUJ.J(202368)));
        A.NWN.J(mark, A.MXI.J(A.HUJ.J(142479)));
        A.AUV.J(markTable, mark);
      }
      else
      {
        // When the second shape already exists, it is extended instead of rebuilt. It is located
        // by key, and an anchor key is found the same way as for the first shape; if no key passes
        // the modulo test, the anchor is default(Key16).
        ISingleShape singleShape = A.UOX.J(shapeSize).FirstOrDefault<ISingleShape>(shape => A.KJHH.J(shape).Key == A.CUJ.J(447156));
        IShapeElement shapeElement = A.AZZ.J(singleShape);
        Key16 anchorKey = A.GJZ.J(shapeElement).FirstOrDefault<Key16>(key => key.Key % A.CUJ.J(447160) == A.CUJ.J(447164));
        // Four keys are added relative to the anchor and four more without one. That makes eight,
        // the same count the create branch adds through A.BNZ.J alone.
        A.ZTZ.J(shapeElement, new Key16((ushort) A.CUJ.J(202372)), anchorKey, A.CUJ.J(202376) != 0);
        A.ZTZ.J(shapeElement, new Key16((ushort) A.CUJ.J(202380)), anchorKey, A.CUJ.J(202384) != 0);
        A.ZTZ.J(shapeElement, new Key16((ushort) A.CUJ.J(202388)), anchorKey, A.CUJ.J(202392) != 0);
        A.ZTZ.J(shapeElement, new Key16((ushort) A.CUJ.J(202396)), anchorKey, A.CUJ.J(202400) != 0);
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(202404)));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(202408)));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(202412)));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(202416)));
        // The eight lines and two marks that follow repeat the create branch's key and text values
        // one for one. Changing a reference in one branch without the other makes new and existing
        // shapes diverge.
        ITableRefShapeLine lineTable = A.IPE.J(singleShape);
        ITableItemRefShapeLine line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(202420));
        A.RHZ.J(line, A.CUJ.J(202424));
        A.YHZ.J(line, A.CUJ.J(202428));
        A.WHZ.J(line, A.CUJ.J(202432));
        A.OWZ.J(line, A.CUJ.J(202436));
        A.GWZ.J(line, A.CUJ.acqt(202440));
        A.MWZ.J(line, A.CUJ.acqt(202448));
        A.EWZ.J(line, (ushort) A.CUJ.J(202456));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143044)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(141905)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(202460));
        A.RHZ.J(line, A.CUJ.J(202464));
        A.YHZ.J(line, A.CUJ.J(202468));
        A.WHZ.J(line, A.CUJ.J(202472));
        A.OWZ.J(line, A.CUJ.J(202476));
        A.GWZ.J(line, A.CUJ.acqt(202480));
        A.MWZ.J(line, A.CUJ.acqt(202488));
        A.EWZ.J(line, (ushort) A.CUJ.J(202496));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143066)));
        A.LOF.J(line, A.CUJ.J(202500) != 0);
        A.NWN.J(line, A.MXI.J(A.HUJ.J(141965)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(202504));
        A.GYZ.J(line, (LineLocation) (byte) A.CUJ.J(202508));
        A.RHZ.J(line, A.CUJ.J(202512));
        A.YHZ.J(line, A.CUJ.J(202516));
        A.WHZ.J(line, A.CUJ.J(202520));
        A.OWZ.J(line, A.CUJ.J(202524));
        A.GWZ.J(line, A.CUJ.acqt(202528));
        A.MWZ.J(line, A.CUJ.acqt(202536));
        A.EWZ.J(line, (ushort) A.CUJ.J(202544));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143055)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(141935)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(141946)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(202548));
        A.GYZ.J(line, (LineLocation) (byte) A.CUJ.J(202552));
        A.RHZ.J(line, A.CUJ.J(202556));
        A.YHZ.J(line, A.CUJ.J(202560));
        A.WHZ.J(line, A.CUJ.J(202564));
        A.OWZ.J(line, A.CUJ.J(202568));
        A.GWZ.J(line, A.CUJ.acqt(202572));
        A.MWZ.J(line, A.CUJ.acqt(202580));
        A.EWZ.J(line, (ushort) A.CUJ.J(202588));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143077)));
        A.LOF.J(line, A.CUJ.J(202592) != 0);
        A.NWN.J(line, A.MXI.J(A.HUJ.J(141976)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(141946)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(202596));
        A.RHZ.J(line, A.CUJ.J(202600));
        A.YHZ.J(line, A.CUJ.J(202604));
        A.WHZ.J(line, A.CUJ.J(202608));
        A.OWZ.J(line, A.CUJ.J(202612));
        A.GWZ.J(line, A.CUJ.acqt(202616));
        A.MWZ.J(line, A.CUJ.acqt(202624));
        A.EWZ.J(line, (ushort) A.CUJ.J(202632));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143088)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(144173)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(135659)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(202636));
        A.GYZ.J(line, (LineLocation) (byte) A.CUJ.J(202640));
        A.RHZ.J(line, A.CUJ.J(202644));
        A.YHZ.J(line, A.CUJ.J(202648));
        A.WHZ.J(line, A.CUJ.J(202652));
        A.OWZ.J(line, A.CUJ.J(202656));
        A.GWZ.J(line, A.CUJ.acqt(202660));
        A.MWZ.J(line, A.CUJ.acqt(202668));
        A.EWZ.J(line, (ushort) A.CUJ.J(202676));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143099)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(144203)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(135719)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(202680));
        A.RHZ.J(line, A.CUJ.J(202684));
        A.YHZ.J(line, A.CUJ.J(202688));
        A.WHZ.J(line, A.CUJ.J(202692));
        A.OWZ.J(line, A.CUJ.J(202696));
        A.GWZ.J(line, A.CUJ.acqt(202700));
        A.MWZ.J(line, A.CUJ.acqt(202708));
        A.EWZ.J(line, (ushort) A.CUJ.J(202716));
        A.RYZ.J(line, (ShapeMainLineType) (byte) A.CUJ.J(202720));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143132)));
        A.EUE.J(line, new Key16((ushort) A.CUJ.J(202724)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(145653)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(136345)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(202728));
        A.GYZ.J(line, (LineLocation) (byte) A.CUJ.J(202732));
        A.RHZ.J(line, A.CUJ.J(202736));
        A.YHZ.J(line, A.CUJ.J(202740));
        A.WHZ.J(line, A.CUJ.J(202744));
        A.OWZ.J(line, A.CUJ.J(202748));
        A.GWZ.J(line, A.CUJ.acqt(202752));
        A.MWZ.J(line, A.CUJ.acqt(202760));
        A.EWZ.J(line, (ushort) A.CUJ.J(202768));
        A.RYZ.J(line, (ShapeMainLineType) (byte) A.CUJ.J(202772));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(147419)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(145664)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(136375)));
        A.AUV.J(lineTable, line);
        ITableRefShapeMark markTable = A.GGE.J(singleShape);
        ITableItemRefShapeMark mark = A.AUE.J(markTable);
        A.LTZ.J(mark, (ShapeSide) (byte) A.CUJ.J(202776));
        A.MOF.J(mark, A.CUJ.J(202780));
        A.NTZ.J(mark, A.MXI.J(A.HUJ.J(147408)));
        A.KOF.J(mark, (MarkContentKind) (byte) A.CUJ.J(202784));
        A.YQF.J(mark, A.SXR.J(A.HUJ.J(141987)));
        A.NWN.J(mark, A.MXI.J(A.HUJ.J(66254)));
        A.AUV.J(markTable, mark);
        mark = A.AUE.J(markTable);
        A.WUE.J(mark, (ShapeMarkKind) (byte) A.CUJ.J(202788));
        A.QOF.J(mark, (ShapeMarkLinePos) (byte) A.CUJ.J(202792));
        A.QBX.J(mark, A.RNI.J(A.HUJ.J(145686)));
        A.MOF.J(mark, A.CUJ.J(202796));
        A.GTZ.J(mark, new Position<double>(A.CUJ.acqt(202800), A.CUJ.acqt(202808)));
        A.NTZ.J(mark, A.MXI.J(A.HUJ.J(62417)));
        A.MTZ.J(mark, new Position<int>(A.CUJ.J(202816), A.CUJ.J(202820)));
        A.NWN.J(mark, A.MXI.J(A.HUJ.J(142479)));
        A.AUV.J(markTable, mark);
      }
      // The third shape mirrors the second but belongs to the 66262 group. Its eight lines name
      // grading points seventeen to twenty-four through A.NTZ.J, and its first mark names point
      // sixteen.
      if (!A.UOX.J(shapeSize).Any<ISingleShape>(shape => A.KJHH.J(shape).Key == A.CUJ.J(447168)))
      {
        // The shape is created the same way as the other two and labelled with the 66262 value,
        // the group shared by dimensionings three and five and by the second fabric piece.
        ISingleShape singleShape = A.TGE.J(shapeData, shapeSize);
        A.VGE.J(singleShape);
        A.JWE.J(singleShape, A.CUJ.J(202824), A.CUJ.J(202828));
        A.JGE.J(singleShape, (ShapeInputType) (byte) A.CUJ.J(202832));
        A.RGE.J(singleShape, A.MXI.J(A.HUJ.J(66262)));
        IShapeElement shapeElement = A.AZZ.J(singleShape);
        A.QJZ.J(shapeElement, (ShapeMirrorType) (byte) A.CUJ.J(202836));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(202840)));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(202844)));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(202848)));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(202852)));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(202856)));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(202860)));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(202864)));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(202868)));
        ITableRefShapeLine lineTable = A.IPE.J(singleShape);
        ITableItemRefShapeLine line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(202872));
        A.RHZ.J(line, A.CUJ.J(202876));
        A.YHZ.J(line, A.CUJ.J(202880));
        A.WHZ.J(line, A.CUJ.J(202884));
        A.OWZ.J(line, A.CUJ.J(202888));
        A.GWZ.J(line, A.CUJ.acqt(202892));
        A.MWZ.J(line, A.CUJ.acqt(202900));
        A.EWZ.J(line, (ushort) A.CUJ.J(202908));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143154)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(141905)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(202912));
        A.RHZ.J(line, A.CUJ.J(202916));
        A.YHZ.J(line, A.CUJ.J(202920));
        A.WHZ.J(line, A.CUJ.J(202924));
        A.OWZ.J(line, A.CUJ.J(202928));
        A.GWZ.J(line, A.CUJ.acqt(202932));
        A.MWZ.J(line, A.CUJ.acqt(202940));
        A.EWZ.J(line, (ushort) A.CUJ.J(202948));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143176)));
        A.LOF.J(line, A.CUJ.J(202952) != 0);
        A.NWN.J(line, A.MXI.J(A.HUJ.J(141965)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(202956));
        A.GYZ.J(line, (LineLocation) (byte) A.CUJ.J(202960));
        A.RHZ.J(line, A.CUJ.J(202964));
        A.YHZ.J(line, A.CUJ.J(202968));
        A.WHZ.J(line, A.CUJ.J(202972));
        A.OWZ.J(line, A.CUJ.J(202976));
        A.GWZ.J(line, A.CUJ.acqt(202980));
        A.MWZ.J(line, A.CUJ.acqt(202988));
        A.EWZ.J(line, (ushort) A.CUJ.J(202996));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143165)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(141935)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(141946)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(203000));
        A.GYZ.J(line, (LineLocation) (byte) A.CUJ.J(203004));
        A.RHZ.J(line, A.CUJ.J(203008));
        A.YHZ.J(line, A.CUJ.J(203012));
        A.WHZ.J(line, A.CUJ.J(203016));
        A.OWZ.J(line, A.CUJ.J(203020));
        A.GWZ.J(line, A.CUJ.acqt(203024));
        A.MWZ.J(line, A.CUJ.acqt(203032));
        A.EWZ.J(line, (ushort) A.CUJ.J(203040));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143187)));
        A.LOF.J(line, A.CUJ.J(203044) != 0);
        A.NWN.J(line, A.MXI.J(A.HUJ.J(141976)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(141946)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(203048));
        A.RHZ.J(line, A.CUJ.J(203052));
        A.YHZ.J(line, A.CUJ.J(203056));
        A.WHZ.J(line, A.CUJ.J(203060));
        A.OWZ.J(line, A.CUJ.J(203064));
        A.GWZ.J(line, A.CUJ.acqt(203068));
        A.MWZ.J(line, A.CUJ.acqt(203076));
        A.EWZ.J(line, (ushort) A.CUJ.J(203084));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143198)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(144173)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(135659)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(203088));
        A.GYZ.J(line, (LineLocation) (byte) A.CUJ.J(203092));
        A.RHZ.J(line, A.CUJ.J(203096));
        A.YHZ.J(line, A.CUJ.J(203100));
        A.WHZ.J(line, A.CUJ.J(203104));
        A.OWZ.J(line, A.CUJ.J(203108));
        A.GWZ.J(line, A.CUJ.acqt(203112));
        A.MWZ.J(line, A.CUJ.acqt(203120));
        A.EWZ.J(line, (ushort) A.CUJ.J(203128));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143209)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(144203)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(135719)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(203132));
        A.RHZ.J(line, A.CUJ.J(203136));
        A.YHZ.J(line, A.CUJ.J(203140));
        A.WHZ.J(line, A.CUJ.J(203144));
        A.OWZ.J(line, A.CUJ.J(203148));
        A.GWZ.J(line, A.CUJ.acqt(203152));
        A.MWZ.J(line, A.CUJ.acqt(203160));
        A.EWZ.J(line, (ushort) A.CUJ.J(203168));
        A.RYZ.J(line, (ShapeMainLineType) (byte) A.CUJ.J(203172));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143220)));
        A.EUE.J(line, new Key16((ushort) A.CUJ.J(203176)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(145653)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(136345)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(203180));
        A.GYZ.J(line, (LineLocation) (byte) A.CUJ.J(203184));
        A.RHZ.J(line, A.CUJ.J(203188));
        A.YHZ.J(line, A.CUJ.J(203192));
        A.WHZ.J(line, A.CUJ.J(203196));
        A.OWZ.J(line, A.CUJ.J(203200));
        A.GWZ.J(line, A.CUJ.acqt(203204));
        A.MWZ.J(line, A.CUJ.acqt(203212));
        A.EWZ.J(line, (ushort) A.CUJ.J(203220));
        A.RYZ.J(line, (ShapeMainLineType) (byte) A.CUJ.J(203224));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143286)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(145664)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(136375)));
        A.AUV.J(lineTable, line);
        // The first mark reuses the same A.SXR.J text and A.NWN.J value as in the second shape.
        // Only its side, its numeric value and its A.NTZ.J target (point sixteen) differ.
        ITableRefShapeMark markTable = A.GGE.J(singleShape);
        ITableItemRefShapeMark mark = A.AUE.J(markTable);
        A.LTZ.J(mark, (ShapeSide) (byte) A.CUJ.J(203228));
        A.MOF.J(mark, A.CUJ.J(203232));
        A.NTZ.J(mark, A.MXI.J(A.HUJ.J(147430)));
        A.KOF.J(mark, (MarkContentKind) (byte) A.CUJ.J(203236));
        A.YQF.J(mark, A.SXR.J(A.HUJ.J(141987)));
        A.NWN.J(mark, A.MXI.J(A.HUJ.J(66254)));
        A.AUV.J(markTable, mark);
        mark = A.AUE.J(markTable);
        A.WUE.J(mark, (ShapeMarkKind) (byte) A.CUJ.J(203240));
        A.QOF.J(mark, (ShapeMarkLinePos) (byte) A.CUJ.J(203244));
        A.QBX.J(mark, A.RNI.J(A.HUJ.J(145686)));
        A.MOF.J(mark, A.CUJ.J(203248));
        A.GTZ.J(mark, new Position<double>(A.CUJ.acqt(203252), A.CUJ.acqt(203260)));
        A.NTZ.J(mark, A.MXI.J(A.HUJ.J(62417)));
        A.MTZ.J(mark, new Position<int>(A.CUJ.J(203268), A.CUJ.J(203272)));
        A.NWN.J(mark, A.MXI.J(A.HUJ.J(142479)));
        A.AUV.J(markTable, mark);
      }
      else
      {
        // The existing third shape is extended the same way as the second: an anchor from the
        // modulo test, four keys placed against it, four keys added plainly, then eight lines and
        // two marks matching the create branch.
        ISingleShape singleShape = A.UOX.J(shapeSize).FirstOrDefault<ISingleShape>(shape => A.KJHH.J(shape).Key == A.CUJ.J(447172));
        IShapeElement shapeElement = A.AZZ.J(singleShape);
        // As in the other two shapes, a key list with no qualifying entry yields default(Key16)
        // here. That default value is then passed as the anchor to all four A.ZTZ.J calls.
        Key16 anchorKey = A.GJZ.J(shapeElement).FirstOrDefault<Key16>(key => key.Key % A.CUJ.J(447176) == A.CUJ.J(447180));
        A.ZTZ.J(shapeElement, new Key16((ushort) A.CUJ.J(203276)), anchorKey, A.CUJ.J(203280) != 0);
        A.ZTZ.J(shapeElement, new Key16((ushort) A.CUJ.J(203284)), anchorKey, A.CUJ.J(203288) != 0);
        A.ZTZ.J(shapeElement, new Key16((ushort) A.CUJ.J(203292)), anchorKey, A.CUJ.J(203296) != 0);
        A.ZTZ.J(shapeElement, new Key16((ushort) A.CUJ.J(203300)), anchorKey, A.CUJ.J(203304) != 0);
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(203308)));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(203312)));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(203316)));
        A.BNZ.J(shapeElement, new Key16((ushort) A.CUJ.J(203320)));
        ITableRefShapeLine lineTable = A.IPE.J(singleShape);
        ITableItemRefShapeLine line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(203324));
        A.RHZ.J(line, A.CUJ.J(203328));
        A.YHZ.J(line, A.CUJ.J(203332));
        A.WHZ.J(line, A.CUJ.J(203336));
        A.OWZ.J(line, A.CUJ.J(203340));
        A.GWZ.J(line, A.CUJ.acqt(203344));
        A.MWZ.J(line, A.CUJ.acqt(203352));
        A.EWZ.J(line, (ushort) A.CUJ.J(203360));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143154)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(141905)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(203364));
        A.RHZ.J(line, A.CUJ.J(203368));
        A.YHZ.J(line, A.CUJ.J(203372));
        A.WHZ.J(line, A.CUJ.J(203376));
        A.OWZ.J(line, A.CUJ.J(203380));
        A.GWZ.J(line, A.CUJ.acqt(203384));
        A.MWZ.J(line, A.CUJ.acqt(203392));
        A.EWZ.J(line, (ushort) A.CUJ.J(203400));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143176)));
        A.LOF.J(line, A.CUJ.J(203404) != 0);
        A.NWN.J(line, A.MXI.J(A.HUJ.J(141965)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(203408));
        A.GYZ.J(line, (LineLocation) (byte) A.CUJ.J(203412));
        A.RHZ.J(line, A.CUJ.J(203416));
        A.YHZ.J(line, A.CUJ.J(203420));
        A.WHZ.J(line, A.CUJ.J(203424));
        A.OWZ.J(line, A.CUJ.J(203428));
        A.GWZ.J(line, A.CUJ.acqt(203432));
        A.MWZ.J(line, A.CUJ.acqt(203440));
        A.EWZ.J(line, (ushort) A.CUJ.J(203448));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143165)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(141935)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(141946)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(203452));
        A.GYZ.J(line, (LineLocation) (byte) A.CUJ.J(203456));
        A.RHZ.J(line, A.CUJ.J(203460));
        A.YHZ.J(line, A.CUJ.J(203464));
        A.WHZ.J(line, A.CUJ.J(203468));
        A.OWZ.J(line, A.CUJ.J(203472));
        A.GWZ.J(line, A.CUJ.acqt(203476));
        A.MWZ.J(line, A.CUJ.acqt(203484));
        A.EWZ.J(line, (ushort) A.CUJ.J(203492));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143187)));
        A.LOF.J(line, A.CUJ.J(203496) != 0);
        A.NWN.J(line, A.MXI.J(A.HUJ.J(141976)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(141946)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(203500));
        A.RHZ.J(line, A.CUJ.J(203504));
        A.YHZ.J(line, A.CUJ.J(203508));
        A.WHZ.J(line, A.CUJ.J(203512));
        A.OWZ.J(line, A.CUJ.J(203516));
        A.GWZ.J(line, A.CUJ.acqt(203520));
        A.MWZ.J(line, A.CUJ.acqt(203528));
        A.EWZ.J(line, (ushort) A.CUJ.J(203536));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143198)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(144173)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(135659)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(203540));
        A.GYZ.J(line, (LineLocation) (byte) A.CUJ.J(203544));
        A.RHZ.J(line, A.CUJ.J(203548));
        A.YHZ.J(line, A.CUJ.J(203552));
        A.WHZ.J(line, A.CUJ.J(203556));
        A.OWZ.J(line, A.CUJ.J(203560));
        A.GWZ.J(line, A.CUJ.acqt(203564));
        A.MWZ.J(line, A.CUJ.acqt(203572));
        A.EWZ.J(line, (ushort) A.CUJ.J(203580));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143209)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(144203)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(135719)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(203584));
        A.RHZ.J(line, A.CUJ.J(203588));
        A.YHZ.J(line, A.CUJ.J(203592));
        A.WHZ.J(line, A.CUJ.J(203596));
        A.OWZ.J(line, A.CUJ.J(203600));
        A.GWZ.J(line, A.CUJ.acqt(203604));
        A.MWZ.J(line, A.CUJ.acqt(203612));
        A.EWZ.J(line, (ushort) A.CUJ.J(203620));
        A.RYZ.J(line, (ShapeMainLineType) (byte) A.CUJ.J(203624));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143220)));
        A.EUE.J(line, new Key16((ushort) A.CUJ.J(203628)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(145653)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(136345)));
        A.AUV.J(lineTable, line);
        line = A.ONZ.J(lineTable);
        A.RNZ.J(line, (ShapeCurveType) (byte) A.CUJ.J(203632));
        A.GYZ.J(line, (LineLocation) (byte) A.CUJ.J(203636));
        A.RHZ.J(line, A.CUJ.J(203640));
        A.YHZ.J(line, A.CUJ.J(203644));
        A.WHZ.J(line, A.CUJ.J(203648));
        A.OWZ.J(line, A.CUJ.J(203652));
        A.GWZ.J(line, A.CUJ.acqt(203656));
        A.MWZ.J(line, A.CUJ.acqt(203664));
        A.EWZ.J(line, (ushort) A.CUJ.J(203672));
        A.RYZ.J(line, (ShapeMainLineType) (byte) A.CUJ.J(203676));
        A.NTZ.J(line, A.MXI.J(A.HUJ.J(143286)));
        A.NWN.J(line, A.MXI.J(A.HUJ.J(145664)));
        A.QXI.J(line, A.PCI.J(A.HUJ.J(136375)));
        A.AUV.J(lineTable, line);
        // These are the last rows written. Once the second mark goes to its table, the method
        // ends; the shape size, the metadata entry and every table have received their share of
        // the template.
        ITableRefShapeMark markTable = A.GGE.J(singleShape);
        ITableItemRefShapeMark mark = A.AUE.J(markTable);
        A.LTZ.J(mark, (ShapeSide) (byte) A.CUJ.J(203680));
        A.MOF.J(mark, A.CUJ.J(203684));
        A.NTZ.J(mark, A.MXI.J(A.HUJ.J(147430)));
        A.KOF.J(mark, (MarkContentKind) (byte) A.CUJ.J(203688));
        A.YQF.J(mark, A.SXR.J(A.HUJ.J(141987)));
        A.NWN.J(mark, A.MXI.J(A.HUJ.J(66254)));
        A.AUV.J(markTable, mark);
        mark = A.AUE.J(markTable);
        A.WUE.J(mark, (ShapeMarkKind) (byte) A.CUJ.J(203692));
        A.QOF.J(mark, (ShapeMarkLinePos) (byte) A.CUJ.J(203696));
        A.QBX.J(mark, A.RNI.J(A.HUJ.J(145686)));
        A.MOF.J(mark, A.CUJ.J(203700));
        A.GTZ.J(mark, new Position<double>(A.CUJ.acqt(203704), A.CUJ.acqt(203712)));
        A.NTZ.J(mark, A.MXI.J(A.HUJ.J(62417)));
        A.MTZ.J(mark, new Position<int>(A.CUJ.J(203720), A.CUJ.J(203724)));
        A.NWN.J(mark, A.MXI.J(A.HUJ.J(142479)));
        A.AUV.J(markTable, mark);
      }
    }
  }
}
