/*
 * Fills one IShapeData with a fixed template. It sets the language, appends rows to the
 * measurement, formula, dimensioning, grading point and fabric piece tables of shapeData.Grading,
 * merges 32 keys into a custom metadata path, and then adds or extends three shapes on one base
 * size. The class has no fields, so all working state lives in locals of SetTemplateData and in
 * the objects it writes. Rows in different tables are tied to each other through keys built from
 * matching integer arguments. Each shape block looks for an existing shape first, then either
 * builds it or extends the one it finds.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.Data.Templates
{
  /// <summary>
  /// Template setter based on the 3.1 TELROZO data
  /// </summary>
  public sealed class TelrozoTemplateSetter31basicData : ITelrozoTemplateSetter

  {
    /// <summary>
    /// Takes no arguments and stores nothing. Since the class has no fields, one instance can serve
    /// any number of SetTemplateData calls, and no call leaves state behind on it.
    /// </summary>
    public TelrozoTemplateSetter31basicData()
    {
    }

    /// <summary>
    /// Writes the template into shapeData in a fixed order: grading tables first, then the custom
    /// path metadata, then the shapes. shapeData is dereferenced in the first statement, so a null
    /// argument throws NullReferenceException before anything is written. No step checks the tables
    /// for rows that are already there. Only the custom path lookup and the three shape blocks look
    /// at what shapeData already holds before they write.
    /// </summary>
    public void SetTemplateData(IShapeData shapeData)
    {
      // The argument 135272 here is the same one every ShapeSizeId Guid below is parsed from. It
      // is also the one the base size lookup compares TypeDescriptionId against. If it is edited
      // in one place, the other places should be edited to match.
      shapeData.SetLanguage(A.NPY.J(A.HUJ.J(135272)));

      // Measurement
      ITableRefMeasurement measurementTable = shapeData.Grading.TableMeasurement;
      // The item and value locals are reused for all 22 measurement rows. Each row reassigns both
      // from a fresh item before touching any field, so nothing set for one row reaches the next
      // through these variables.
      ITableItemRefMeasurement measurementItem;
      ISizeSpecificMeasurementOrFormulaData measurementValue;

      // Every measurement row runs the same steps in the same order. It takes an item from the
      // parameterless Append and sets its flag, type, Key and Description. It reads the
      // size-specific value with Value(), sets ShapeSizeId and LengthInCm on it, and passes it
      // back with Value(measurementValue). Finally it hands the finished item to
      // Append(measurementItem). Because the value is written back before the item is appended,
      // the appended item already carries its length.
      measurementItem = measurementTable.Append();
      // The != 0 comparison turns the integer into the bool that Calculated needs: 0 gives false,
      // and any other value, for example 1 or -1, gives true. Only the first 15 measurement rows
      // assign Calculated; the last seven leave it as Append() returned the item.
      measurementItem.Calculated = A.CUJ.J(155380) != 0;
      // Every MeasurementType, TypeDescriptionId and InformationTypeDescriptionId in the five
      // grading tables passes the same argument, 106879. One edit here therefore has to be
      // repeated across all of those rows to keep them equal.
      measurementItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      // The Key arguments of the 3rd and the 13th to 16th measurement rows reappear below as
      // ReferenceToFormulaId of dimensioning entries. This first row's key argument, 135432,
      // appears nowhere else in the method.
      measurementItem.Key = A.MXI.J(A.HUJ.J(135432));
      // Description takes the A.HUJ result directly, while Key, MeasurementType and the ids pass
      // it through a second call first. A description edit therefore touches only one argument.
      measurementItem.Description = A.HUJ.J(137611);
      measurementValue = measurementItem.Value();
      // new Guid(string) throws ArgumentNullException for null and FormatException for text that
      // is not in a Guid format. In that case this row never reaches Append(measurementItem), and
      // nothing after it runs. The same parse is repeated for every size-specific value in the
      // method.
      measurementValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      // LengthInCm is set for each measurement and formula row. The dimensioning rows below set
      // only ShapeSizeId on their value.
      measurementValue.LengthInCm = A.CUJ.acqt(155384);
      // The edited value goes back onto the item only after both of its fields are set, and before
      // the item is appended. Every measurement and formula row keeps this order.
      measurementItem.Value(measurementValue);
      measurementTable.Append(measurementItem);

      measurementItem = measurementTable.Append();
      measurementItem.Calculated = A.CUJ.J(155392) != 0;
      measurementItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      measurementItem.Key = A.MXI.J(A.HUJ.J(136129));
      measurementItem.Description = A.HUJ.J(137696);
      measurementValue = measurementItem.Value();
      measurementValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      measurementValue.LengthInCm = A.CUJ.acqt(155396);
      measurementItem.Value(measurementValue);
      measurementTable.Append(measurementItem);

      measurementItem = measurementTable.Append();
      measurementItem.Calculated = A.CUJ.J(155404) != 0;
      measurementItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      // This third row's key argument, 137781, is reused as ReferenceToFormulaId by the eighth and
      // ninth dimensioning entries. Renaming it here means renaming it there as well.
      measurementItem.Key = A.MXI.J(A.HUJ.J(137781));
      measurementItem.Description = A.HUJ.J(137790);
      measurementValue = measurementItem.Value();
      measurementValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      measurementValue.LengthInCm = A.CUJ.acqt(155408);
      measurementItem.Value(measurementValue);
      measurementTable.Append(measurementItem);

      measurementItem = measurementTable.Append();
      measurementItem.Calculated = A.CUJ.J(155416) != 0;
      measurementItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      measurementItem.Key = A.MXI.J(A.HUJ.J(137875));
      measurementItem.Description = A.HUJ.J(137884);
      measurementValue = measurementItem.Value();
      measurementValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      measurementValue.LengthInCm = A.CUJ.acqt(155420);
      measurementItem.Value(measurementValue);
      measurementTable.Append(measurementItem);

      measurementItem = measurementTable.Append();
      measurementItem.Calculated = A.CUJ.J(155428) != 0;
      measurementItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      measurementItem.Key = A.MXI.J(A.HUJ.J(136403));
      measurementItem.Description = A.HUJ.J(137969);
      measurementValue = measurementItem.Value();
      measurementValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      measurementValue.LengthInCm = A.CUJ.acqt(155432);
      measurementItem.Value(measurementValue);
      measurementTable.Append(measurementItem);

      measurementItem = measurementTable.Append();
      measurementItem.Calculated = A.CUJ.J(155440) != 0;
      measurementItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      measurementItem.Key = A.MXI.J(A.HUJ.J(138054));
      measurementItem.Description = A.HUJ.J(138063);
      measurementValue = measurementItem.Value();
      measurementValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      measurementValue.LengthInCm = A.CUJ.acqt(155444);
      measurementItem.Value(measurementValue);
      measurementTable.Append(measurementItem);

      measurementItem = measurementTable.Append();
      measurementItem.Calculated = A.CUJ.J(155452) != 0;
      measurementItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      measurementItem.Key = A.MXI.J(A.HUJ.J(137458));
      measurementItem.Description = A.HUJ.J(138148);
      measurementValue = measurementItem.Value();
      measurementValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      measurementValue.LengthInCm = A.CUJ.acqt(155456);
      measurementItem.Value(measurementValue);
      measurementTable.Append(measurementItem);

      measurementItem = measurementTable.Append();
      measurementItem.Calculated = A.CUJ.J(155464) != 0;
      measurementItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      measurementItem.Key = A.MXI.J(A.HUJ.J(138233));
      measurementItem.Description = A.HUJ.J(138242);
      measurementValue = measurementItem.Value();
      measurementValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      measurementValue.LengthInCm = A.CUJ.acqt(155468);
      measurementItem.Value(measurementValue);
      measurementTable.Append(measurementItem);

      measurementItem = measurementTable.Append();
      measurementItem.Calculated = A.CUJ.J(155476) != 0;
      measurementItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      measurementItem.Key = A.MXI.J(A.HUJ.J(138327));
      measurementItem.Description = A.HUJ.J(138336);
      measurementValue = measurementItem.Value();
      measurementValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      measurementValue.LengthInCm = A.CUJ.acqt(155480);
      measurementItem.Value(measurementValue);
      measurementTable.Append(measurementItem);

      measurementItem = measurementTable.Append();
      measurementItem.Calculated = A.CUJ.J(155488) != 0;
      measurementItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      measurementItem.Key = A.MXI.J(A.HUJ.J(135777));
      measurementItem.Description = A.HUJ.J(138421);
      measurementValue = measurementItem.Value();
      measurementValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      measurementValue.LengthInCm = A.CUJ.acqt(155492);
      measurementItem.Value(measurementValue);
      measurementTable.Append(measurementItem);

      measurementItem = measurementTable.Append();
      measurementItem.Calculated = A.CUJ.J(155500) != 0;
      measurementItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      measurementItem.Key = A.MXI.J(A.HUJ.J(138506));
      measurementItem.Description = A.HUJ.J(138515);
      measurementValue = measurementItem.Value();
      measurementValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      measurementValue.LengthInCm = A.CUJ.acqt(155504);
      measurementItem.Value(measurementValue);
      measurementTable.Append(measurementItem);

      measurementItem = measurementTable.Append();
      measurementItem.Calculated = A.CUJ.J(155512) != 0;
      measurementItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      measurementItem.Key = A.MXI.J(A.HUJ.J(135531));
      measurementItem.Description = A.HUJ.J(138600);
      measurementValue = measurementItem.Value();
      measurementValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      measurementValue.LengthInCm = A.CUJ.acqt(155516);
      measurementItem.Value(measurementValue);
      measurementTable.Append(measurementItem);

      measurementItem = measurementTable.Append();
      measurementItem.Calculated = A.CUJ.J(155524) != 0;
      measurementItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      // Key argument 138685 of this 13th row is reused as ReferenceToFormulaId by the first
      // dimensioning entry.
      measurementItem.Key = A.MXI.J(A.HUJ.J(138685));
      measurementItem.Description = A.HUJ.J(138694);
      measurementValue = measurementItem.Value();
      measurementValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      measurementValue.LengthInCm = A.CUJ.acqt(155528);
      measurementItem.Value(measurementValue);
      measurementTable.Append(measurementItem);

      measurementItem = measurementTable.Append();
      measurementItem.Calculated = A.CUJ.J(155536) != 0;
      measurementItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      // Key argument 138779 of this 14th row is reused as ReferenceToFormulaId by both the sixth
      // and the seventh dimensioning entry.
      measurementItem.Key = A.MXI.J(A.HUJ.J(138779));
      measurementItem.Description = A.HUJ.J(138788);
      measurementValue = measurementItem.Value();
      measurementValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      measurementValue.LengthInCm = A.CUJ.acqt(155540);
      measurementItem.Value(measurementValue);
      measurementTable.Append(measurementItem);

      measurementItem = measurementTable.Append();
      measurementItem.Calculated = A.CUJ.J(155548) != 0;
      measurementItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      // Key argument 148348 of this 15th row is reused as ReferenceToFormulaId by the second
      // dimensioning entry.
      measurementItem.Key = A.MXI.J(A.HUJ.J(148348));
      measurementItem.Description = A.HUJ.J(148357);
      measurementValue = measurementItem.Value();
      measurementValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      measurementValue.LengthInCm = A.CUJ.acqt(155552);
      measurementItem.Value(measurementValue);
      measurementTable.Append(measurementItem);

      // From this row on, Calculated is never assigned. The seven remaining rows differ from those
      // above only in skipping that step.
      measurementItem = measurementTable.Append();
      measurementItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      // Key argument 148442 of this 16th row is reused as ReferenceToFormulaId by the third
      // dimensioning entry.
      measurementItem.Key = A.MXI.J(A.HUJ.J(148442));
      measurementItem.Description = A.HUJ.J(148451);
      measurementValue = measurementItem.Value();
      measurementValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      measurementValue.LengthInCm = A.CUJ.acqt(155560);
      measurementItem.Value(measurementValue);
      measurementTable.Append(measurementItem);

      measurementItem = measurementTable.Append();
      measurementItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      measurementItem.Key = A.MXI.J(A.HUJ.J(135876));
      measurementItem.Description = A.HUJ.J(139155);
      measurementValue = measurementItem.Value();
      measurementValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      measurementValue.LengthInCm = A.CUJ.acqt(155568);
      measurementItem.Value(measurementValue);
      measurementTable.Append(measurementItem);

      measurementItem = measurementTable.Append();
      measurementItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      measurementItem.Key = A.MXI.J(A.HUJ.J(139616));
      measurementItem.Description = A.HUJ.J(139625);
      measurementValue = measurementItem.Value();
      measurementValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      measurementValue.LengthInCm = A.CUJ.acqt(155576);
      measurementItem.Value(measurementValue);
      measurementTable.Append(measurementItem);

      measurementItem = measurementTable.Append();
      measurementItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      measurementItem.Key = A.MXI.J(A.HUJ.J(139710));
      measurementItem.Description = A.HUJ.J(139719);
      measurementValue = measurementItem.Value();
      measurementValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      measurementValue.LengthInCm = A.CUJ.acqt(155584);
      measurementItem.Value(measurementValue);
      measurementTable.Append(measurementItem);

      measurementItem = measurementTable.Append();
      measurementItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      measurementItem.Key = A.MXI.J(A.HUJ.J(139804));
      measurementItem.Description = A.HUJ.J(139813);
      measurementValue = measurementItem.Value();
      measurementValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      measurementValue.LengthInCm = A.CUJ.acqt(155592);
      measurementItem.Value(measurementValue);
      measurementTable.Append(measurementItem);

      measurementItem = measurementTable.Append();
      measurementItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      measurementItem.Key = A.MXI.J(A.HUJ.J(139898));
      measurementItem.Description = A.HUJ.J(139907);
      measurementValue = measurementItem.Value();
      measurementValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      measurementValue.LengthInCm = A.CUJ.acqt(155600);
      measurementItem.Value(measurementValue);
      measurementTable.Append(measurementItem);

      // This is the last of the 22 measurement rows. Its key argument, 135630, is not reused by
      // any other table in the method.
      measurementItem = measurementTable.Append();
      measurementItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      measurementItem.Key = A.MXI.J(A.HUJ.J(135630));
      measurementItem.Description = A.HUJ.J(139992);
      measurementValue = measurementItem.Value();
      measurementValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      measurementValue.LengthInCm = A.CUJ.acqt(155608);
      measurementItem.Value(measurementValue);
      measurementTable.Append(measurementItem);


      // Formula

      ITableRefFormula formulaTable = shapeData.Grading.TableFormula;
      // formulaValue has the same interface type as the measurement values. The formula rows fill
      // it with the same two fields, ShapeSizeId and LengthInCm, before writing it back.
      ITableItemRefFormula formulaItem;
      ISizeSpecificMeasurementOrFormulaData formulaValue;

      // Each of the seven formula rows sets FormulaExpression and the Used list before the fields
      // it shares with measurement rows. It then reads, edits and writes back the value exactly
      // like a measurement row and ends with Append(formulaItem).
      formulaItem = formulaTable.Append();
      formulaItem.FormulaExpression = A.HUJ.J(140077);
      // Used receives one array per row, and each entry pairs a bool from a nonzero test with a
      // Key16 built from a ushort cast. In the default unchecked context that cast keeps only the
      // low 16 bits, so an int outside 0 to 65535 wraps instead of throwing. For example, 70000
      // becomes 4464.
      formulaItem.Used(new[]
        {
          new UsedMeasurementOrFormulaReference(A.CUJ.J(155624) != 0, new Key16((ushort)A.CUJ.J(155628))),
          new UsedMeasurementOrFormulaReference(A.CUJ.J(155636) != 0, new Key16((ushort)A.CUJ.J(155640))),
          new UsedMeasurementOrFormulaReference(A.CUJ.J(155648) != 0, new Key16((ushort)A.CUJ.J(155652))),
        }
      );
      formulaItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      formulaItem.Key = A.MXI.J(A.HUJ.J(135905));
      formulaItem.Description = A.HUJ.J(140128);
      formulaValue = formulaItem.Value();
      formulaValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      formulaValue.LengthInCm = A.CUJ.acqt(155656);
      formulaItem.Value(formulaValue);
      formulaTable.Append(formulaItem);

      formulaItem = formulaTable.Append();
      formulaItem.FormulaExpression = A.HUJ.J(140213);
      // This row passes two references. Across the seven formula rows the counts are three, two,
      // one, one, one, five and one, and each array is handed over whole in a single Used call.
      formulaItem.Used(new[]
        {
          new UsedMeasurementOrFormulaReference(A.CUJ.J(155672) != 0, new Key16((ushort)A.CUJ.J(155676))),
          new UsedMeasurementOrFormulaReference(A.CUJ.J(155684) != 0, new Key16((ushort)A.CUJ.J(155688))),
        }
      );
      formulaItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      formulaItem.Key = A.MXI.J(A.HUJ.J(136230));
      formulaItem.Description = A.HUJ.J(137238);
      formulaValue = formulaItem.Value();
      formulaValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      formulaValue.LengthInCm = A.CUJ.acqt(155692);
      formulaItem.Value(formulaValue);
      formulaTable.Append(formulaItem);

      formulaItem = formulaTable.Append();
      formulaItem.FormulaExpression = A.HUJ.J(148536);
      formulaItem.Used(new[]
        {
          new UsedMeasurementOrFormulaReference(A.CUJ.J(155708) != 0, new Key16((ushort)A.CUJ.J(155712))),
        }
      );
      formulaItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      formulaItem.Key = A.MXI.J(A.HUJ.J(148565));
      formulaItem.Description = A.HUJ.J(148576);
      formulaValue = formulaItem.Value();
      formulaValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      formulaValue.LengthInCm = A.CUJ.acqt(155716);
      formulaItem.Value(formulaValue);
      formulaTable.Append(formulaItem);

      formulaItem = formulaTable.Append();
      formulaItem.FormulaExpression = A.HUJ.J(140661);
      formulaItem.Used(new[]
        {
          new UsedMeasurementOrFormulaReference(A.CUJ.J(155732) != 0, new Key16((ushort)A.CUJ.J(155736))),
        }
      );
      formulaItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      formulaItem.Key = A.MXI.J(A.HUJ.J(140690));
      formulaItem.Description = A.HUJ.J(140701);
      formulaValue = formulaItem.Value();
      formulaValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      formulaValue.LengthInCm = A.CUJ.acqt(155740);
      formulaItem.Value(formulaValue);
      formulaTable.Append(formulaItem);

      formulaItem = formulaTable.Append();
      formulaItem.FormulaExpression = A.HUJ.J(140786);
      formulaItem.Used(new[]
        {
          new UsedMeasurementOrFormulaReference(A.CUJ.J(155756) != 0, new Key16((ushort)A.CUJ.J(155760))),
        }
      );
      formulaItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      formulaItem.Key = A.MXI.J(A.HUJ.J(140811));
      formulaItem.Description = A.HUJ.J(140822);
      formulaValue = formulaItem.Value();
      formulaValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      formulaValue.LengthInCm = A.CUJ.acqt(155764);
      formulaItem.Value(formulaValue);
      formulaTable.Append(formulaItem);

      formulaItem = formulaTable.Append();
      formulaItem.FormulaExpression = A.HUJ.J(148661);
      // This is the longest reference list, with five entries. They reach Used in the order
      // written here, so reordering the array changes the order Used receives.
      formulaItem.Used(new[]
        {
          new UsedMeasurementOrFormulaReference(A.CUJ.J(155780) != 0, new Key16((ushort)A.CUJ.J(155784))),
          new UsedMeasurementOrFormulaReference(A.CUJ.J(155792) != 0, new Key16((ushort)A.CUJ.J(155796))),
          new UsedMeasurementOrFormulaReference(A.CUJ.J(155804) != 0, new Key16((ushort)A.CUJ.J(155808))),
          new UsedMeasurementOrFormulaReference(A.CUJ.J(155816) != 0, new Key16((ushort)A.CUJ.J(155820))),
          new UsedMeasurementOrFormulaReference(A.CUJ.J(155828) != 0, new Key16((ushort)A.CUJ.J(155832))),
        }
      );
      formulaItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      // Key argument 136637 of this sixth formula row reappears as ReferenceToVariantNumber of the
      // fifth dimensioning entry.
      formulaItem.Key = A.MXI.J(A.HUJ.J(136637));
      formulaItem.Description = A.HUJ.J(148053);
      formulaValue = formulaItem.Value();
      formulaValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      formulaValue.LengthInCm = A.CUJ.acqt(155836);
      formulaItem.Value(formulaValue);
      formulaTable.Append(formulaItem);

      formulaItem = formulaTable.Append();
      // The last formula row has a single reference, like most of the rows above. Its key
      // argument, 141074, is not reused by any other table in the method.
      formulaItem.FormulaExpression = A.HUJ.J(141041);
      formulaItem.Used(new[]
        {
          new UsedMeasurementOrFormulaReference(A.CUJ.J(155852) != 0, new Key16((ushort)A.CUJ.J(155856))),
        }
      );
      formulaItem.MeasurementType = A.NPY.J(A.HUJ.J(106879));
      formulaItem.Key = A.MXI.J(A.HUJ.J(141074));
      formulaItem.Description = A.HUJ.J(141085);
      formulaValue = formulaItem.Value();
      formulaValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      formulaValue.LengthInCm = A.CUJ.acqt(155860);
      formulaItem.Value(formulaValue);
      formulaTable.Append(formulaItem);


      // Dimensioning

      ITableRefDimensioning dimensioningTable = shapeData.Grading.TableDimensioning;
      // concreteDimensioning is reassigned from SubElement() before each position is set. Every
      // round therefore starts from what SubElement() returns, not from the previous round's
      // object.
      ITableItemRefDimensioning dimensioningItem;
      ISizeSpecificDimensioningData dimensioningValue;
      IConcreteDimensioningData concreteDimensioning;

      // Every dimensioning entry follows one order. It takes an item, sets Code,
      // TypeDescriptionId, Key and one reference (the fourth and fifth entries also set
      // DependsOnVariantOnly), then reads and writes back the value with only ShapeSizeId set. It
      // runs one SubElement round per position and finally appends the item. The nine entries run
      // one, two, one, three, three, one, one, four and three rounds.
      dimensioningItem = dimensioningTable.Append();
      // The Code arguments 135345, 74527 and 136733 match the Keys of the three fabric pieces
      // below. This first entry and the fourth use 74532 instead, which no fabric piece uses.
      dimensioningItem.Code = A.MXI.J(A.HUJ.J(74532));
      dimensioningItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      dimensioningItem.Key = A.MXI.J(A.HUJ.J(148803));
      // new Key16?(...) wraps the key in a nullable. Entries that set ReferenceToFormulaId leave
      // ReferenceToVariantNumber unassigned, and the two variant entries do the reverse. This one
      // passes 138685, the Key argument of the 13th measurement row.
      dimensioningItem.ReferenceToFormulaId = new Key16?(A.MXI.J(A.HUJ.J(138685)));
      // Only ShapeSizeId is set on a dimensioning value. LengthInCm is left as Value() returned
      // it, unlike the measurement and formula rows.
      dimensioningValue = dimensioningItem.Value();
      dimensioningValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      dimensioningItem.Value(dimensioningValue);
      // One SubElement round reads a sub-element with SubElement(), sets its X and Y keys,
      // rotation and mirror, and passes it back with SubElement(concreteDimensioning). Each
      // further position repeats the round on the same item before the item is appended.
      concreteDimensioning = dimensioningItem.SubElement();
      concreteDimensioning.PositionX = A.MXI.J(A.HUJ.J(148812));
      concreteDimensioning.PositionY = A.MXI.J(A.HUJ.J(148821));
      concreteDimensioning.RotationAngle = A.CUJ.acqt(155868);
      concreteDimensioning.Mirror = A.CUJ.acqt(155876);
      dimensioningItem.SubElement(concreteDimensioning);
      dimensioningTable.Append(dimensioningItem);

      dimensioningItem = dimensioningTable.Append();
      // In the second entry, Code 136733 matches the third fabric piece's Key, and the reference
      // passes 148348, the Key of the 15th measurement row.
      dimensioningItem.Code = A.MXI.J(A.HUJ.J(136733));
      dimensioningItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      dimensioningItem.Key = A.MXI.J(A.HUJ.J(148830));
      dimensioningItem.ReferenceToFormulaId = new Key16?(A.MXI.J(A.HUJ.J(148348)));
      dimensioningValue = dimensioningItem.Value();
      dimensioningValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      dimensioningItem.Value(dimensioningValue);
      concreteDimensioning = dimensioningItem.SubElement();
      // Both rounds of this entry share the X argument 136749, and their Y arguments 148839 and
      // 148848 are also Keys of grading points in the 136733 group. The two rounds differ only in
      // Y and in their rotation and mirror arguments.
      concreteDimensioning.PositionX = A.MXI.J(A.HUJ.J(136749));
      concreteDimensioning.PositionY = A.MXI.J(A.HUJ.J(148839));
      concreteDimensioning.RotationAngle = A.CUJ.acqt(155884);
      concreteDimensioning.Mirror = A.CUJ.acqt(155892);
      dimensioningItem.SubElement(concreteDimensioning);
      concreteDimensioning = dimensioningItem.SubElement();
      concreteDimensioning.PositionX = A.MXI.J(A.HUJ.J(136749));
      concreteDimensioning.PositionY = A.MXI.J(A.HUJ.J(148848));
      concreteDimensioning.RotationAngle = A.CUJ.acqt(155900);
      concreteDimensioning.Mirror = A.CUJ.acqt(155908);
      dimensioningItem.SubElement(concreteDimensioning);
      dimensioningTable.Append(dimensioningItem);

      dimensioningItem = dimensioningTable.Append();
      dimensioningItem.Code = A.MXI.J(A.HUJ.J(136733));
      dimensioningItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      dimensioningItem.Key = A.MXI.J(A.HUJ.J(148857));
      // The third entry refers to 148442, the 16th measurement row's Key. Its single round uses
      // 141492 and 148866, two Keys of the 136733 grading point group.
      dimensioningItem.ReferenceToFormulaId = new Key16?(A.MXI.J(A.HUJ.J(148442)));
      dimensioningValue = dimensioningItem.Value();
      dimensioningValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      dimensioningItem.Value(dimensioningValue);
      concreteDimensioning = dimensioningItem.SubElement();
      concreteDimensioning.PositionX = A.MXI.J(A.HUJ.J(141492));
      concreteDimensioning.PositionY = A.MXI.J(A.HUJ.J(148866));
      concreteDimensioning.RotationAngle = A.CUJ.acqt(155916);
      concreteDimensioning.Mirror = A.CUJ.acqt(155924);
      dimensioningItem.SubElement(concreteDimensioning);
      dimensioningTable.Append(dimensioningItem);

      dimensioningItem = dimensioningTable.Append();
      // The fourth and fifth entries set DependsOnVariantOnly and ReferenceToVariantNumber instead
      // of ReferenceToFormulaId. They are the only dimensioning entries that do so.
      dimensioningItem.DependsOnVariantOnly = A.CUJ.J(155932) != 0;
      dimensioningItem.Code = A.MXI.J(A.HUJ.J(74532));
      dimensioningItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      dimensioningItem.Key = A.MXI.J(A.HUJ.J(148875));
      dimensioningItem.ReferenceToVariantNumber = new Key16?(A.MXI.J(A.HUJ.J(143483)));
      dimensioningValue = dimensioningItem.Value();
      dimensioningValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      dimensioningItem.Value(dimensioningValue);
      concreteDimensioning = dimensioningItem.SubElement();
      // The fourth entry's three rounds use X and Y arguments that are not grading point Keys,
      // unlike the fifth to ninth entries. Two of its arguments, 148812 and 148821, reappear from
      // the first entry.
      concreteDimensioning.PositionX = A.MXI.J(A.HUJ.J(148812));
      concreteDimensioning.PositionY = A.MXI.J(A.HUJ.J(148886));
      concreteDimensioning.RotationAngle = A.CUJ.acqt(155936);
      concreteDimensioning.Mirror = A.CUJ.acqt(155944);
      dimensioningItem.SubElement(concreteDimensioning);
      concreteDimensioning = dimensioningItem.SubElement();
      concreteDimensioning.PositionX = A.MXI.J(A.HUJ.J(148895));
      concreteDimensioning.PositionY = A.MXI.J(A.HUJ.J(148904));
      concreteDimensioning.RotationAngle = A.CUJ.acqt(155952);
      concreteDimensioning.Mirror = A.CUJ.acqt(155960);
      dimensioningItem.SubElement(concreteDimensioning);
      concreteDimensioning = dimensioningItem.SubElement();
      concreteDimensioning.PositionX = A.MXI.J(A.HUJ.J(148821));
      concreteDimensioning.PositionY = A.MXI.J(A.HUJ.J(148913));
      concreteDimensioning.RotationAngle = A.CUJ.acqt(155968);
      concreteDimensioning.Mirror = A.CUJ.acqt(155976);
      dimensioningItem.SubElement(concreteDimensioning);
      dimensioningTable.Append(dimensioningItem);

      dimensioningItem = dimensioningTable.Append();
      dimensioningItem.DependsOnVariantOnly = A.CUJ.J(155984) != 0;
      dimensioningItem.Code = A.MXI.J(A.HUJ.J(136733));
      dimensioningItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      dimensioningItem.Key = A.MXI.J(A.HUJ.J(136738));
      // This reference reuses the Key argument of the sixth formula row. The ReferenceToFormulaId
      // entries instead reuse measurement row Keys.
      dimensioningItem.ReferenceToVariantNumber = new Key16?(A.MXI.J(A.HUJ.J(136637)));
      dimensioningValue = dimensioningItem.Value();
      dimensioningValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      dimensioningItem.Value(dimensioningValue);
      // All three rounds of this entry take X and Y pairs that are Keys of the 136733 grading
      // point group: 136749 with 141483, 141512 with 141492, and 148839 with 148866. Each X and Y
      // pair is also a grading point pair that names its partner.
      concreteDimensioning = dimensioningItem.SubElement();
      concreteDimensioning.PositionX = A.MXI.J(A.HUJ.J(136749));
      concreteDimensioning.PositionY = A.MXI.J(A.HUJ.J(141483));
      concreteDimensioning.RotationAngle = A.CUJ.acqt(155988);
      concreteDimensioning.Mirror = A.CUJ.acqt(155996);
      dimensioningItem.SubElement(concreteDimensioning);
      concreteDimensioning = dimensioningItem.SubElement();
      concreteDimensioning.PositionX = A.MXI.J(A.HUJ.J(141512));
      concreteDimensioning.PositionY = A.MXI.J(A.HUJ.J(141492));
      concreteDimensioning.RotationAngle = A.CUJ.acqt(156004);
      concreteDimensioning.Mirror = A.CUJ.acqt(156012);
      dimensioningItem.SubElement(concreteDimensioning);
      concreteDimensioning = dimensioningItem.SubElement();
      concreteDimensioning.PositionX = A.MXI.J(A.HUJ.J(148839));
      concreteDimensioning.PositionY = A.MXI.J(A.HUJ.J(148866));
      concreteDimensioning.RotationAngle = A.CUJ.acqt(156020);
      concreteDimensioning.Mirror = A.CUJ.acqt(156028);
      dimensioningItem.SubElement(concreteDimensioning);
      dimensioningTable.Append(dimensioningItem);

      dimensioningItem = dimensioningTable.Append();
      // The sixth and seventh entries both reference 138779 but differ in Code: 135345 here and
      // 74527 next, the Keys of the first two fabric pieces. Their positions use grading point
      // Keys from the matching groups: 135549 and 135567 here, 135594 and 135612 next.
      dimensioningItem.Code = A.MXI.J(A.HUJ.J(135345));
      dimensioningItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      dimensioningItem.Key = A.MXI.J(A.HUJ.J(141429));
      dimensioningItem.ReferenceToFormulaId = new Key16?(A.MXI.J(A.HUJ.J(138779)));
      dimensioningValue = dimensioningItem.Value();
      dimensioningValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      dimensioningItem.Value(dimensioningValue);
      concreteDimensioning = dimensioningItem.SubElement();
      concreteDimensioning.PositionX = A.MXI.J(A.HUJ.J(135549));
      concreteDimensioning.PositionY = A.MXI.J(A.HUJ.J(135567));
      concreteDimensioning.RotationAngle = A.CUJ.acqt(156036);
      concreteDimensioning.Mirror = A.CUJ.acqt(156044);
      dimensioningItem.SubElement(concreteDimensioning);
      dimensioningTable.Append(dimensioningItem);

      dimensioningItem = dimensioningTable.Append();
      dimensioningItem.Code = A.MXI.J(A.HUJ.J(74527));
      dimensioningItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      dimensioningItem.Key = A.MXI.J(A.HUJ.J(141438));
      dimensioningItem.ReferenceToFormulaId = new Key16?(A.MXI.J(A.HUJ.J(138779)));
      dimensioningValue = dimensioningItem.Value();
      dimensioningValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      dimensioningItem.Value(dimensioningValue);
      concreteDimensioning = dimensioningItem.SubElement();
      concreteDimensioning.PositionX = A.MXI.J(A.HUJ.J(135594));
      concreteDimensioning.PositionY = A.MXI.J(A.HUJ.J(135612));
      concreteDimensioning.RotationAngle = A.CUJ.acqt(156052);
      concreteDimensioning.Mirror = A.CUJ.acqt(156060);
      dimensioningItem.SubElement(concreteDimensioning);
      dimensioningTable.Append(dimensioningItem);

      // The eighth entry makes four rounds with the same X argument, 135540, a grading point Key
      // in the 135345 group, and four different Y arguments. Its reference, 137781, is the third
      // measurement row's Key, which the ninth entry shares.
      dimensioningItem = dimensioningTable.Append();
      dimensioningItem.Code = A.MXI.J(A.HUJ.J(135345));
      dimensioningItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      dimensioningItem.Key = A.MXI.J(A.HUJ.J(141447));
      dimensioningItem.ReferenceToFormulaId = new Key16?(A.MXI.J(A.HUJ.J(137781)));
      dimensioningValue = dimensioningItem.Value();
      dimensioningValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      dimensioningItem.Value(dimensioningValue);
      concreteDimensioning = dimensioningItem.SubElement();
      concreteDimensioning.PositionX = A.MXI.J(A.HUJ.J(135540));
      concreteDimensioning.PositionY = A.MXI.J(A.HUJ.J(137418));
      concreteDimensioning.RotationAngle = A.CUJ.acqt(156068);
      concreteDimensioning.Mirror = A.CUJ.acqt(156076);
      dimensioningItem.SubElement(concreteDimensioning);
      concreteDimensioning = dimensioningItem.SubElement();
      concreteDimensioning.PositionX = A.MXI.J(A.HUJ.J(135540));
      concreteDimensioning.PositionY = A.MXI.J(A.HUJ.J(148138));
      concreteDimensioning.RotationAngle = A.CUJ.acqt(156084);
      concreteDimensioning.Mirror = A.CUJ.acqt(156092);
      dimensioningItem.SubElement(concreteDimensioning);
      concreteDimensioning = dimensioningItem.SubElement();
      concreteDimensioning.PositionX = A.MXI.J(A.HUJ.J(135540));
      concreteDimensioning.PositionY = A.MXI.J(A.HUJ.J(141456));
      concreteDimensioning.RotationAngle = A.CUJ.acqt(156100);
      concreteDimensioning.Mirror = A.CUJ.acqt(156108);
      dimensioningItem.SubElement(concreteDimensioning);
      concreteDimensioning = dimensioningItem.SubElement();
      concreteDimensioning.PositionX = A.MXI.J(A.HUJ.J(135540));
      concreteDimensioning.PositionY = A.MXI.J(A.HUJ.J(147786));
      concreteDimensioning.RotationAngle = A.CUJ.acqt(156116);
      concreteDimensioning.Mirror = A.CUJ.acqt(156124);
      dimensioningItem.SubElement(concreteDimensioning);
      dimensioningTable.Append(dimensioningItem);

      dimensioningItem = dimensioningTable.Append();
      // The ninth entry matches the eighth for Code 74527. It makes three rounds with X 135585, a
      // grading point Key in the 74527 group, and three different Y arguments.
      dimensioningItem.Code = A.MXI.J(A.HUJ.J(74527));
      dimensioningItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      dimensioningItem.Key = A.MXI.J(A.HUJ.J(141465));
      dimensioningItem.ReferenceToFormulaId = new Key16?(A.MXI.J(A.HUJ.J(137781)));
      dimensioningValue = dimensioningItem.Value();
      dimensioningValue.ShapeSizeId = new Guid(A.HUJ.J(135272));
      dimensioningItem.Value(dimensioningValue);
      concreteDimensioning = dimensioningItem.SubElement();
      concreteDimensioning.PositionX = A.MXI.J(A.HUJ.J(135585));
      concreteDimensioning.PositionY = A.MXI.J(A.HUJ.J(137111));
      concreteDimensioning.RotationAngle = A.CUJ.acqt(156132);
      concreteDimensioning.Mirror = A.CUJ.acqt(156140);
      dimensioningItem.SubElement(concreteDimensioning);
      concreteDimensioning = dimensioningItem.SubElement();
      concreteDimensioning.PositionX = A.MXI.J(A.HUJ.J(135585));
      concreteDimensioning.PositionY = A.MXI.J(A.HUJ.J(137467));
      concreteDimensioning.RotationAngle = A.CUJ.acqt(156148);
      concreteDimensioning.Mirror = A.CUJ.acqt(156156);
      dimensioningItem.SubElement(concreteDimensioning);
      concreteDimensioning = dimensioningItem.SubElement();
      concreteDimensioning.PositionX = A.MXI.J(A.HUJ.J(135585));
      concreteDimensioning.PositionY = A.MXI.J(A.HUJ.J(147804));
      concreteDimensioning.RotationAngle = A.CUJ.acqt(156164);
      concreteDimensioning.Mirror = A.CUJ.acqt(156172);
      dimensioningItem.SubElement(concreteDimensioning);
      dimensioningTable.Append(dimensioningItem);


      // Grading Point

      ITableRefGradingPoint gradingPointTable = shapeData.Grading.TableGradingPoint;
      // gradingPointDependencyItem is reassigned from gradingPointItem.Append(kind) for each
      // dependency. The same object is then passed back to gradingPointItem.Append(dependency)
      // once its fields are set.
      ITableItemRefGradingPoint gradingPointItem;
      IGradingPointDependencyRef gradingPointDependencyItem;

      // The 19 grading points fall into three groups by their ReferenceToFormulaId argument:
      // 135345, 74527 or 136733. These are the same arguments used as the fabric piece Keys and as
      // the CommonWidth of shapes 1A, 1B and 1C. The first three entries, one per group, set
      // WorkOnlyWithVariant and a single dependency by ReferenceToNodeId. Their Keys, 141608,
      // 141619 and 141630, are the NodeIds of the three shapes' marks.
      gradingPointItem = gradingPointTable.Append();
      gradingPointItem.ReferenceToFormulaId = A.MXI.J(A.HUJ.J(135345));
      gradingPointItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      gradingPointItem.WorkOnlyWithVariant = A.CUJ.J(156180) != 0;
      // The dependency comes from gradingPointItem.Append with a kind cast from an int. A C# enum
      // cast does no range check, so any int converts, including one that matches no named
      // GradingPointDependendyKind member.
      gradingPointDependencyItem = gradingPointItem.Append((GradingPointDependendyKind)A.CUJ.J(156184));
      // ReferenceToNodeId passes 135540, the Key of the fourth grading point. That entry is
      // appended further down, so this dependency names its key before the entry has been
      // appended.
      gradingPointDependencyItem.ReferenceToNodeId = A.MXI.J(A.HUJ.J(135540));
      gradingPointItem.Append(gradingPointDependencyItem);
      gradingPointItem.Key = A.MXI.J(A.HUJ.J(141608));
      gradingPointTable.Append(gradingPointItem);

      gradingPointItem = gradingPointTable.Append();
      gradingPointItem.ReferenceToFormulaId = A.MXI.J(A.HUJ.J(74527));
      gradingPointItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      gradingPointItem.WorkOnlyWithVariant = A.CUJ.J(156188) != 0;
      // The second anchor depends on 135585, the Key of the sixth grading point, which heads the
      // first pair of the 74527 group.
      gradingPointDependencyItem = gradingPointItem.Append((GradingPointDependendyKind)A.CUJ.J(156192));
      gradingPointDependencyItem.ReferenceToNodeId = A.MXI.J(A.HUJ.J(135585));
      gradingPointItem.Append(gradingPointDependencyItem);
      gradingPointItem.Key = A.MXI.J(A.HUJ.J(141619));
      gradingPointTable.Append(gradingPointItem);

      gradingPointItem = gradingPointTable.Append();
      gradingPointItem.ReferenceToFormulaId = A.MXI.J(A.HUJ.J(136733));
      gradingPointItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      gradingPointItem.WorkOnlyWithVariant = A.CUJ.J(156196) != 0;
      // The third anchor depends on 136749, the Key of the eighth grading point, which heads the
      // first pair of the 136733 group.
      gradingPointDependencyItem = gradingPointItem.Append((GradingPointDependendyKind)A.CUJ.J(156200));
      gradingPointDependencyItem.ReferenceToNodeId = A.MXI.J(A.HUJ.J(136749));
      gradingPointItem.Append(gradingPointDependencyItem);
      gradingPointItem.Key = A.MXI.J(A.HUJ.J(141630));
      gradingPointTable.Append(gradingPointItem);

      // From here on, grading points come in pairs whose Keys name each other through
      // ReferenceToVariantNodeId. This one, Key 135540, names 135549, and the next, Key 135549,
      // names 135540. The first pair of each group also gets a second dependency, by
      // ReferenceToNodeId, back to that group's anchor Key.
      gradingPointItem = gradingPointTable.Append();
      gradingPointItem.ReferenceToFormulaId = A.MXI.J(A.HUJ.J(135345));
      gradingPointDependencyItem = gradingPointItem.Append((GradingPointDependendyKind)A.CUJ.J(156204));
      // Orientation is cast from an int in the same unchecked way as the kind. Only dependencies
      // that use ReferenceToVariantNodeId set it; the ReferenceToNodeId dependencies leave it
      // unset.
      gradingPointDependencyItem.Orientation = (GradingPointDependencyOrientation)A.CUJ.J(156208);
      gradingPointDependencyItem.ReferenceToVariantNodeId = A.MXI.J(A.HUJ.J(135549));
      gradingPointItem.Append(gradingPointDependencyItem);
      gradingPointItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      // This second dependency ties the entry to the group anchor, 141608, the Key of the first
      // grading point. This closes the link the anchor opened by depending on 135540.
      gradingPointDependencyItem = gradingPointItem.Append((GradingPointDependendyKind)A.CUJ.J(156212));
      gradingPointDependencyItem.ReferenceToNodeId = A.MXI.J(A.HUJ.J(141608));
      gradingPointItem.Append(gradingPointDependencyItem);
      gradingPointItem.Key = A.MXI.J(A.HUJ.J(135540));
      gradingPointTable.Append(gradingPointItem);

      // This is the second half of the pair: one dependency back to 135540, and no link to the
      // anchor.
      gradingPointItem = gradingPointTable.Append();
      gradingPointItem.ReferenceToFormulaId = A.MXI.J(A.HUJ.J(135345));
      gradingPointDependencyItem = gradingPointItem.Append((GradingPointDependendyKind)A.CUJ.J(156216));
      gradingPointDependencyItem.Orientation = (GradingPointDependencyOrientation)A.CUJ.J(156220);
      gradingPointDependencyItem.ReferenceToVariantNodeId = A.MXI.J(A.HUJ.J(135540));
      gradingPointItem.Append(gradingPointDependencyItem);
      gradingPointItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      gradingPointItem.Key = A.MXI.J(A.HUJ.J(135549));
      gradingPointTable.Append(gradingPointItem);

      // This has the same layout as the 135540 pair, for the 74527 group. Key 135585, which the
      // second anchor depends on, pairs with 135594 and links to the anchor 141619.
      gradingPointItem = gradingPointTable.Append();
      gradingPointItem.ReferenceToFormulaId = A.MXI.J(A.HUJ.J(74527));
      gradingPointDependencyItem = gradingPointItem.Append((GradingPointDependendyKind)A.CUJ.J(156224));
      gradingPointDependencyItem.Orientation = (GradingPointDependencyOrientation)A.CUJ.J(156228);
      gradingPointDependencyItem.ReferenceToVariantNodeId = A.MXI.J(A.HUJ.J(135594));
      gradingPointItem.Append(gradingPointDependencyItem);
      gradingPointItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      gradingPointDependencyItem = gradingPointItem.Append((GradingPointDependendyKind)A.CUJ.J(156232));
      gradingPointDependencyItem.ReferenceToNodeId = A.MXI.J(A.HUJ.J(141619));
      gradingPointItem.Append(gradingPointDependencyItem);
      gradingPointItem.Key = A.MXI.J(A.HUJ.J(135585));
      gradingPointTable.Append(gradingPointItem);

      gradingPointItem = gradingPointTable.Append();
      gradingPointItem.ReferenceToFormulaId = A.MXI.J(A.HUJ.J(74527));
      gradingPointDependencyItem = gradingPointItem.Append((GradingPointDependendyKind)A.CUJ.J(156236));
      gradingPointDependencyItem.Orientation = (GradingPointDependencyOrientation)A.CUJ.J(156240);
      gradingPointDependencyItem.ReferenceToVariantNodeId = A.MXI.J(A.HUJ.J(135585));
      gradingPointItem.Append(gradingPointDependencyItem);
      gradingPointItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      gradingPointItem.Key = A.MXI.J(A.HUJ.J(135594));
      gradingPointTable.Append(gradingPointItem);

      // In the 136733 group, Key 136749 pairs with 141483 and links to the anchor 141630, matching
      // the two pairs above.
      gradingPointItem = gradingPointTable.Append();
      gradingPointItem.ReferenceToFormulaId = A.MXI.J(A.HUJ.J(136733));
      gradingPointDependencyItem = gradingPointItem.Append((GradingPointDependendyKind)A.CUJ.J(156244));
      gradingPointDependencyItem.Orientation = (GradingPointDependencyOrientation)A.CUJ.J(156248);
      gradingPointDependencyItem.ReferenceToVariantNodeId = A.MXI.J(A.HUJ.J(141483));
      gradingPointItem.Append(gradingPointDependencyItem);
      gradingPointItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      gradingPointDependencyItem = gradingPointItem.Append((GradingPointDependendyKind)A.CUJ.J(156252));
      gradingPointDependencyItem.ReferenceToNodeId = A.MXI.J(A.HUJ.J(141630));
      gradingPointItem.Append(gradingPointDependencyItem);
      gradingPointItem.Key = A.MXI.J(A.HUJ.J(136749));
      gradingPointTable.Append(gradingPointItem);

      gradingPointItem = gradingPointTable.Append();
      gradingPointItem.ReferenceToFormulaId = A.MXI.J(A.HUJ.J(136733));
      gradingPointDependencyItem = gradingPointItem.Append((GradingPointDependendyKind)A.CUJ.J(156256));
      gradingPointDependencyItem.Orientation = (GradingPointDependencyOrientation)A.CUJ.J(156260);
      gradingPointDependencyItem.ReferenceToVariantNodeId = A.MXI.J(A.HUJ.J(136749));
      gradingPointItem.Append(gradingPointDependencyItem);
      gradingPointItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      gradingPointItem.Key = A.MXI.J(A.HUJ.J(141483));
      gradingPointTable.Append(gradingPointItem);

      // The remaining pairs of the 136733 group (141512 with 141492, 148839 with 148866, and
      // 148922 with 148848) have no anchor link. Together with the first pair, their Keys are the
      // eight line NodeIds of shape 1C.
      gradingPointItem = gradingPointTable.Append();
      gradingPointItem.ReferenceToFormulaId = A.MXI.J(A.HUJ.J(136733));
      gradingPointDependencyItem = gradingPointItem.Append((GradingPointDependendyKind)A.CUJ.J(156264));
      gradingPointDependencyItem.Orientation = (GradingPointDependencyOrientation)A.CUJ.J(156268);
      gradingPointDependencyItem.ReferenceToVariantNodeId = A.MXI.J(A.HUJ.J(141492));
      gradingPointItem.Append(gradingPointDependencyItem);
      gradingPointItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      gradingPointItem.Key = A.MXI.J(A.HUJ.J(141512));
      gradingPointTable.Append(gradingPointItem);

      gradingPointItem = gradingPointTable.Append();
      gradingPointItem.ReferenceToFormulaId = A.MXI.J(A.HUJ.J(136733));
      gradingPointDependencyItem = gradingPointItem.Append((GradingPointDependendyKind)A.CUJ.J(156272));
      gradingPointDependencyItem.Orientation = (GradingPointDependencyOrientation)A.CUJ.J(156276);
      gradingPointDependencyItem.ReferenceToVariantNodeId = A.MXI.J(A.HUJ.J(141512));
      gradingPointItem.Append(gradingPointDependencyItem);
      gradingPointItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      gradingPointItem.Key = A.MXI.J(A.HUJ.J(141492));
      gradingPointTable.Append(gradingPointItem);

      gradingPointItem = gradingPointTable.Append();
      gradingPointItem.ReferenceToFormulaId = A.MXI.J(A.HUJ.J(136733));
      gradingPointDependencyItem = gradingPointItem.Append((GradingPointDependendyKind)A.CUJ.J(156280));
      gradingPointDependencyItem.Orientation = (GradingPointDependencyOrientation)A.CUJ.J(156284);
      gradingPointDependencyItem.ReferenceToVariantNodeId = A.MXI.J(A.HUJ.J(148866));
      gradingPointItem.Append(gradingPointDependencyItem);
      gradingPointItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      gradingPointItem.Key = A.MXI.J(A.HUJ.J(148839));
      gradingPointTable.Append(gradingPointItem);

      gradingPointItem = gradingPointTable.Append();
      gradingPointItem.ReferenceToFormulaId = A.MXI.J(A.HUJ.J(136733));
      gradingPointDependencyItem = gradingPointItem.Append((GradingPointDependendyKind)A.CUJ.J(156288));
      gradingPointDependencyItem.Orientation = (GradingPointDependencyOrientation)A.CUJ.J(156292);
      gradingPointDependencyItem.ReferenceToVariantNodeId = A.MXI.J(A.HUJ.J(148839));
      gradingPointItem.Append(gradingPointDependencyItem);
      gradingPointItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      gradingPointItem.Key = A.MXI.J(A.HUJ.J(148866));
      gradingPointTable.Append(gradingPointItem);

      // Here the Key 148922 comes first and names 148848, and the next entry names 148922. Shape
      // 1C's lines use the two NodeIds in that same order.
      gradingPointItem = gradingPointTable.Append();
      gradingPointItem.ReferenceToFormulaId = A.MXI.J(A.HUJ.J(136733));
      gradingPointDependencyItem = gradingPointItem.Append((GradingPointDependendyKind)A.CUJ.J(156296));
      gradingPointDependencyItem.Orientation = (GradingPointDependencyOrientation)A.CUJ.J(156300);
      gradingPointDependencyItem.ReferenceToVariantNodeId = A.MXI.J(A.HUJ.J(148848));
      gradingPointItem.Append(gradingPointDependencyItem);
      gradingPointItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      gradingPointItem.Key = A.MXI.J(A.HUJ.J(148922));
      gradingPointTable.Append(gradingPointItem);

      gradingPointItem = gradingPointTable.Append();
      gradingPointItem.ReferenceToFormulaId = A.MXI.J(A.HUJ.J(136733));
      gradingPointDependencyItem = gradingPointItem.Append((GradingPointDependendyKind)A.CUJ.J(156304));
      gradingPointDependencyItem.Orientation = (GradingPointDependencyOrientation)A.CUJ.J(156308);
      gradingPointDependencyItem.ReferenceToVariantNodeId = A.MXI.J(A.HUJ.J(148922));
      gradingPointItem.Append(gradingPointDependencyItem);
      gradingPointItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      gradingPointItem.Key = A.MXI.J(A.HUJ.J(148848));
      gradingPointTable.Append(gradingPointItem);

      // These are the last pairs of the first two groups: 135558 with 135567 for 135345 and,
      // below, 135603 with 135612 for 74527. With the first pairs, they supply the four line
      // NodeIds of shapes 1A and 1B.
      gradingPointItem = gradingPointTable.Append();
      gradingPointItem.ReferenceToFormulaId = A.MXI.J(A.HUJ.J(135345));
      gradingPointDependencyItem = gradingPointItem.Append((GradingPointDependendyKind)A.CUJ.J(156312));
      gradingPointDependencyItem.Orientation = (GradingPointDependencyOrientation)A.CUJ.J(156316);
      gradingPointDependencyItem.ReferenceToVariantNodeId = A.MXI.J(A.HUJ.J(135567));
      gradingPointItem.Append(gradingPointDependencyItem);
      gradingPointItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      gradingPointItem.Key = A.MXI.J(A.HUJ.J(135558));
      gradingPointTable.Append(gradingPointItem);

      gradingPointItem = gradingPointTable.Append();
      gradingPointItem.ReferenceToFormulaId = A.MXI.J(A.HUJ.J(135345));
      gradingPointDependencyItem = gradingPointItem.Append((GradingPointDependendyKind)A.CUJ.J(156320));
      gradingPointDependencyItem.Orientation = (GradingPointDependencyOrientation)A.CUJ.J(156324);
      gradingPointDependencyItem.ReferenceToVariantNodeId = A.MXI.J(A.HUJ.J(135558));
      gradingPointItem.Append(gradingPointDependencyItem);
      gradingPointItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      gradingPointItem.Key = A.MXI.J(A.HUJ.J(135567));
      gradingPointTable.Append(gradingPointItem);

      gradingPointItem = gradingPointTable.Append();
      gradingPointItem.ReferenceToFormulaId = A.MXI.J(A.HUJ.J(74527));
      gradingPointDependencyItem = gradingPointItem.Append((GradingPointDependendyKind)A.CUJ.J(156328));
      gradingPointDependencyItem.Orientation = (GradingPointDependencyOrientation)A.CUJ.J(156332);
      gradingPointDependencyItem.ReferenceToVariantNodeId = A.MXI.J(A.HUJ.J(135612));
      gradingPointItem.Append(gradingPointDependencyItem);
      gradingPointItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      gradingPointItem.Key = A.MXI.J(A.HUJ.J(135603));
      gradingPointTable.Append(gradingPointItem);

      gradingPointItem = gradingPointTable.Append();
      gradingPointItem.ReferenceToFormulaId = A.MXI.J(A.HUJ.J(74527));
      gradingPointDependencyItem = gradingPointItem.Append((GradingPointDependendyKind)A.CUJ.J(156336));
      gradingPointDependencyItem.Orientation = (GradingPointDependencyOrientation)A.CUJ.J(156340);
      gradingPointDependencyItem.ReferenceToVariantNodeId = A.MXI.J(A.HUJ.J(135603));
      gradingPointItem.Append(gradingPointDependencyItem);
      gradingPointItem.TypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      gradingPointItem.Key = A.MXI.J(A.HUJ.J(135612));
      gradingPointTable.Append(gradingPointItem);


      // Fabric Piece

      ITableRefFabricPiece fabricPieceTable = shapeData.Grading.TableFabricPiece;
      ITableItemRefFabricPiece fabricPieceItem;

      // There are three fabric pieces, one per group Key: 135345, 74527 and 136733. The same
      // arguments serve as grading point ReferenceToFormulaId, as dimensioning Code and as the
      // shapes' CommonWidth, so a change to one piece's Key has to be carried to all of them.
      fabricPieceItem = fabricPieceTable.Append();
      // ShapeKind is cast from an int with no range check, like the other enum fields in this
      // method.
      fabricPieceItem.ShapeKind = (SingleShapeKind)A.CUJ.J(156344);
      fabricPieceItem.InformationTypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      fabricPieceItem.ShapeStretch = A.MXI.J(A.HUJ.J(135441));
      fabricPieceItem.Key = A.MXI.J(A.HUJ.J(135345));
      fabricPieceItem.Name = A.HUJ.J(141650);
      fabricPieceTable.Append(fabricPieceItem);

      fabricPieceItem = fabricPieceTable.Append();
      fabricPieceItem.ShapeKind = (SingleShapeKind)A.CUJ.J(156348);
      fabricPieceItem.InformationTypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      fabricPieceItem.ShapeStretch = A.MXI.J(A.HUJ.J(135486));
      fabricPieceItem.Key = A.MXI.J(A.HUJ.J(74527));
      fabricPieceItem.Name = A.HUJ.J(141735);
      fabricPieceTable.Append(fabricPieceItem);

      fabricPieceItem = fabricPieceTable.Append();
      fabricPieceItem.ShapeKind = (SingleShapeKind)A.CUJ.J(156352);
      fabricPieceItem.InformationTypeDescriptionId = A.NPY.J(A.HUJ.J(106879));
      // The third piece's ShapeStretch argument, 136749, is also a grading point Key in its own
      // group and the NodeId of shape 1C's first line.
      fabricPieceItem.ShapeStretch = A.MXI.J(A.HUJ.J(136749));
      // Only the third piece sets the height, linking row position, piece row index and row X
      // position. The first two pieces leave those fields as Append() returned the item.
      fabricPieceItem.HeightUnitValue1 = A.MXI.J(A.HUJ.J(143775));
      fabricPieceItem.LinkingRowPosition = (LinkingRowPositionKind)A.CUJ.J(156356);
      // The ushort cast keeps the low 16 bits of the int, with the same wrap as the Key16 casts
      // elsewhere.
      fabricPieceItem.PieceRowIndex = (ushort)A.CUJ.J(156360);
      // This is the only value in the method built with A.RNI; every other position-like field
      // uses A.MXI.
      fabricPieceItem.PieceRowXPositionUnitValue = A.RNI.J(A.HUJ.J(145242));
      fabricPieceItem.Key = A.MXI.J(A.HUJ.J(136733));
      fabricPieceItem.Name = A.HUJ.J(148931);
      fabricPieceTable.Append(fabricPieceItem);


      // Custom Path

      CustomMetaData customPath = shapeData.MetaData.GetCustomMetaData(A.HUJ.J(99419));
      // When GetCustomMetaData gives null, a fresh entry holding an empty List<Key16> is built so
      // that the as-cast and AddRange below have a list to work on. That entry is not stored
      // itself; only its list is carried into the object passed to SetMetaData.
      if (customPath == null)
      {
        customPath = new CustomMetaData()
          {
            IsDevelopmentPath = A.CUJ.J(156364) != 0,
            Value = new List<Key16>()
          };
      }

      // The as-cast yields null when Value is not a List<Key16> or a type derived from it, for
      // example a Key16[]. AddRange on that null then throws NullReferenceException, so an
      // existing entry has to hold that list type.
      var path = customPath.Value as List<Key16>;
      // AddRange appends 32 keys after whatever the list already holds and keeps their order.
      // Nothing removes duplicates, so a key already in a stored path can appear twice. The list
      // is changed in place, so the entry GetCustomMetaData returned sees the new keys even before
      // SetMetaData runs.
      path.AddRange(new[]
        {
          new Key16((ushort)A.CUJ.J(156376)),
          new Key16((ushort)A.CUJ.J(156384)),
          new Key16((ushort)A.CUJ.J(156392)),
          new Key16((ushort)A.CUJ.J(156400)),
          new Key16((ushort)A.CUJ.J(156408)),
          new Key16((ushort)A.CUJ.J(156416)),
          new Key16((ushort)A.CUJ.J(156424)),
          new Key16((ushort)A.CUJ.J(156432)),
          new Key16((ushort)A.CUJ.J(156440)),
          new Key16((ushort)A.CUJ.J(156448)),
          new Key16((ushort)A.CUJ.J(156456)),
          new Key16((ushort)A.CUJ.J(156464)),
          new Key16((ushort)A.CUJ.J(156472)),
          new Key16((ushort)A.CUJ.J(156480)),
          new Key16((ushort)A.CUJ.J(156488)),
          new Key16((ushort)A.CUJ.J(156496)),
          new Key16((ushort)A.CUJ.J(156504)),
          new Key16((ushort)A.CUJ.J(156512)),
          new Key16((ushort)A.CUJ.J(156520)),
          new Key16((ushort)A.CUJ.J(156528)),
          new Key16((ushort)A.CUJ.J(156536)),
          new Key16((ushort)A.CUJ.J(156544)),
          new Key16((ushort)A.CUJ.J(156552)),
          new Key16((ushort)A.CUJ.J(156560)),
          new Key16((ushort)A.CUJ.J(156568)),
          new Key16((ushort)A.CUJ.J(156576)),
          new Key16((ushort)A.CUJ.J(156584)),
          new Key16((ushort)A.CUJ.J(156592)),
          new Key16((ushort)A.CUJ.J(156600)),
          new Key16((ushort)A.CUJ.J(156608)),
          new Key16((ushort)A.CUJ.J(156616)),
          new Key16((ushort)A.CUJ.J(156624)),
        }
       );
      // SetMetaData receives a new CustomMetaData under the same key string, with the extended
      // list as Value. Its IsDevelopmentPath comes from its own argument, not from the flag of the
      // entry read or built above, so that flag is not carried over.
      shapeData.MetaData.SetMetaData(A.HUJ.J(99419), new CustomMetaData()
        {
          IsDevelopmentPath = A.CUJ.J(156628) != 0,
          Value = path
        });


      // Shapes

      IShapeSize baseSize = shapeData.ShapeSizes.FirstOrDefault(a => a.TypeDescriptionId == A.NPY.J(A.HUJ.J(135272)));
      // FirstOrDefault returns null when no size has this TypeDescriptionId. The lambda evaluates
      // its right-hand side again for each size it examines.
      if (baseSize == null)
      {
        // MakeSize<IShapeSize> takes its own argument, 74325. The new size then gets the designer
        // grading flag and a TypeDescriptionId built from the same argument the lookup compared
        // with.
        baseSize = shapeData.MakeSize<IShapeSize>(A.HUJ.J(74325));
        baseSize.IsUsedForDesignerGradingCalculation = A.CUJ.J(156632) != 0;
        baseSize.TypeDescriptionId = A.NPY.J(A.HUJ.J(135272));
      }

      // Each shape block first asks whether the base size already has a shape whose
      // MetaData.Key.Key equals a given value. If none does, a new shape is appended and built in
      // full. Otherwise the found shape is extended with partial sections, extra sub-area sets,
      // lines and a mark. Any stops at the first match.
      if (!baseSize.Shapes().Any(a => a.MetaData.Key.Key == A.CUJ.J(446424)))
      {
        // AppendShape receives baseSize, which comes from the lookup above or, when that found
        // nothing, from MakeSize.
        ISingleShape shape1A = shapeData.AppendShape(baseSize);
        IShapeElement shape1ASection = shape1A.Section();

        // The two int arguments go to AppendBodyModelIdentifier without any cast, unlike the enum
        // and key fields around it.
        shape1A.AppendBodyModelIdentifier(A.CUJ.J(156636), A.CUJ.J(156640));
        // The int is cut to a byte before the enum conversion. An unchecked byte cast keeps the
        // low eight bits, so 258 would become 2, and the enum cast then takes the byte without a
        // range check.
        shape1A.ShapeInputType = (ShapeInputType)(byte)A.CUJ.J(156644);
        // CommonWidth passes 135345, the first fabric piece's Key. It is also the
        // ReferenceToFormulaId of the grading points that this shape's lines and mark use as
        // NodeId.
        shape1A.CommonWidth = A.MXI.J(A.HUJ.J(135345));

        // The mirror type and the four sub-area set ids go on the secondary section. Shape 1B,
        // when created, also gets four; shape 1C gets eight.
        IShapeElement shape1ASecondarySections = shape1A.SecondarySection();
        shape1ASecondarySections.MirrorType = (ShapeMirrorType)(byte)A.CUJ.J(156648);
        shape1ASecondarySections.AppendSubAreaSetId(new Key16((ushort)A.CUJ.J(156652)));
        shape1ASecondarySections.AppendSubAreaSetId(new Key16((ushort)A.CUJ.J(156656)));
        shape1ASecondarySections.AppendSubAreaSetId(new Key16((ushort)A.CUJ.J(156660)));
        shape1ASecondarySections.AppendSubAreaSetId(new Key16((ushort)A.CUJ.J(156664)));

        // Lines are added one by one through the Append()/set/Append(line) pattern, reusing one
        // variable. The line Numbers and colours repeat across shapes, so the same numbering
        // applies within each shape.
        ITableRefShapeLine shape1ALines = shape1A.Lines();
        ITableItemRefShapeLine shape1ALine1;
        shape1ALine1 = shape1ALines.Append();
        shape1ALine1.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(156668);
        shape1ALine1.CurrentPosition = A.CUJ.J(156672);
        shape1ALine1.CurrentNumber = A.CUJ.J(156676);
        shape1ALine1.CurrentLength = A.CUJ.J(156680);
        shape1ALine1.AddMarkPosition = A.CUJ.J(156684);
        shape1ALine1.PointOneId = A.CUJ.acqt(156688);
        shape1ALine1.PointTwoId = A.CUJ.acqt(156696);
        shape1ALine1.Step = (ushort)A.CUJ.J(156704);
        // Each of the four 1A lines takes a grading point Key from the 135345 group as its NodeId.
        // 135540 and 135549 form one pair, and 135558 and 135567 form the other.
        shape1ALine1.NodeId = A.MXI.J(A.HUJ.J(135540));
        shape1ALine1.Key = A.MXI.J(A.HUJ.J(141905));
        shape1ALine1.ItemColor = A.PCI.J(A.HUJ.J(141916));
        shape1ALines.Append(shape1ALine1);
        shape1ALine1 = shape1ALines.Append();
        shape1ALine1.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(156708);
        // In shapes 1A and 1B, in both branches, only the second and fourth lines set
        // LineLocationForMainLine, and only the third and fourth set IsReversed. The other lines
        // keep whatever Append() returned for those fields.
        shape1ALine1.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(156712);
        shape1ALine1.CurrentPosition = A.CUJ.J(156716);
        shape1ALine1.CurrentNumber = A.CUJ.J(156720);
        shape1ALine1.CurrentLength = A.CUJ.J(156724);
        shape1ALine1.AddMarkPosition = A.CUJ.J(156728);
        shape1ALine1.PointOneId = A.CUJ.acqt(156732);
        shape1ALine1.PointTwoId = A.CUJ.acqt(156740);
        shape1ALine1.Step = (ushort)A.CUJ.J(156748);
        shape1ALine1.NodeId = A.MXI.J(A.HUJ.J(135549));
        shape1ALine1.Key = A.MXI.J(A.HUJ.J(141935));
        shape1ALine1.ItemColor = A.PCI.J(A.HUJ.J(141946));
        shape1ALines.Append(shape1ALine1);
        shape1ALine1 = shape1ALines.Append();
        shape1ALine1.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(156752);
        shape1ALine1.CurrentPosition = A.CUJ.J(156756);
        shape1ALine1.CurrentNumber = A.CUJ.J(156760);
        shape1ALine1.CurrentLength = A.CUJ.J(156764);
        shape1ALine1.AddMarkPosition = A.CUJ.J(156768);
        shape1ALine1.PointOneId = A.CUJ.acqt(156772);
        shape1ALine1.PointTwoId = A.CUJ.acqt(156780);
        shape1ALine1.Step = (ushort)A.CUJ.J(156788);
        shape1ALine1.NodeId = A.MXI.J(A.HUJ.J(135558));
        shape1ALine1.IsReversed = A.CUJ.J(156792) != 0;
        shape1ALine1.Key = A.MXI.J(A.HUJ.J(141965));
        shape1ALine1.ItemColor = A.PCI.J(A.HUJ.J(141916));
        shape1ALines.Append(shape1ALine1);
        shape1ALine1 = shape1ALines.Append();
        shape1ALine1.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(156796);
        shape1ALine1.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(156800);
        shape1ALine1.CurrentPosition = A.CUJ.J(156804);
        shape1ALine1.CurrentNumber = A.CUJ.J(156808);
        shape1ALine1.CurrentLength = A.CUJ.J(156812);
        shape1ALine1.AddMarkPosition = A.CUJ.J(156816);
        shape1ALine1.PointOneId = A.CUJ.acqt(156820);
        shape1ALine1.PointTwoId = A.CUJ.acqt(156828);
        shape1ALine1.Step = (ushort)A.CUJ.J(156836);
        shape1ALine1.NodeId = A.MXI.J(A.HUJ.J(135567));
        shape1ALine1.IsReversed = A.CUJ.J(156840) != 0;
        shape1ALine1.Key = A.MXI.J(A.HUJ.J(141976));
        shape1ALine1.ItemColor = A.PCI.J(A.HUJ.J(141946));
        shape1ALines.Append(shape1ALine1);

        // Each shape gets one mark. Its NodeId, 141608, is the Key of the first grading point. The
        // MarkText and Key arguments, 141987 and 66254, are the same for the marks of all three
        // shapes.
        ITableRefShapeMark shape1AMarks = shape1A.Marks();
        ITableItemRefShapeMark shape1AMark1;
        shape1AMark1 = shape1AMarks.Append();
        shape1AMark1.SideName = (ShapeSide)(byte)A.CUJ.J(156844);
        shape1AMark1.ReferenceLineNumber = A.CUJ.J(156848);
        shape1AMark1.NodeId = A.MXI.J(A.HUJ.J(141608));
        // MarkContentKind goes through the same byte cast as the other enum fields, keeping only
        // the low eight bits.
        shape1AMark1.MarkContentKind = (MarkContentKind)(byte)A.CUJ.J(156852);
        shape1AMark1.MarkText = A.SXR.J(A.HUJ.J(141987));
        shape1AMark1.Key = A.MXI.J(A.HUJ.J(66254));
        shape1AMarks.Append(shape1AMark1);
      }
      else
      {
        // In the extending branch, FirstOrDefault returns null if no shape passes its test, and
        // the next line calls SecondarySection() on the result. This branch therefore relies on
        // the lookup finding a shape.
        ISingleShape shape1A = baseSize.Shapes().FirstOrDefault(a => a.MetaData.Key.Key == A.CUJ.J(446428));
        // Here both the partial sections and the sub-area sets go through SecondarySection(). No
        // mirror type, body model, input type or CommonWidth is set, unlike the creating branch.
        IShapeElement shape1ASection = shape1A.SecondarySection();

        // mid1ID is the first internal key whose Key leaves the given remainder under the given
        // divisor. For example, divisor 10 and remainder 3 over Keys 20, 13 and 23 picks 13. If
        // nothing matches, FirstOrDefault gives default(Key16), because Key16 is a struct, and
        // both partial sections then receive that default.
        Key16 mid1ID = shape1ASection.GetShapeElementInternalData().FirstOrDefault(a => a.Key % A.CUJ.J(446432) == A.CUJ.J(446436));

        // Both partial sections take mid1ID as their second argument. They differ only in their
        // new Key16 and in the bool from the nonzero test.
        shape1ASection.AppendPartialSection(new Key16((ushort)A.CUJ.J(156856)), mid1ID, A.CUJ.J(156860) != 0);
        shape1ASection.AppendPartialSection(new Key16((ushort)A.CUJ.J(156864)), mid1ID, A.CUJ.J(156868) != 0);

        // This branch adds two sub-area set ids, against four when 1A is created.
        shape1ASection.AppendSubAreaSetId(new Key16((ushort)A.CUJ.J(156872)));
        shape1ASection.AppendSubAreaSetId(new Key16((ushort)A.CUJ.J(156876)));

        // The four lines reuse the creating branch's NodeIds in the same order (135540, 135549,
        // 135558, 135567), so the extension points at the same grading points. Only the value
        // arguments differ.
        ITableRefShapeLine shape1ALines = shape1A.Lines();
        ITableItemRefShapeLine shape1ALine2;
        shape1ALine2 = shape1ALines.Append();
        shape1ALine2.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(156880);
        shape1ALine2.CurrentPosition = A.CUJ.J(156884);
        shape1ALine2.CurrentNumber = A.CUJ.J(156888);
        shape1ALine2.CurrentLength = A.CUJ.J(156892);
        shape1ALine2.AddMarkPosition = A.CUJ.J(156896);
        shape1ALine2.PointOneId = A.CUJ.acqt(156900);
        shape1ALine2.PointTwoId = A.CUJ.acqt(156908);
        shape1ALine2.Step = (ushort)A.CUJ.J(156916);
        shape1ALine2.NodeId = A.MXI.J(A.HUJ.J(135540));
        shape1ALine2.Key = A.MXI.J(A.HUJ.J(141905));
        shape1ALine2.ItemColor = A.PCI.J(A.HUJ.J(141916));
        shape1ALines.Append(shape1ALine2);
        shape1ALine2 = shape1ALines.Append();
        shape1ALine2.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(156920);
        shape1ALine2.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(156924);
        shape1ALine2.CurrentPosition = A.CUJ.J(156928);
        shape1ALine2.CurrentNumber = A.CUJ.J(156932);
        shape1ALine2.CurrentLength = A.CUJ.J(156936);
        shape1ALine2.AddMarkPosition = A.CUJ.J(156940);
        shape1ALine2.PointOneId = A.CUJ.acqt(156944);
        shape1ALine2.PointTwoId = A.CUJ.acqt(156952);
        shape1ALine2.Step = (ushort)A.CUJ.J(156960);
        shape1ALine2.NodeId = A.MXI.J(A.HUJ.J(135549));
        shape1ALine2.Key = A.MXI.J(A.HUJ.J(141935));
        shape1ALine2.ItemColor = A.PCI.J(A.HUJ.J(141946));
        shape1ALines.Append(shape1ALine2);
        shape1ALine2 = shape1ALines.Append();
        shape1ALine2.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(156964);
        shape1ALine2.CurrentPosition = A.CUJ.J(156968);
        shape1ALine2.CurrentNumber = A.CUJ.J(156972);
        shape1ALine2.CurrentLength = A.CUJ.J(156976);
        shape1ALine2.AddMarkPosition = A.CUJ.J(156980);
        shape1ALine2.PointOneId = A.CUJ.acqt(156984);
        shape1ALine2.PointTwoId = A.CUJ.acqt(156992);
        shape1ALine2.Step = (ushort)A.CUJ.J(157000);
        shape1ALine2.NodeId = A.MXI.J(A.HUJ.J(135558));
        shape1ALine2.IsReversed = A.CUJ.J(157004) != 0;
        shape1ALine2.Key = A.MXI.J(A.HUJ.J(141965));
        shape1ALine2.ItemColor = A.PCI.J(A.HUJ.J(141916));
        shape1ALines.Append(shape1ALine2);
        shape1ALine2 = shape1ALines.Append();
        shape1ALine2.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(157008);
        shape1ALine2.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(157012);
        shape1ALine2.CurrentPosition = A.CUJ.J(157016);
        shape1ALine2.CurrentNumber = A.CUJ.J(157020);
        shape1ALine2.CurrentLength = A.CUJ.J(157024);
        shape1ALine2.AddMarkPosition = A.CUJ.J(157028);
        shape1ALine2.PointOneId = A.CUJ.acqt(157032);
        shape1ALine2.PointTwoId = A.CUJ.acqt(157040);
        shape1ALine2.Step = (ushort)A.CUJ.J(157048);
        shape1ALine2.NodeId = A.MXI.J(A.HUJ.J(135567));
        shape1ALine2.IsReversed = A.CUJ.J(157052) != 0;
        shape1ALine2.Key = A.MXI.J(A.HUJ.J(141976));
        shape1ALine2.ItemColor = A.PCI.J(A.HUJ.J(141946));
        shape1ALines.Append(shape1ALine2);

        // This mark matches the creating branch's in NodeId, text and Key arguments. Only the
        // side, line number and content kind arguments differ.
        ITableRefShapeMark shape1AMarks = shape1A.Marks();
        ITableItemRefShapeMark shape1AMark2;
        shape1AMark2 = shape1AMarks.Append();
        shape1AMark2.SideName = (ShapeSide)(byte)A.CUJ.J(157056);
        shape1AMark2.ReferenceLineNumber = A.CUJ.J(157060);
        shape1AMark2.NodeId = A.MXI.J(A.HUJ.J(141608));
        shape1AMark2.MarkContentKind = (MarkContentKind)(byte)A.CUJ.J(157064);
        shape1AMark2.MarkText = A.SXR.J(A.HUJ.J(141987));
        shape1AMark2.Key = A.MXI.J(A.HUJ.J(66254));
        shape1AMarks.Append(shape1AMark2);

      }

      // Shape 1B repeats the 1A structure for the 74527 group. It uses CommonWidth 74527, line
      // NodeIds 135585, 135594, 135603 and 135612, and mark NodeId 141619.
      if (!baseSize.Shapes().Any(a => a.MetaData.Key.Key == A.CUJ.J(446440)))
      {
        ISingleShape shape1B = shapeData.AppendShape(baseSize);
        IShapeElement shape1BSection = shape1B.Section();

        shape1B.AppendBodyModelIdentifier(A.CUJ.J(157068), A.CUJ.J(157072));
        shape1B.ShapeInputType = (ShapeInputType)(byte)A.CUJ.J(157076);
        // CommonWidth passes 74527, the second fabric piece's Key and the ReferenceToFormulaId of
        // the grading points this shape's lines use.
        shape1B.CommonWidth = A.MXI.J(A.HUJ.J(74527));
        IShapeElement shape1BSecondarySections = shape1B.SecondarySection();
        shape1BSecondarySections.MirrorType = (ShapeMirrorType)(byte)A.CUJ.J(157080);
        shape1BSecondarySections.AppendSubAreaSetId(new Key16((ushort)A.CUJ.J(157084)));
        shape1BSecondarySections.AppendSubAreaSetId(new Key16((ushort)A.CUJ.J(157088)));
        shape1BSecondarySections.AppendSubAreaSetId(new Key16((ushort)A.CUJ.J(157092)));
        shape1BSecondarySections.AppendSubAreaSetId(new Key16((ushort)A.CUJ.J(157096)));
        ITableRefShapeLine shape1BLines = shape1B.Lines();
        ITableItemRefShapeLine shape1BLine21;
        shape1BLine21 = shape1BLines.Append();
        shape1BLine21.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(157100);
        shape1BLine21.CurrentPosition = A.CUJ.J(157104);
        shape1BLine21.CurrentNumber = A.CUJ.J(157108);
        shape1BLine21.CurrentLength = A.CUJ.J(157112);
        shape1BLine21.AddMarkPosition = A.CUJ.J(157116);
        shape1BLine21.PointOneId = A.CUJ.acqt(157120);
        shape1BLine21.PointTwoId = A.CUJ.acqt(157128);
        shape1BLine21.Step = (ushort)A.CUJ.J(157136);
        // These NodeIds come from the two 74527 pairs: 135585 with 135594, then 135603 with
        // 135612.
        shape1BLine21.NodeId = A.MXI.J(A.HUJ.J(135585));
        shape1BLine21.Key = A.MXI.J(A.HUJ.J(141905));
        shape1BLine21.ItemColor = A.PCI.J(A.HUJ.J(141916));
        shape1BLines.Append(shape1BLine21);
        shape1BLine21 = shape1BLines.Append();
        shape1BLine21.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(157140);
        shape1BLine21.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(157144);
        shape1BLine21.CurrentPosition = A.CUJ.J(157148);
        shape1BLine21.CurrentNumber = A.CUJ.J(157152);
        shape1BLine21.CurrentLength = A.CUJ.J(157156);
        shape1BLine21.AddMarkPosition = A.CUJ.J(157160);
        shape1BLine21.PointOneId = A.CUJ.acqt(157164);
        shape1BLine21.PointTwoId = A.CUJ.acqt(157172);
        shape1BLine21.Step = (ushort)A.CUJ.J(157180);
        shape1BLine21.NodeId = A.MXI.J(A.HUJ.J(135594));
        shape1BLine21.Key = A.MXI.J(A.HUJ.J(141935));
        shape1BLine21.ItemColor = A.PCI.J(A.HUJ.J(141946));
        shape1BLines.Append(shape1BLine21);
        shape1BLine21 = shape1BLines.Append();
        shape1BLine21.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(157184);
        shape1BLine21.CurrentPosition = A.CUJ.J(157188);
        shape1BLine21.CurrentNumber = A.CUJ.J(157192);
        shape1BLine21.CurrentLength = A.CUJ.J(157196);
        shape1BLine21.AddMarkPosition = A.CUJ.J(157200);
        shape1BLine21.PointOneId = A.CUJ.acqt(157204);
        shape1BLine21.PointTwoId = A.CUJ.acqt(157212);
        shape1BLine21.Step = (ushort)A.CUJ.J(157220);
        shape1BLine21.NodeId = A.MXI.J(A.HUJ.J(135603));
        shape1BLine21.IsReversed = A.CUJ.J(157224) != 0;
        shape1BLine21.Key = A.MXI.J(A.HUJ.J(141965));
        shape1BLine21.ItemColor = A.PCI.J(A.HUJ.J(141916));
        shape1BLines.Append(shape1BLine21);
        shape1BLine21 = shape1BLines.Append();
        shape1BLine21.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(157228);
        shape1BLine21.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(157232);
        shape1BLine21.CurrentPosition = A.CUJ.J(157236);
        shape1BLine21.CurrentNumber = A.CUJ.J(157240);
        shape1BLine21.CurrentLength = A.CUJ.J(157244);
        shape1BLine21.AddMarkPosition = A.CUJ.J(157248);
        shape1BLine21.PointOneId = A.CUJ.acqt(157252);
        shape1BLine21.PointTwoId = A.CUJ.acqt(157260);
        shape1BLine21.Step = (ushort)A.CUJ.J(157268);
        shape1BLine21.NodeId = A.MXI.J(A.HUJ.J(135612));
        shape1BLine21.IsReversed = A.CUJ.J(157272) != 0;
        shape1BLine21.Key = A.MXI.J(A.HUJ.J(141976));
        shape1BLine21.ItemColor = A.PCI.J(A.HUJ.J(141946));
        shape1BLines.Append(shape1BLine21);

        ITableRefShapeMark shape1BMarks = shape1B.Marks();
        ITableItemRefShapeMark shape1BMark21;
        shape1BMark21 = shape1BMarks.Append();
        shape1BMark21.SideName = (ShapeSide)(byte)A.CUJ.J(157276);
        shape1BMark21.ReferenceLineNumber = A.CUJ.J(157280);
        // The mark's NodeId, 141619, is the Key of the second grading point, the anchor of the
        // 74527 group.
        shape1BMark21.NodeId = A.MXI.J(A.HUJ.J(141619));
        shape1BMark21.MarkContentKind = (MarkContentKind)(byte)A.CUJ.J(157284);
        shape1BMark21.MarkText = A.SXR.J(A.HUJ.J(141987));
        shape1BMark21.Key = A.MXI.J(A.HUJ.J(66254));
        shape1BMarks.Append(shape1BMark21);
      }
      else
      {
        // As with 1A, this branch relies on FirstOrDefault finding a shape, since
        // SecondarySection() is called on the result right away.
        ISingleShape shape1B = baseSize.Shapes().FirstOrDefault(a => a.MetaData.Key.Key == A.CUJ.J(446444));
        IShapeElement shape1BSection = shape1B.SecondarySection();

        // This mid1ID uses its own divisor and remainder arguments, so the choice is independent
        // of 1A's. As there, it falls back to default(Key16) when nothing matches.
        Key16 mid1ID = shape1BSection.GetShapeElementInternalData().FirstOrDefault(a => a.Key % A.CUJ.J(446448) == A.CUJ.J(446452));

        // These are two partial sections sharing mid1ID, followed by two sub-area set ids, the
        // same layout as when 1A is extended.
        shape1BSection.AppendPartialSection(new Key16((ushort)A.CUJ.J(157288)), mid1ID, A.CUJ.J(157292) != 0);
        shape1BSection.AppendPartialSection(new Key16((ushort)A.CUJ.J(157296)), mid1ID, A.CUJ.J(157300) != 0);

        shape1BSection.AppendSubAreaSetId(new Key16((ushort)A.CUJ.J(157304)));
        shape1BSection.AppendSubAreaSetId(new Key16((ushort)A.CUJ.J(157308)));
        ITableRefShapeLine shape1BLines = shape1B.Lines();
        ITableItemRefShapeLine shape1BLine22;
        shape1BLine22 = shape1BLines.Append();
        shape1BLine22.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(157312);
        shape1BLine22.CurrentPosition = A.CUJ.J(157316);
        shape1BLine22.CurrentNumber = A.CUJ.J(157320);
        shape1BLine22.CurrentLength = A.CUJ.J(157324);
        shape1BLine22.AddMarkPosition = A.CUJ.J(157328);
        shape1BLine22.PointOneId = A.CUJ.acqt(157332);
        shape1BLine22.PointTwoId = A.CUJ.acqt(157340);
        shape1BLine22.Step = (ushort)A.CUJ.J(157348);
        // The lines repeat the creating branch's NodeIds in the same order, so the extension
        // refers to the same four grading points.
        shape1BLine22.NodeId = A.MXI.J(A.HUJ.J(135585));
        shape1BLine22.Key = A.MXI.J(A.HUJ.J(141905));
        shape1BLine22.ItemColor = A.PCI.J(A.HUJ.J(141916));
        shape1BLines.Append(shape1BLine22);
        shape1BLine22 = shape1BLines.Append();
        shape1BLine22.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(157352);
        shape1BLine22.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(157356);
        shape1BLine22.CurrentPosition = A.CUJ.J(157360);
        shape1BLine22.CurrentNumber = A.CUJ.J(157364);
        shape1BLine22.CurrentLength = A.CUJ.J(157368);
        shape1BLine22.AddMarkPosition = A.CUJ.J(157372);
        shape1BLine22.PointOneId = A.CUJ.acqt(157376);
        shape1BLine22.PointTwoId = A.CUJ.acqt(157384);
        shape1BLine22.Step = (ushort)A.CUJ.J(157392);
        shape1BLine22.NodeId = A.MXI.J(A.HUJ.J(135594));
        shape1BLine22.Key = A.MXI.J(A.HUJ.J(141935));
        shape1BLine22.ItemColor = A.PCI.J(A.HUJ.J(141946));
        shape1BLines.Append(shape1BLine22);
        shape1BLine22 = shape1BLines.Append();
        shape1BLine22.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(157396);
        shape1BLine22.CurrentPosition = A.CUJ.J(157400);
        shape1BLine22.CurrentNumber = A.CUJ.J(157404);
        shape1BLine22.CurrentLength = A.CUJ.J(157408);
        shape1BLine22.AddMarkPosition = A.CUJ.J(157412);
        shape1BLine22.PointOneId = A.CUJ.acqt(157416);
        shape1BLine22.PointTwoId = A.CUJ.acqt(157424);
        shape1BLine22.Step = (ushort)A.CUJ.J(157432);
        shape1BLine22.NodeId = A.MXI.J(A.HUJ.J(135603));
        shape1BLine22.IsReversed = A.CUJ.J(157436) != 0;
        shape1BLine22.Key = A.MXI.J(A.HUJ.J(141965));
        shape1BLine22.ItemColor = A.PCI.J(A.HUJ.J(141916));
        shape1BLines.Append(shape1BLine22);
        shape1BLine22 = shape1BLines.Append();
        shape1BLine22.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(157440);
        shape1BLine22.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(157444);
        shape1BLine22.CurrentPosition = A.CUJ.J(157448);
        shape1BLine22.CurrentNumber = A.CUJ.J(157452);
        shape1BLine22.CurrentLength = A.CUJ.J(157456);
        shape1BLine22.AddMarkPosition = A.CUJ.J(157460);
        shape1BLine22.PointOneId = A.CUJ.acqt(157464);
        shape1BLine22.PointTwoId = A.CUJ.acqt(157472);
        shape1BLine22.Step = (ushort)A.CUJ.J(157480);
        shape1BLine22.NodeId = A.MXI.J(A.HUJ.J(135612));
        shape1BLine22.IsReversed = A.CUJ.J(157484) != 0;
        shape1BLine22.Key = A.MXI.J(A.HUJ.J(141976));
        shape1BLine22.ItemColor = A.PCI.J(A.HUJ.J(141946));
        shape1BLines.Append(shape1BLine22);

        ITableRefShapeMark shape1BMarks = shape1B.Marks();
        ITableItemRefShapeMark shape1BMark22;
        shape1BMark22 = shape1BMarks.Append();
        shape1BMark22.SideName = (ShapeSide)(byte)A.CUJ.J(157488);
        shape1BMark22.ReferenceLineNumber = A.CUJ.J(157492);
        // This extension mark keeps the NodeId 141619 and the shared text and Key arguments. Only
        // the side, line number and content kind arguments change.
        shape1BMark22.NodeId = A.MXI.J(A.HUJ.J(141619));
        shape1BMark22.MarkContentKind = (MarkContentKind)(byte)A.CUJ.J(157496);
        shape1BMark22.MarkText = A.SXR.J(A.HUJ.J(141987));
        shape1BMark22.Key = A.MXI.J(A.HUJ.J(66254));
        shape1BMarks.Append(shape1BMark22);
      }

      // Shape 1C covers the 136733 group and is the largest block: eight sub-area set ids when
      // created, eight lines and one mark. Its line NodeIds come from all eight paired grading
      // point Keys of that group.
      if (!baseSize.Shapes().Any(a => a.MetaData.Key.Key == A.CUJ.J(446456)))
      {
        ISingleShape shape1C = shapeData.AppendShape(baseSize);
        IShapeElement shape1CSection = shape1C.Section();

        shape1C.AppendBodyModelIdentifier(A.CUJ.J(157500), A.CUJ.J(157504));
        shape1C.ShapeInputType = (ShapeInputType)(byte)A.CUJ.J(157508);
        // CommonWidth passes 136733, the third fabric piece's Key. It is also the Code of the
        // second, third and fifth dimensioning entries.
        shape1C.CommonWidth = A.MXI.J(A.HUJ.J(136733));
        IShapeElement shape1CSecondarySections = shape1C.SecondarySection();
        shape1CSecondarySections.MirrorType = (ShapeMirrorType)(byte)A.CUJ.J(157512);
        // Eight sub-area set ids go on the secondary section here, twice as many as for 1A and 1B.
        shape1CSecondarySections.AppendSubAreaSetId(new Key16((ushort)A.CUJ.J(157516)));
        shape1CSecondarySections.AppendSubAreaSetId(new Key16((ushort)A.CUJ.J(157520)));
        shape1CSecondarySections.AppendSubAreaSetId(new Key16((ushort)A.CUJ.J(157524)));
        shape1CSecondarySections.AppendSubAreaSetId(new Key16((ushort)A.CUJ.J(157528)));
        shape1CSecondarySections.AppendSubAreaSetId(new Key16((ushort)A.CUJ.J(157532)));
        shape1CSecondarySections.AppendSubAreaSetId(new Key16((ushort)A.CUJ.J(157536)));
        shape1CSecondarySections.AppendSubAreaSetId(new Key16((ushort)A.CUJ.J(157540)));
        shape1CSecondarySections.AppendSubAreaSetId(new Key16((ushort)A.CUJ.J(157544)));
        ITableRefShapeLine shape1CLines = shape1C.Lines();
        ITableItemRefShapeLine shape1CLine26;
        shape1CLine26 = shape1CLines.Append();
        shape1CLine26.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(157548);
        shape1CLine26.CurrentPosition = A.CUJ.J(157552);
        shape1CLine26.CurrentNumber = A.CUJ.J(157556);
        // LengthType is set on lines one to three and six to eight of 1C, in both branches, and
        // not on the fourth and fifth. Shapes 1A and 1B never set it.
        shape1CLine26.LengthType = (ushort)A.CUJ.J(157560);
        shape1CLine26.CurrentLength = A.CUJ.J(157564);
        shape1CLine26.AddMarkPosition = A.CUJ.J(157568);
        shape1CLine26.PointOneId = A.CUJ.acqt(157572);
        shape1CLine26.PointTwoId = A.CUJ.acqt(157580);
        shape1CLine26.Step = (ushort)A.CUJ.J(157588);
        // The NodeIds of the eight 1C lines run 136749, 141483, 141512, 141492, 148839, 148866,
        // 148922 and 148848, taking each grading point pair of the group in turn.
        shape1CLine26.NodeId = A.MXI.J(A.HUJ.J(136749));
        shape1CLine26.Key = A.MXI.J(A.HUJ.J(141905));
        shape1CLine26.ItemColor = A.PCI.J(A.HUJ.J(141916));
        shape1CLines.Append(shape1CLine26);
        shape1CLine26 = shape1CLines.Append();
        shape1CLine26.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(157592);
        shape1CLine26.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(157596);
        shape1CLine26.CurrentPosition = A.CUJ.J(157600);
        shape1CLine26.CurrentNumber = A.CUJ.J(157604);
        shape1CLine26.LengthType = (ushort)A.CUJ.J(157608);
        shape1CLine26.CurrentLength = A.CUJ.J(157612);
        shape1CLine26.AddMarkPosition = A.CUJ.J(157616);
        shape1CLine26.PointOneId = A.CUJ.acqt(157620);
        shape1CLine26.PointTwoId = A.CUJ.acqt(157628);
        shape1CLine26.Step = (ushort)A.CUJ.J(157636);
        shape1CLine26.NodeId = A.MXI.J(A.HUJ.J(141483));
        shape1CLine26.Key = A.MXI.J(A.HUJ.J(141935));
        shape1CLine26.ItemColor = A.PCI.J(A.HUJ.J(141946));
        shape1CLines.Append(shape1CLine26);
        shape1CLine26 = shape1CLines.Append();
        shape1CLine26.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(157640);
        shape1CLine26.CurrentPosition = A.CUJ.J(157644);
        shape1CLine26.CurrentNumber = A.CUJ.J(157648);
        shape1CLine26.LengthType = (ushort)A.CUJ.J(157652);
        shape1CLine26.CurrentLength = A.CUJ.J(157656);
        shape1CLine26.AddMarkPosition = A.CUJ.J(157660);
        shape1CLine26.PointOneId = A.CUJ.acqt(157664);
        shape1CLine26.PointTwoId = A.CUJ.acqt(157672);
        shape1CLine26.Step = (ushort)A.CUJ.J(157680);
        shape1CLine26.NodeId = A.MXI.J(A.HUJ.J(141512));
        shape1CLine26.IsReversed = A.CUJ.J(157684) != 0;
        shape1CLine26.Key = A.MXI.J(A.HUJ.J(141965));
        shape1CLine26.ItemColor = A.PCI.J(A.HUJ.J(141916));
        shape1CLines.Append(shape1CLine26);
        shape1CLine26 = shape1CLines.Append();
        shape1CLine26.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(157688);
        shape1CLine26.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(157692);
        shape1CLine26.CurrentPosition = A.CUJ.J(157696);
        shape1CLine26.CurrentNumber = A.CUJ.J(157700);
        shape1CLine26.CurrentLength = A.CUJ.J(157704);
        shape1CLine26.AddMarkPosition = A.CUJ.J(157708);
        shape1CLine26.PointOneId = A.CUJ.acqt(157712);
        shape1CLine26.PointTwoId = A.CUJ.acqt(157720);
        shape1CLine26.Step = (ushort)A.CUJ.J(157728);
        shape1CLine26.NodeId = A.MXI.J(A.HUJ.J(141492));
        shape1CLine26.IsReversed = A.CUJ.J(157732) != 0;
        shape1CLine26.Key = A.MXI.J(A.HUJ.J(141976));
        shape1CLine26.ItemColor = A.PCI.J(A.HUJ.J(141946));
        shape1CLines.Append(shape1CLine26);
        shape1CLine26 = shape1CLines.Append();
        shape1CLine26.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(157736);
        shape1CLine26.CurrentPosition = A.CUJ.J(157740);
        shape1CLine26.CurrentNumber = A.CUJ.J(157744);
        shape1CLine26.CurrentLength = A.CUJ.J(157748);
        shape1CLine26.AddMarkPosition = A.CUJ.J(157752);
        shape1CLine26.PointOneId = A.CUJ.acqt(157756);
        shape1CLine26.PointTwoId = A.CUJ.acqt(157764);
        shape1CLine26.Step = (ushort)A.CUJ.J(157772);
        // From this line on the lines use other Numbers and colours than the four shared by the
        // other shapes.
        shape1CLine26.NodeId = A.MXI.J(A.HUJ.J(148839));
        shape1CLine26.Key = A.MXI.J(A.HUJ.J(144173));
        shape1CLine26.ItemColor = A.PCI.J(A.HUJ.J(135659));
        shape1CLines.Append(shape1CLine26);
        shape1CLine26 = shape1CLines.Append();
        shape1CLine26.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(157776);
        shape1CLine26.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(157780);
        shape1CLine26.CurrentPosition = A.CUJ.J(157784);
        shape1CLine26.CurrentNumber = A.CUJ.J(157788);
        shape1CLine26.LengthType = (ushort)A.CUJ.J(157792);
        shape1CLine26.CurrentLength = A.CUJ.J(157796);
        shape1CLine26.AddMarkPosition = A.CUJ.J(157800);
        shape1CLine26.PointOneId = A.CUJ.acqt(157804);
        shape1CLine26.PointTwoId = A.CUJ.acqt(157812);
        shape1CLine26.Step = (ushort)A.CUJ.J(157820);
        shape1CLine26.NodeId = A.MXI.J(A.HUJ.J(148866));
        shape1CLine26.Key = A.MXI.J(A.HUJ.J(144203));
        shape1CLine26.ItemColor = A.PCI.J(A.HUJ.J(135719));
        shape1CLines.Append(shape1CLine26);
        shape1CLine26 = shape1CLines.Append();
        shape1CLine26.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(157824);
        shape1CLine26.CurrentPosition = A.CUJ.J(157828);
        shape1CLine26.CurrentNumber = A.CUJ.J(157832);
        shape1CLine26.LengthType = (ushort)A.CUJ.J(157836);
        shape1CLine26.CurrentLength = A.CUJ.J(157840);
        shape1CLine26.AddMarkPosition = A.CUJ.J(157844);
        shape1CLine26.PointOneId = A.CUJ.acqt(157848);
        shape1CLine26.PointTwoId = A.CUJ.acqt(157856);
        shape1CLine26.Step = (ushort)A.CUJ.J(157864);
        // Only the last two 1C lines set ShapeMainLineType, in both branches. Like the other enum
        // fields, it is cut to a byte first.
        shape1CLine26.ShapeMainLineType = (ShapeMainLineType)(byte)A.CUJ.J(157868);
        shape1CLine26.NodeId = A.MXI.J(A.HUJ.J(148922));
        shape1CLine26.Key = A.MXI.J(A.HUJ.J(145653));
        shape1CLine26.ItemColor = A.PCI.J(A.HUJ.J(136345));
        shape1CLines.Append(shape1CLine26);
        shape1CLine26 = shape1CLines.Append();
        shape1CLine26.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(157872);
        shape1CLine26.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(157876);
        shape1CLine26.CurrentPosition = A.CUJ.J(157880);
        shape1CLine26.CurrentNumber = A.CUJ.J(157884);
        shape1CLine26.LengthType = (ushort)A.CUJ.J(157888);
        shape1CLine26.CurrentLength = A.CUJ.J(157892);
        shape1CLine26.AddMarkPosition = A.CUJ.J(157896);
        shape1CLine26.PointOneId = A.CUJ.acqt(157900);
        shape1CLine26.PointTwoId = A.CUJ.acqt(157908);
        shape1CLine26.Step = (ushort)A.CUJ.J(157916);
        shape1CLine26.ShapeMainLineType = (ShapeMainLineType)(byte)A.CUJ.J(157920);
        shape1CLine26.NodeId = A.MXI.J(A.HUJ.J(148848));
        shape1CLine26.Key = A.MXI.J(A.HUJ.J(145664));
        shape1CLine26.ItemColor = A.PCI.J(A.HUJ.J(136375));
        shape1CLines.Append(shape1CLine26);

        ITableRefShapeMark shape1CMark = shape1C.Marks();
        ITableItemRefShapeMark shape1CMark23;
        shape1CMark23 = shape1CMark.Append();
        shape1CMark23.SideName = (ShapeSide)(byte)A.CUJ.J(157924);
        shape1CMark23.ReferenceLineNumber = A.CUJ.J(157928);
        // The mark's NodeId, 141630, is the Key of the third grading point, the anchor of the
        // 136733 group.
        shape1CMark23.NodeId = A.MXI.J(A.HUJ.J(141630));
        shape1CMark23.MarkContentKind = (MarkContentKind)(byte)A.CUJ.J(157932);
        shape1CMark23.MarkText = A.SXR.J(A.HUJ.J(141987));
        shape1CMark23.Key = A.MXI.J(A.HUJ.J(66254));
        shape1CMark.Append(shape1CMark23);
      }
      else
      {
        // As with the other shapes, this branch calls SecondarySection() on the lookup result
        // without a null check, so it relies on a matching shape being present.
        ISingleShape shape1C = baseSize.Shapes().FirstOrDefault(a => a.MetaData.Key.Key == A.CUJ.J(446460));
        IShapeElement shape1CSection = shape1C.SecondarySection();

        // This mid1ID has its own divisor and remainder arguments. All four partial sections below
        // receive it, including default(Key16) if nothing matches.
        Key16 mid1ID = shape1CSection.GetShapeElementInternalData().FirstOrDefault(a => a.Key % A.CUJ.J(446464) == A.CUJ.J(446468));

        // Four partial sections share mid1ID here, against two for 1A and 1B. Each differs only in
        // its new Key16 and its bool.
        shape1CSection.AppendPartialSection(new Key16((ushort)A.CUJ.J(157936)), mid1ID, A.CUJ.J(157940) != 0);
        shape1CSection.AppendPartialSection(new Key16((ushort)A.CUJ.J(157944)), mid1ID, A.CUJ.J(157948) != 0);
        shape1CSection.AppendPartialSection(new Key16((ushort)A.CUJ.J(157952)), mid1ID, A.CUJ.J(157956) != 0);
        shape1CSection.AppendPartialSection(new Key16((ushort)A.CUJ.J(157960)), mid1ID, A.CUJ.J(157964) != 0);

        // This branch adds four sub-area set ids, half of the eight used when 1C is created.
        shape1CSection.AppendSubAreaSetId(new Key16((ushort)A.CUJ.J(157968)));
        shape1CSection.AppendSubAreaSetId(new Key16((ushort)A.CUJ.J(157972)));
        shape1CSection.AppendSubAreaSetId(new Key16((ushort)A.CUJ.J(157976)));
        shape1CSection.AppendSubAreaSetId(new Key16((ushort)A.CUJ.J(157980)));
        ITableRefShapeLine shape1CLines = shape1C.Lines();
        ITableItemRefShapeLine shape1CLine27;
        shape1CLine27 = shape1CLines.Append();
        shape1CLine27.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(157984);
        shape1CLine27.CurrentPosition = A.CUJ.J(157988);
        shape1CLine27.CurrentNumber = A.CUJ.J(157992);
        shape1CLine27.LengthType = (ushort)A.CUJ.J(157996);
        shape1CLine27.CurrentLength = A.CUJ.J(158000);
        shape1CLine27.AddMarkPosition = A.CUJ.J(158004);
        shape1CLine27.PointOneId = A.CUJ.acqt(158008);
        shape1CLine27.PointTwoId = A.CUJ.acqt(158016);
        shape1CLine27.Step = (ushort)A.CUJ.J(158024);
        // The eight lines reuse the creating branch's NodeIds in the same order, with LengthType
        // and ShapeMainLineType set on the same lines as there.
        shape1CLine27.NodeId = A.MXI.J(A.HUJ.J(136749));
        shape1CLine27.Key = A.MXI.J(A.HUJ.J(141905));
        shape1CLine27.ItemColor = A.PCI.J(A.HUJ.J(141916));
        shape1CLines.Append(shape1CLine27);
        shape1CLine27 = shape1CLines.Append();
        shape1CLine27.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(158028);
        shape1CLine27.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(158032);
        shape1CLine27.CurrentPosition = A.CUJ.J(158036);
        shape1CLine27.CurrentNumber = A.CUJ.J(158040);
        shape1CLine27.LengthType = (ushort)A.CUJ.J(158044);
        shape1CLine27.CurrentLength = A.CUJ.J(158048);
        shape1CLine27.AddMarkPosition = A.CUJ.J(158052);
        shape1CLine27.PointOneId = A.CUJ.acqt(158056);
        shape1CLine27.PointTwoId = A.CUJ.acqt(158064);
        shape1CLine27.Step = (ushort)A.CUJ.J(158072);
        shape1CLine27.NodeId = A.MXI.J(A.HUJ.J(141483));
        shape1CLine27.Key = A.MXI.J(A.HUJ.J(141935));
        shape1CLine27.ItemColor = A.PCI.J(A.HUJ.J(141946));
        shape1CLines.Append(shape1CLine27);
        shape1CLine27 = shape1CLines.Append();
        shape1CLine27.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(158076);
        shape1CLine27.CurrentPosition = A.CUJ.J(158080);
        shape1CLine27.CurrentNumber = A.CUJ.J(158084);
        shape1CLine27.LengthType = (ushort)A.CUJ.J(158088);
        shape1CLine27.CurrentLength = A.CUJ.J(158092);
        shape1CLine27.AddMarkPosition = A.CUJ.J(158096);
        shape1CLine27.PointOneId = A.CUJ.acqt(158100);
        shape1CLine27.PointTwoId = A.CUJ.acqt(158108);
        shape1CLine27.Step = (ushort)A.CUJ.J(158116);
        shape1CLine27.NodeId = A.MXI.J(A.HUJ.J(141512));
        shape1CLine27.IsReversed = A.CUJ.J(158120) != 0;
        shape1CLine27.Key = A.MXI.J(A.HUJ.J(141965));
        shape1CLine27.ItemColor = A.PCI.J(A.HUJ.J(141916));
        shape1CLines.Append(shape1CLine27);
        shape1CLine27 = shape1CLines.Append();
        shape1CLine27.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(158124);
        shape1CLine27.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(158128);
        shape1CLine27.CurrentPosition = A.CUJ.J(158132);
        shape1CLine27.CurrentNumber = A.CUJ.J(158136);
        shape1CLine27.CurrentLength = A.CUJ.J(158140);
        shape1CLine27.AddMarkPosition = A.CUJ.J(158144);
        shape1CLine27.PointOneId = A.CUJ.acqt(158148);
        shape1CLine27.PointTwoId = A.CUJ.acqt(158156);
        shape1CLine27.Step = (ushort)A.CUJ.J(158164);
        shape1CLine27.NodeId = A.MXI.J(A.HUJ.J(141492));
        shape1CLine27.IsReversed = A.CUJ.J(158168) != 0;
        shape1CLine27.Key = A.MXI.J(A.HUJ.J(141976));
        shape1CLine27.ItemColor = A.PCI.J(A.HUJ.J(141946));
        shape1CLines.Append(shape1CLine27);
        shape1CLine27 = shape1CLines.Append();
        shape1CLine27.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(158172);
        shape1CLine27.CurrentPosition = A.CUJ.J(158176);
        shape1CLine27.CurrentNumber = A.CUJ.J(158180);
        shape1CLine27.CurrentLength = A.CUJ.J(158184);
        shape1CLine27.AddMarkPosition = A.CUJ.J(158188);
        shape1CLine27.PointOneId = A.CUJ.acqt(158192);
        shape1CLine27.PointTwoId = A.CUJ.acqt(158200);
        shape1CLine27.Step = (ushort)A.CUJ.J(158208);
        shape1CLine27.NodeId = A.MXI.J(A.HUJ.J(148839));
        shape1CLine27.Key = A.MXI.J(A.HUJ.J(144173));
        shape1CLine27.ItemColor = A.PCI.J(A.HUJ.J(135659));
        shape1CLines.Append(shape1CLine27);
        shape1CLine27 = shape1CLines.Append();
        shape1CLine27.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(158212);
        shape1CLine27.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(158216);
        shape1CLine27.CurrentPosition = A.CUJ.J(158220);
        shape1CLine27.CurrentNumber = A.CUJ.J(158224);
        shape1CLine27.LengthType = (ushort)A.CUJ.J(158228);
        shape1CLine27.CurrentLength = A.CUJ.J(158232);
        shape1CLine27.AddMarkPosition = A.CUJ.J(158236);
        shape1CLine27.PointOneId = A.CUJ.acqt(158240);
        shape1CLine27.PointTwoId = A.CUJ.acqt(158248);
        shape1CLine27.Step = (ushort)A.CUJ.J(158256);
        shape1CLine27.NodeId = A.MXI.J(A.HUJ.J(148866));
        shape1CLine27.Key = A.MXI.J(A.HUJ.J(144203));
        shape1CLine27.ItemColor = A.PCI.J(A.HUJ.J(135719));
        shape1CLines.Append(shape1CLine27);
        shape1CLine27 = shape1CLines.Append();
        shape1CLine27.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(158260);
        shape1CLine27.CurrentPosition = A.CUJ.J(158264);
        shape1CLine27.CurrentNumber = A.CUJ.J(158268);
        shape1CLine27.LengthType = (ushort)A.CUJ.J(158272);
        shape1CLine27.CurrentLength = A.CUJ.J(158276);
        shape1CLine27.AddMarkPosition = A.CUJ.J(158280);
        shape1CLine27.PointOneId = A.CUJ.acqt(158284);
        shape1CLine27.PointTwoId = A.CUJ.acqt(158292);
        shape1CLine27.Step = (ushort)A.CUJ.J(158300);
        shape1CLine27.ShapeMainLineType = (ShapeMainLineType)(byte)A.CUJ.J(158304);
        shape1CLine27.NodeId = A.MXI.J(A.HUJ.J(148922));
        shape1CLine27.Key = A.MXI.J(A.HUJ.J(145653));
        shape1CLine27.ItemColor = A.PCI.J(A.HUJ.J(136345));
        shape1CLines.Append(shape1CLine27);
        shape1CLine27 = shape1CLines.Append();
        shape1CLine27.ShapeCurveTypeForMainLine = (ShapeCurveType)(byte)A.CUJ.J(158308);
        shape1CLine27.LineLocationForMainLine = (LineLocation)(byte)A.CUJ.J(158312);
        shape1CLine27.CurrentPosition = A.CUJ.J(158316);
        shape1CLine27.CurrentNumber = A.CUJ.J(158320);
        shape1CLine27.LengthType = (ushort)A.CUJ.J(158324);
        shape1CLine27.CurrentLength = A.CUJ.J(158328);
        shape1CLine27.AddMarkPosition = A.CUJ.J(158332);
        shape1CLine27.PointOneId = A.CUJ.acqt(158336);
        shape1CLine27.PointTwoId = A.CUJ.acqt(158344);
        shape1CLine27.Step = (ushort)A.CUJ.J(158352);
        shape1CLine27.ShapeMainLineType = (ShapeMainLineType)(byte)A.CUJ.J(158356);
        shape1CLine27.NodeId = A.MXI.J(A.HUJ.J(148848));
        shape1CLine27.Key = A.MXI.J(A.HUJ.J(145664));
        shape1CLine27.ItemColor = A.PCI.J(A.HUJ.J(136375));
        shape1CLines.Append(shape1CLine27);

        ITableRefShapeMark shape1CMark = shape1C.Marks();
        ITableItemRefShapeMark shape1CMark24;
        shape1CMark24 = shape1CMark.Append();
        shape1CMark24.SideName = (ShapeSide)(byte)A.CUJ.J(158360);
        shape1CMark24.ReferenceLineNumber = A.CUJ.J(158364);
        // This last mark keeps the anchor NodeId 141630 and the shared text and Key arguments.
        // After it is appended, the method returns with every write left on shapeData.
        shape1CMark24.NodeId = A.MXI.J(A.HUJ.J(141630));
        shape1CMark24.MarkContentKind = (MarkContentKind)(byte)A.CUJ.J(158368);
        shape1CMark24.MarkText = A.SXR.J(A.HUJ.J(141987));
        shape1CMark24.Key = A.MXI.J(A.HUJ.J(66254));
        shape1CMark.Append(shape1CMark24);
      }
    }
  }
}
