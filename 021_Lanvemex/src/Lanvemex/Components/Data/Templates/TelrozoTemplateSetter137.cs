/*
 * Fills a shape data object with a fixed template: rows for the measurement, formula,
 * dimensioning, grading point and fabric piece tables, a visible-GUI-shape entry in the shape
 * metadata, a size entry, and three line-based single shapes. Every table row is handled the same
 * way: obtain a blank row, configure it, hand any sub-object back to the row, then add the row to
 * its table. The size and the three single shapes are searched for first and created only when
 * missing; otherwise the existing shape gets extra plots and lines. The restriction strings "SAE
 * 135345", "SAE 74527" and "SAE 142851" recur across grading points, dimensionings, lines and
 * shapes, tying each shape to its group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using PatternDataExtensions = Lanvemex.Components.Data.PatternData.PatternDataExtensions;

namespace Lanvemex.Components.Data.Templates
{
  /// <summary>
  /// The Guid attribute from System.Runtime.InteropServices fixes the identifier that reflection
  /// reports for this class through Type.GUID, so that identifier does not depend on the class name
  /// or the build; changing the string gives the type a different identity to any code that looks
  /// it up by GUID.
  /// </summary>
  [Guid("df4e421f-e6cf-4002-9ffd-46ff4eb84682")]
  public sealed class TelrozoTemplateSetter137 : ITelrozoTemplateSetter
  {
    /// <summary>
    /// The class declares no fields, so an instance carries no state and the constructor has
    /// nothing to set up; all work happens in SetTemplateData, and two calls on one instance behave
    /// exactly like calls on two separate instances.
    /// </summary>
    public TelrozoTemplateSetter137()
    {
    }

    /// <summary>
    /// Writes the whole template into shapeData in one fixed order: label restriction, the five
    /// shape-specific tables, the metadata entry, the size, then the three single shapes. The table
    /// steps run on every call without looking for rows written earlier, whereas the size and each
    /// single shape are searched for first, so a repeated call takes the extending branches for the
    /// shapes. A null shapeData fails at the latest at the GetShapeMetaData call.
    /// </summary>
    public void SetTemplateData(IShapeData shapeData)
    {
      // The "SAE 135272" string given to the label restriction here is the same string used for
      // every size-specific key below and for the generic-size lookup near the end; if it changes
      // here, those occurrences have to change with it to stay matching.
      PatternDataExtensions.SetLabelRestriction(shapeData, PatternDataExtensions.AsIdOrKeyRestriction("SAE 135272"));
      // The measurement block is the template for every table block that follows: the row comes
      // from the table, all setters run on it, its size-specific entry is handed back, and only
      // the final Add passes the finished row to the table.
      ITableRefMeasurement shapeSpecificMeasuremetDefinitions1 = PatternDataInfo.GetShapeSpecificMeasuremetDefinitions(shapeData);
      ITableItemRefMeasurement tableItemRefMeasurement1 = shapeSpecificMeasuremetDefinitions1.SetItem();
      // 137200 != 0 compares a non-zero literal with zero and so is the constant true. Every
      // boolean argument in this method is written in this form with a non-zero literal, so every
      // flag set this way, here the main-item flag, is switched on.
      tableItemRefMeasurement1.SetMainItem(137200 != 0);
      // "SAE 143297" is the category of every measurement, formula, grading point and fabric piece
      // row and the country code of every dimensioning row in this method; a change to it must be
      // repeated at each of those calls to keep the rows consistent.
      tableItemRefMeasurement1.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefMeasurement1.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 138233"));
      // Unlike the category and the name, the title is passed as a plain string and not through
      // AsIdOrKeyRestriction; the formula rows below follow the same split.
      tableItemRefMeasurement1.SetTitle("SAE 138242");
      // The size-specific entry obtained here is configured first and handed back to the row by
      // SetSizeSpecificMeasurementOrFormulaData only afterwards, so the key and the value are
      // already in place when the row receives it.
      ISizeSpecificMeasurementOrFormulaData formulaOrValueAsRef1 = tableItemRefMeasurement1.SelectOrAddSizeSpecificValueOrFormula();
      // Each size-specific entry in this method is keyed with a Guid built from the same "SAE
      // 135272" string as the label restriction, so all of them share one size key.
      formulaOrValueAsRef1.SetSizeSpecificKey(new Guid("SAE 135272"));
      // The measurement stores a direct number rather than a formula; the three formula rows below
      // also store a direct value in their size-specific entries, alongside their formula
      // references.
      formulaOrValueAsRef1.SetDirectValue(137208);
      tableItemRefMeasurement1.SetSizeSpecificMeasurementOrFormulaData(formulaOrValueAsRef1);
      // Because Add comes after all setters and after the size-specific write-back, the table only
      // ever receives the completed row; the formula, dimensioning, grading point and fabric piece
      // blocks keep the same order.
      shapeSpecificMeasuremetDefinitions1.Add(tableItemRefMeasurement1);
      // Three formula rows follow. Each lists the items it uses as
      // UsedMeasurementOrFormulaReference entries made of a flag, which is always true here, and a
      // Key16 index: the first row uses 1 and 2, the second 1, 3, 2267 and 4, the third 1, 5, 6
      // and 7, so index 1 appears in all three.
      ITableRefFormula shapeSpecificFormulas = PatternDataInfo.GetShapeSpecificFormulas(shapeData);
      ITableItemRefFormula tableItemRefFormula1 = shapeSpecificFormulas.SetItem();
      tableItemRefFormula1.SetName((UnionStringOrId) "SAE 144233");
      // The declared array length must equal the number of initialisers or the code does not
      // compile, so adding or removing a reference means changing the 2 as well. The ushort casts
      // pick the Key16 constructor that takes a ushort.
      tableItemRefFormula1.SetFormula(new UsedMeasurementOrFormulaReference[2]
      {
        new UsedMeasurementOrFormulaReference(137313 != 0, new Key16((ushort) 1)),
        new UsedMeasurementOrFormulaReference(137357 != 0, new Key16((ushort) 2))
      });
      tableItemRefFormula1.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefFormula1.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143483"));
      tableItemRefFormula1.SetTitle("SAE 143494");
      // Same size-specific sequence as the measurement: obtain the entry, key it with the shared
      // size Guid, give it a direct value, then hand it back before the row is added.
      ISizeSpecificMeasurementOrFormulaData formulaOrValueAsRef2 = tableItemRefFormula1.SelectOrAddSizeSpecificValueOrFormula();
      formulaOrValueAsRef2.SetSizeSpecificKey(new Guid("SAE 135272"));
      formulaOrValueAsRef2.SetDirectValue(137401);
      tableItemRefFormula1.SetSizeSpecificMeasurementOrFormulaData(formulaOrValueAsRef2);
      shapeSpecificFormulas.Add(tableItemRefFormula1);
      // Second formula row; its four references make it the widest formula here. The name,
      // category and title pattern is the same as in the first row, with only the strings changed.
      ITableItemRefFormula tableItemRefFormula2 = shapeSpecificFormulas.SetItem();
      tableItemRefFormula2.SetName((UnionStringOrId) "SAE 146154");
      // Four initialisers, so the array length is 4. Key16 2267 is the only index outside the
      // range 1 to 7 used by the other references, and it still fits the ushort range of 0 to
      // 65535, so the cast does not wrap.
      tableItemRefFormula2.SetFormula(new UsedMeasurementOrFormulaReference[4]
      {
        new UsedMeasurementOrFormulaReference(137434 != 0, new Key16((ushort) 1)),
        new UsedMeasurementOrFormulaReference(137461 != 0, new Key16((ushort) 3)),
        new UsedMeasurementOrFormulaReference(137487 != 0, new Key16((ushort) 2267)),
        new UsedMeasurementOrFormulaReference(137526 != 0, new Key16((ushort) 4))
      });
      tableItemRefFormula2.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefFormula2.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142984"));
      tableItemRefFormula2.SetTitle("SAE 144430");
      ISizeSpecificMeasurementOrFormulaData formulaOrValueAsRef3 = tableItemRefFormula2.SelectOrAddSizeSpecificValueOrFormula();
      formulaOrValueAsRef3.SetSizeSpecificKey(new Guid("SAE 135272"));
      formulaOrValueAsRef3.SetDirectValue(137543);
      tableItemRefFormula2.SetSizeSpecificMeasurementOrFormulaData(formulaOrValueAsRef3);
      shapeSpecificFormulas.Add(tableItemRefFormula2);
      // Third formula row; its references 1, 5, 6 and 7 share only index 1 with the other two
      // formulas.
      ITableItemRefFormula tableItemRefFormula3 = shapeSpecificFormulas.SetItem();
      tableItemRefFormula3.SetName((UnionStringOrId) "SAE 146860");
      tableItemRefFormula3.SetFormula(new UsedMeasurementOrFormulaReference[4]
      {
        new UsedMeasurementOrFormulaReference(137577 != 0, new Key16((ushort) 1)),
        new UsedMeasurementOrFormulaReference(137617 != 0, new Key16((ushort) 5)),
        new UsedMeasurementOrFormulaReference(137651 != 0, new Key16((ushort) 6)),
        new UsedMeasurementOrFormulaReference(137693 != 0, new Key16((ushort) 7))
      });
      tableItemRefFormula3.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefFormula3.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142940"));
      tableItemRefFormula3.SetTitle("SAE 144649");
      // The third formula's size-specific entry is built exactly like the other two: shared size
      // key, direct value, write-back, then Add.
      ISizeSpecificMeasurementOrFormulaData formulaOrValueAsRef4 = tableItemRefFormula3.SelectOrAddSizeSpecificValueOrFormula();
      formulaOrValueAsRef4.SetSizeSpecificKey(new Guid("SAE 135272"));
      formulaOrValueAsRef4.SetDirectValue(137735);
      tableItemRefFormula3.SetSizeSpecificMeasurementOrFormulaData(formulaOrValueAsRef4);
      shapeSpecificFormulas.Add(tableItemRefFormula3);
      // Eleven dimensioning rows follow. Their distance classes are "SAE 74527" for rows 1, 3, 5
      // and 11, "SAE 135345" for rows 2, 4, 6 and 10, and "SAE 142851" for rows 7, 8 and 9, the
      // same three strings that enable the grading-point groups and serve as reference sizes of
      // the three single shapes.
      ITableRefDimensioning shapeSpecificDimensionings = PatternDataInfo.GetShapeSpecificDimensionings(shapeData);
      ITableItemRefDimensioning tableItemRefDimensioning1 = shapeSpecificDimensionings.SetItem();
      // KeepizeIfMissing is set to true on rows 1, 2, 3, 4, 8, 10 and 11; rows 5, 6, 7 and 9 never
      // call it and keep whatever the row holds when it is obtained.
      tableItemRefDimensioning1.SetKeepizeIfMissing(137775 != 0);
      tableItemRefDimensioning1.SetDistanceClass(PatternDataExtensions.AsIdOrKeyRestriction("SAE 74527"));
      tableItemRefDimensioning1.SetCountryCode(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefDimensioning1.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 137449"));
      // new Key16?(...) lifts the restriction into the nullable parameter type. Every dimensioning
      // row in this method supplies a shape part, so none passes null; rows 1 and 2 share "SAE
      // 137458" and rows 10 and 11 share "SAE 139616".
      tableItemRefDimensioning1.SetMatchingShapePart(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 137458")));
      ISizeSpecificDimensioningData dimensioningOrValueAsRef1 = tableItemRefDimensioning1.SelectOrAddSizeSpecificValueOrDimensioning();
      dimensioningOrValueAsRef1.SetSizeSpecificKey(new Guid("SAE 135272"));
      // Only rows 1, 2, 4 and 6 give their size-specific entry a direct value and a reference
      // point index; the other seven rows store just the size key in that entry.
      dimensioningOrValueAsRef1.SetDirectValue(137812.0);
      // The parameter is a short, so the int literal needs a cast. The indices run 13, 14, 15 and
      // 16 across rows 1, 2, 4 and 6 in that order.
      dimensioningOrValueAsRef1.SetReferencePointIndex((short) 13);
      tableItemRefDimensioning1.SetSizeSpecificDimensioningData(dimensioningOrValueAsRef1);
      // SetDirectValueDimensioningData() without an argument returns a concrete data object that
      // is filled and then passed back through the one-argument overload. Its min and max strings
      // here, "SAE 165937" and "SAE 166307", are the names given to grading points 11 and 12
      // further down, which depend on each other.
      IConcreteDimensioningData directValueDimensioningData1 = tableItemRefDimensioning1.SetDirectValueDimensioningData();
      directValueDimensioningData1.SetMinValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165937"));
      directValueDimensioningData1.SetMaxValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 166307"));
      // Sign and reference point index are plain integers, unlike min and max, which go through
      // AsIdOrKeyRestriction.
      directValueDimensioningData1.SetSign(137942);
      directValueDimensioningData1.SetRefPointIndex(137955);
      tableItemRefDimensioning1.SetDirectValueDimensioningData(directValueDimensioningData1);
      shapeSpecificDimensionings.Add(tableItemRefDimensioning1);
      // Row 2 mirrors row 1 but uses distance class "SAE 135345"; its min and max, "SAE 165928"
      // and "SAE 166316", are the names of grading points 5 and 6, a mutually dependent pair in
      // the group enabled by the same string.
      ITableItemRefDimensioning tableItemRefDimensioning2 = shapeSpecificDimensionings.SetItem();
      tableItemRefDimensioning2.SetKeepizeIfMissing(137971 != 0);
      tableItemRefDimensioning2.SetDistanceClass(PatternDataExtensions.AsIdOrKeyRestriction("SAE 135345"));
      tableItemRefDimensioning2.SetCountryCode(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefDimensioning2.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143606"));
      tableItemRefDimensioning2.SetMatchingShapePart(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 137458")));
      ISizeSpecificDimensioningData dimensioningOrValueAsRef2 = tableItemRefDimensioning2.SelectOrAddSizeSpecificValueOrDimensioning();
      dimensioningOrValueAsRef2.SetSizeSpecificKey(new Guid("SAE 135272"));
      dimensioningOrValueAsRef2.SetDirectValue(137991.0);
      dimensioningOrValueAsRef2.SetReferencePointIndex((short) 14);
      tableItemRefDimensioning2.SetSizeSpecificDimensioningData(dimensioningOrValueAsRef2);
      IConcreteDimensioningData directValueDimensioningData2 = tableItemRefDimensioning2.SetDirectValueDimensioningData();
      directValueDimensioningData2.SetMinValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165928"));
      directValueDimensioningData2.SetMaxValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 166316"));
      directValueDimensioningData2.SetSign(138020);
      directValueDimensioningData2.SetRefPointIndex(138027);
      tableItemRefDimensioning2.SetDirectValueDimensioningData(directValueDimensioningData2);
      shapeSpecificDimensionings.Add(tableItemRefDimensioning2);
      // Row 3 uses distance class "SAE 74527" like row 1 but has no direct value; its min and max
      // name grading points 8 and 10 from that group.
      ITableItemRefDimensioning tableItemRefDimensioning3 = shapeSpecificDimensionings.SetItem();
      tableItemRefDimensioning3.SetKeepizeIfMissing(138036 != 0);
      tableItemRefDimensioning3.SetDistanceClass(PatternDataExtensions.AsIdOrKeyRestriction("SAE 74527"));
      tableItemRefDimensioning3.SetCountryCode(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefDimensioning3.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 144763"));
      // Row 3 is the only row whose matching shape part is "SAE 140811".
      tableItemRefDimensioning3.SetMatchingShapePart(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 140811")));
      ISizeSpecificDimensioningData dimensioningOrValueAsRef3 = tableItemRefDimensioning3.SelectOrAddSizeSpecificValueOrDimensioning();
      dimensioningOrValueAsRef3.SetSizeSpecificKey(new Guid("SAE 135272"));
      tableItemRefDimensioning3.SetSizeSpecificDimensioningData(dimensioningOrValueAsRef3);
      IConcreteDimensioningData directValueDimensioningData3 = tableItemRefDimensioning3.SetDirectValueDimensioningData();
      directValueDimensioningData3.SetMinValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164318"));
      directValueDimensioningData3.SetMaxValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164327"));
      directValueDimensioningData3.SetSign(138044);
      directValueDimensioningData3.SetRefPointIndex(138051);
      tableItemRefDimensioning3.SetDirectValueDimensioningData(directValueDimensioningData3);
      shapeSpecificDimensionings.Add(tableItemRefDimensioning3);
      // Row 4 has distance class "SAE 135345"; its min and max, "SAE 165505" and "SAE 165514", are
      // the names of grading points 3 and 4, which depend on each other.
      ITableItemRefDimensioning tableItemRefDimensioning4 = shapeSpecificDimensionings.SetItem();
      tableItemRefDimensioning4.SetKeepizeIfMissing(138060 != 0);
      tableItemRefDimensioning4.SetDistanceClass(PatternDataExtensions.AsIdOrKeyRestriction("SAE 135345"));
      tableItemRefDimensioning4.SetCountryCode(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefDimensioning4.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 137396"));
      tableItemRefDimensioning4.SetMatchingShapePart(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 137407")));
      ISizeSpecificDimensioningData dimensioningOrValueAsRef4 = tableItemRefDimensioning4.SelectOrAddSizeSpecificValueOrDimensioning();
      dimensioningOrValueAsRef4.SetSizeSpecificKey(new Guid("SAE 135272"));
      dimensioningOrValueAsRef4.SetDirectValue(138094.0);
      dimensioningOrValueAsRef4.SetReferencePointIndex((short) 15);
      tableItemRefDimensioning4.SetSizeSpecificDimensioningData(dimensioningOrValueAsRef4);
      IConcreteDimensioningData directValueDimensioningData4 = tableItemRefDimensioning4.SetDirectValueDimensioningData();
      directValueDimensioningData4.SetMinValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165505"));
      directValueDimensioningData4.SetMaxValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165514"));
      directValueDimensioningData4.SetSign(138131);
      directValueDimensioningData4.SetRefPointIndex(138138);
      tableItemRefDimensioning4.SetDirectValueDimensioningData(directValueDimensioningData4);
      shapeSpecificDimensionings.Add(tableItemRefDimensioning4);
      // Row 5 sets no KeepizeIfMissing and no direct value. Its matching shape part "SAE 138233"
      // is the same string as the measurement row's name.
      ITableItemRefDimensioning tableItemRefDimensioning5 = shapeSpecificDimensionings.SetItem();
      tableItemRefDimensioning5.SetDistanceClass(PatternDataExtensions.AsIdOrKeyRestriction("SAE 74527"));
      tableItemRefDimensioning5.SetCountryCode(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefDimensioning5.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 144792"));
      tableItemRefDimensioning5.SetMatchingShapePart(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 138233")));
      ISizeSpecificDimensioningData dimensioningOrValueAsRef5 = tableItemRefDimensioning5.SelectOrAddSizeSpecificValueOrDimensioning();
      dimensioningOrValueAsRef5.SetSizeSpecificKey(new Guid("SAE 135272"));
      tableItemRefDimensioning5.SetSizeSpecificDimensioningData(dimensioningOrValueAsRef5);
      // Row 5 obtains and hands back two concrete data objects, each through a separate call pair.
      // Both use min "SAE 143597", which no grading point in this method is named; the maxima are
      // "SAE 164356" (grading point 9) and "SAE 164327" (grading point 10).
      IConcreteDimensioningData directValueDimensioningData5 = tableItemRefDimensioning5.SetDirectValueDimensioningData();
      directValueDimensioningData5.SetMinValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143597"));
      directValueDimensioningData5.SetMaxValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164356"));
      directValueDimensioningData5.SetSign(138159);
      directValueDimensioningData5.SetRefPointIndex(138167);
      tableItemRefDimensioning5.SetDirectValueDimensioningData(directValueDimensioningData5);
      IConcreteDimensioningData directValueDimensioningData6 = tableItemRefDimensioning5.SetDirectValueDimensioningData();
      directValueDimensioningData6.SetMinValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143597"));
      directValueDimensioningData6.SetMaxValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164327"));
      directValueDimensioningData6.SetSign(138176);
      directValueDimensioningData6.SetRefPointIndex(138184);
      tableItemRefDimensioning5.SetDirectValueDimensioningData(directValueDimensioningData6);
      shapeSpecificDimensionings.Add(tableItemRefDimensioning5);
      // Row 6 carries the last direct value and reference point index 16 of the dimensioning rows.
      ITableItemRefDimensioning tableItemRefDimensioning6 = shapeSpecificDimensionings.SetItem();
      tableItemRefDimensioning6.SetDistanceClass(PatternDataExtensions.AsIdOrKeyRestriction("SAE 135345"));
      tableItemRefDimensioning6.SetCountryCode(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefDimensioning6.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 144754"));
      tableItemRefDimensioning6.SetMatchingShapePart(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 138327")));
      ISizeSpecificDimensioningData dimensioningOrValueAsRef6 = tableItemRefDimensioning6.SelectOrAddSizeSpecificValueOrDimensioning();
      dimensioningOrValueAsRef6.SetSizeSpecificKey(new Guid("SAE 135272"));
      dimensioningOrValueAsRef6.SetDirectValue(138198.0);
      dimensioningOrValueAsRef6.SetReferencePointIndex((short) 16);
      tableItemRefDimensioning6.SetSizeSpecificDimensioningData(dimensioningOrValueAsRef6);
      // Row 6's two concrete objects share min "SAE 145043", which is not a grading-point name
      // here; the maxima are grading points 2 and 4.
      IConcreteDimensioningData directValueDimensioningData7 = tableItemRefDimensioning6.SetDirectValueDimensioningData();
      directValueDimensioningData7.SetMinValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145043"));
      directValueDimensioningData7.SetMaxValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165523"));
      directValueDimensioningData7.SetSign(138235);
      directValueDimensioningData7.SetRefPointIndex(138243);
      tableItemRefDimensioning6.SetDirectValueDimensioningData(directValueDimensioningData7);
      IConcreteDimensioningData directValueDimensioningData8 = tableItemRefDimensioning6.SetDirectValueDimensioningData();
      directValueDimensioningData8.SetMinValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145043"));
      directValueDimensioningData8.SetMaxValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165514"));
      directValueDimensioningData8.SetSign(138252);
      directValueDimensioningData8.SetRefPointIndex(138260);
      tableItemRefDimensioning6.SetDirectValueDimensioningData(directValueDimensioningData8);
      shapeSpecificDimensionings.Add(tableItemRefDimensioning6);
      // Rows 7 to 9 use distance class "SAE 142851", the string that enables grading points 13 to
      // 22, and their min and max values name points from that group.
      ITableItemRefDimensioning tableItemRefDimensioning7 = shapeSpecificDimensionings.SetItem();
      tableItemRefDimensioning7.SetDistanceClass(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142851"));
      tableItemRefDimensioning7.SetCountryCode(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefDimensioning7.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145997"));
      tableItemRefDimensioning7.SetMatchingShapePart(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 139710")));
      ISizeSpecificDimensioningData dimensioningOrValueAsRef7 = tableItemRefDimensioning7.SelectOrAddSizeSpecificValueOrDimensioning();
      dimensioningOrValueAsRef7.SetSizeSpecificKey(new Guid("SAE 135272"));
      tableItemRefDimensioning7.SetSizeSpecificDimensioningData(dimensioningOrValueAsRef7);
      IConcreteDimensioningData directValueDimensioningData9 = tableItemRefDimensioning7.SetDirectValueDimensioningData();
      // Min "SAE 146006" and max "SAE 143242" are the names of grading points 17 and 19.
      directValueDimensioningData9.SetMinValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146006"));
      directValueDimensioningData9.SetMaxValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143242"));
      directValueDimensioningData9.SetSign(138284);
      directValueDimensioningData9.SetRefPointIndex(138292);
      tableItemRefDimensioning7.SetDirectValueDimensioningData(directValueDimensioningData9);
      shapeSpecificDimensionings.Add(tableItemRefDimensioning7);
      // Row 8's matching shape part "SAE 143483" is the same string passed as the first formula
      // row's restriction name.
      ITableItemRefDimensioning tableItemRefDimensioning8 = shapeSpecificDimensionings.SetItem();
      tableItemRefDimensioning8.SetKeepizeIfMissing(138309 != 0);
      tableItemRefDimensioning8.SetDistanceClass(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142851"));
      tableItemRefDimensioning8.SetCountryCode(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefDimensioning8.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146017"));
      tableItemRefDimensioning8.SetMatchingShapePart(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143483")));
      ISizeSpecificDimensioningData dimensioningOrValueAsRef8 = tableItemRefDimensioning8.SelectOrAddSizeSpecificValueOrDimensioning();
      dimensioningOrValueAsRef8.SetSizeSpecificKey(new Guid("SAE 135272"));
      tableItemRefDimensioning8.SetSizeSpecificDimensioningData(dimensioningOrValueAsRef8);
      // Row 8 has three concrete objects, each pairing two grading points that depend on each
      // other: 14 and 16, then 15 and 17, then 18 and 19.
      IConcreteDimensioningData directValueDimensioningData10 = tableItemRefDimensioning8.SetDirectValueDimensioningData();
      directValueDimensioningData10.SetMinValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146028"));
      directValueDimensioningData10.SetMaxValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146039"));
      directValueDimensioningData10.SetSign(138344);
      directValueDimensioningData10.SetRefPointIndex(138352);
      tableItemRefDimensioning8.SetDirectValueDimensioningData(directValueDimensioningData10);
      IConcreteDimensioningData directValueDimensioningData11 = tableItemRefDimensioning8.SetDirectValueDimensioningData();
      directValueDimensioningData11.SetMinValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146050"));
      directValueDimensioningData11.SetMaxValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146006"));
      directValueDimensioningData11.SetSign(138361);
      directValueDimensioningData11.SetRefPointIndex(138369);
      tableItemRefDimensioning8.SetDirectValueDimensioningData(directValueDimensioningData11);
      IConcreteDimensioningData directValueDimensioningData12 = tableItemRefDimensioning8.SetDirectValueDimensioningData();
      directValueDimensioningData12.SetMinValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142951"));
      directValueDimensioningData12.SetMaxValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143242"));
      directValueDimensioningData12.SetSign(138378);
      directValueDimensioningData12.SetRefPointIndex(138386);
      tableItemRefDimensioning8.SetDirectValueDimensioningData(directValueDimensioningData12);
      shapeSpecificDimensionings.Add(tableItemRefDimensioning8);
      // Row 9 sets no KeepizeIfMissing and has three concrete objects.
      ITableItemRefDimensioning tableItemRefDimensioning9 = shapeSpecificDimensionings.SetItem();
      tableItemRefDimensioning9.SetDistanceClass(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142851"));
      tableItemRefDimensioning9.SetCountryCode(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefDimensioning9.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146061"));
      tableItemRefDimensioning9.SetMatchingShapePart(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 138685")));
      ISizeSpecificDimensioningData dimensioningOrValueAsRef9 = tableItemRefDimensioning9.SelectOrAddSizeSpecificValueOrDimensioning();
      dimensioningOrValueAsRef9.SetSizeSpecificKey(new Guid("SAE 135272"));
      tableItemRefDimensioning9.SetSizeSpecificDimensioningData(dimensioningOrValueAsRef9);
      // All three of row 9's objects keep min "SAE 146028" (grading point 14) and vary the max
      // through grading points 18, 20 and 21; points 20 and 21 have no dependencies of their own.
      IConcreteDimensioningData directValueDimensioningData13 = tableItemRefDimensioning9.SetDirectValueDimensioningData();
      directValueDimensioningData13.SetMinValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146028"));
      directValueDimensioningData13.SetMaxValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142951"));
      directValueDimensioningData13.SetSign(138395);
      directValueDimensioningData13.SetRefPointIndex(138403);
      tableItemRefDimensioning9.SetDirectValueDimensioningData(directValueDimensioningData13);
      IConcreteDimensioningData directValueDimensioningData14 = tableItemRefDimensioning9.SetDirectValueDimensioningData();
      directValueDimensioningData14.SetMinValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146028"));
      directValueDimensioningData14.SetMaxValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142962"));
      directValueDimensioningData14.SetSign(138411);
      directValueDimensioningData14.SetRefPointIndex(138419);
      tableItemRefDimensioning9.SetDirectValueDimensioningData(directValueDimensioningData14);
      IConcreteDimensioningData directValueDimensioningData15 = tableItemRefDimensioning9.SetDirectValueDimensioningData();
      directValueDimensioningData15.SetMinValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146028"));
      directValueDimensioningData15.SetMaxValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143006"));
      directValueDimensioningData15.SetSign(138427);
      directValueDimensioningData15.SetRefPointIndex(138435);
      tableItemRefDimensioning9.SetDirectValueDimensioningData(directValueDimensioningData15);
      shapeSpecificDimensionings.Add(tableItemRefDimensioning9);
      // Row 10 takes distance class "SAE 135345" and the same shape part as row 11.
      ITableItemRefDimensioning tableItemRefDimensioning10 = shapeSpecificDimensionings.SetItem();
      tableItemRefDimensioning10.SetKeepizeIfMissing(138444 != 0);
      tableItemRefDimensioning10.SetDistanceClass(PatternDataExtensions.AsIdOrKeyRestriction("SAE 135345"));
      tableItemRefDimensioning10.SetCountryCode(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefDimensioning10.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 144734"));
      tableItemRefDimensioning10.SetMatchingShapePart(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 139616")));
      ISizeSpecificDimensioningData dimensioningOrValueAsRef10 = tableItemRefDimensioning10.SelectOrAddSizeSpecificValueOrDimensioning();
      dimensioningOrValueAsRef10.SetSizeSpecificKey(new Guid("SAE 135272"));
      tableItemRefDimensioning10.SetSizeSpecificDimensioningData(dimensioningOrValueAsRef10);
      IConcreteDimensioningData directValueDimensioningData16 = tableItemRefDimensioning10.SetDirectValueDimensioningData();
      // Max "SAE 165928" is grading point 5. Min "SAE 141456" does not name any grading point in
      // this method.
      directValueDimensioningData16.SetMinValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 141456"));
      directValueDimensioningData16.SetMaxValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165928"));
      directValueDimensioningData16.SetSign(138457);
      directValueDimensioningData16.SetRefPointIndex(138465);
      tableItemRefDimensioning10.SetDirectValueDimensioningData(directValueDimensioningData16);
      shapeSpecificDimensionings.Add(tableItemRefDimensioning10);
      // Row 11 is the last dimensioning row and uses distance class "SAE 74527".
      ITableItemRefDimensioning tableItemRefDimensioning11 = shapeSpecificDimensionings.SetItem();
      tableItemRefDimensioning11.SetKeepizeIfMissing(138474 != 0);
      tableItemRefDimensioning11.SetDistanceClass(PatternDataExtensions.AsIdOrKeyRestriction("SAE 74527"));
      tableItemRefDimensioning11.SetCountryCode(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefDimensioning11.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 147844"));
      tableItemRefDimensioning11.SetMatchingShapePart(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 139616")));
      ISizeSpecificDimensioningData dimensioningOrValueAsRef11 = tableItemRefDimensioning11.SelectOrAddSizeSpecificValueOrDimensioning();
      dimensioningOrValueAsRef11.SetSizeSpecificKey(new Guid("SAE 135272"));
      tableItemRefDimensioning11.SetSizeSpecificDimensioningData(dimensioningOrValueAsRef11);
      IConcreteDimensioningData directValueDimensioningData17 = tableItemRefDimensioning11.SetDirectValueDimensioningData();
      // Max "SAE 165937" is grading point 11; min "SAE 143744" does not name any grading point in
      // this method.
      directValueDimensioningData17.SetMinValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143744"));
      directValueDimensioningData17.SetMaxValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165937"));
      directValueDimensioningData17.SetSign(138488);
      directValueDimensioningData17.SetRefPointIndex(138496);
      tableItemRefDimensioning11.SetDirectValueDimensioningData(directValueDimensioningData17);
      shapeSpecificDimensionings.Add(tableItemRefDimensioning11);
      // Twenty-two grading point rows follow. Rows 1 to 6 are enabled by "SAE 135345", rows 7 to
      // 12 by "SAE 74527" and rows 13 to 22 by "SAE 142851". Rows 1 to 12 form six mutually
      // dependent vertical pairs: 1 and 2, 3 and 4, 5 and 6, 7 and 9, 8 and 10, 11 and 12.
      ITableRefGradingPoint shapeSpecificGradingPoints = PatternDataInfo.GetShapeSpecificGradingPoints(shapeData);
      ITableItemRefGradingPoint tableItemRefGradingPoint1 = shapeSpecificGradingPoints.SetItem();
      tableItemRefGradingPoint1.SetEnable(PatternDataExtensions.AsIdOrKeyRestriction("SAE 135345"));
      // SetDependencyRef(kind) returns a dependency object that is given its axis and target and
      // then attached with AddDependencyRef; each dependency is built and attached separately in
      // this order.
      IGradingPointDependencyRef dependencyRef1 = tableItemRefGradingPoint1.SetDependencyRef(GradingPointDependendyKind.Dependency);
      dependencyRef1.SetDependingOnAxis(GradingPointDependencyOrientation.OnVerticalAxis);
      // The target is another grading point's name: "SAE 165523" is the name given to row 2, which
      // in turn depends on row 1's "SAE 166164". Row 1 is added to the table before row 2, so the
      // pair refers to each other by name regardless of insertion order.
      dependencyRef1.SetDependencyToIndex(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165523")));
      tableItemRefGradingPoint1.AddDependencyRef(dependencyRef1);
      tableItemRefGradingPoint1.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefGradingPoint1.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 166164"));
      shapeSpecificGradingPoints.Add(tableItemRefGradingPoint1);
      // Row 2 completes the first pair by pointing back at row 1.
      ITableItemRefGradingPoint tableItemRefGradingPoint2 = shapeSpecificGradingPoints.SetItem();
      tableItemRefGradingPoint2.SetEnable(PatternDataExtensions.AsIdOrKeyRestriction("SAE 135345"));
      IGradingPointDependencyRef dependencyRef2 = tableItemRefGradingPoint2.SetDependencyRef(GradingPointDependendyKind.Dependency);
      dependencyRef2.SetDependingOnAxis(GradingPointDependencyOrientation.OnVerticalAxis);
      dependencyRef2.SetDependencyToIndex(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 166164")));
      tableItemRefGradingPoint2.AddDependencyRef(dependencyRef2);
      tableItemRefGradingPoint2.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefGradingPoint2.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165523"));
      shapeSpecificGradingPoints.Add(tableItemRefGradingPoint2);
      // Rows 3 and 4 are the second pair: "SAE 165505" depends on "SAE 165514" and the reverse.
      ITableItemRefGradingPoint tableItemRefGradingPoint3 = shapeSpecificGradingPoints.SetItem();
      tableItemRefGradingPoint3.SetEnable(PatternDataExtensions.AsIdOrKeyRestriction("SAE 135345"));
      IGradingPointDependencyRef dependencyRef3 = tableItemRefGradingPoint3.SetDependencyRef(GradingPointDependendyKind.Dependency);
      dependencyRef3.SetDependingOnAxis(GradingPointDependencyOrientation.OnVerticalAxis);
      dependencyRef3.SetDependencyToIndex(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165514")));
      tableItemRefGradingPoint3.AddDependencyRef(dependencyRef3);
      tableItemRefGradingPoint3.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefGradingPoint3.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165505"));
      shapeSpecificGradingPoints.Add(tableItemRefGradingPoint3);
      ITableItemRefGradingPoint tableItemRefGradingPoint4 = shapeSpecificGradingPoints.SetItem();
      tableItemRefGradingPoint4.SetEnable(PatternDataExtensions.AsIdOrKeyRestriction("SAE 135345"));
      IGradingPointDependencyRef dependencyRef4 = tableItemRefGradingPoint4.SetDependencyRef(GradingPointDependendyKind.Dependency);
      dependencyRef4.SetDependingOnAxis(GradingPointDependencyOrientation.OnVerticalAxis);
      dependencyRef4.SetDependencyToIndex(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165505")));
      tableItemRefGradingPoint4.AddDependencyRef(dependencyRef4);
      tableItemRefGradingPoint4.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefGradingPoint4.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165514"));
      shapeSpecificGradingPoints.Add(tableItemRefGradingPoint4);
      // Rows 5 and 6 are the third pair, "SAE 165928" and "SAE 166316", the strings also used as
      // min and max of dimensioning row 2.
      ITableItemRefGradingPoint tableItemRefGradingPoint5 = shapeSpecificGradingPoints.SetItem();
      tableItemRefGradingPoint5.SetEnable(PatternDataExtensions.AsIdOrKeyRestriction("SAE 135345"));
      IGradingPointDependencyRef dependencyRef5 = tableItemRefGradingPoint5.SetDependencyRef(GradingPointDependendyKind.Dependency);
      dependencyRef5.SetDependingOnAxis(GradingPointDependencyOrientation.OnVerticalAxis);
      dependencyRef5.SetDependencyToIndex(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 166316")));
      tableItemRefGradingPoint5.AddDependencyRef(dependencyRef5);
      tableItemRefGradingPoint5.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefGradingPoint5.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165928"));
      shapeSpecificGradingPoints.Add(tableItemRefGradingPoint5);
      ITableItemRefGradingPoint tableItemRefGradingPoint6 = shapeSpecificGradingPoints.SetItem();
      tableItemRefGradingPoint6.SetEnable(PatternDataExtensions.AsIdOrKeyRestriction("SAE 135345"));
      IGradingPointDependencyRef dependencyRef6 = tableItemRefGradingPoint6.SetDependencyRef(GradingPointDependendyKind.Dependency);
      dependencyRef6.SetDependingOnAxis(GradingPointDependencyOrientation.OnVerticalAxis);
      dependencyRef6.SetDependencyToIndex(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165928")));
      tableItemRefGradingPoint6.AddDependencyRef(dependencyRef6);
      tableItemRefGradingPoint6.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefGradingPoint6.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 166316"));
      shapeSpecificGradingPoints.Add(tableItemRefGradingPoint6);
      // Rows 7 to 12 switch the enable string to "SAE 74527". Row 7 ("SAE 164336") pairs with row
      // 9, not row 8, and row 8 pairs with row 10.
      ITableItemRefGradingPoint tableItemRefGradingPoint7 = shapeSpecificGradingPoints.SetItem();
      tableItemRefGradingPoint7.SetEnable(PatternDataExtensions.AsIdOrKeyRestriction("SAE 74527"));
      IGradingPointDependencyRef dependencyRef7 = tableItemRefGradingPoint7.SetDependencyRef(GradingPointDependendyKind.Dependency);
      dependencyRef7.SetDependingOnAxis(GradingPointDependencyOrientation.OnVerticalAxis);
      dependencyRef7.SetDependencyToIndex(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164356")));
      tableItemRefGradingPoint7.AddDependencyRef(dependencyRef7);
      tableItemRefGradingPoint7.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefGradingPoint7.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164336"));
      shapeSpecificGradingPoints.Add(tableItemRefGradingPoint7);
      ITableItemRefGradingPoint tableItemRefGradingPoint8 = shapeSpecificGradingPoints.SetItem();
      tableItemRefGradingPoint8.SetEnable(PatternDataExtensions.AsIdOrKeyRestriction("SAE 74527"));
      IGradingPointDependencyRef dependencyRef8 = tableItemRefGradingPoint8.SetDependencyRef(GradingPointDependendyKind.Dependency);
      dependencyRef8.SetDependingOnAxis(GradingPointDependencyOrientation.OnVerticalAxis);
      dependencyRef8.SetDependencyToIndex(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164327")));
      tableItemRefGradingPoint8.AddDependencyRef(dependencyRef8);
      tableItemRefGradingPoint8.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefGradingPoint8.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164318"));
      shapeSpecificGradingPoints.Add(tableItemRefGradingPoint8);
      ITableItemRefGradingPoint tableItemRefGradingPoint9 = shapeSpecificGradingPoints.SetItem();
      tableItemRefGradingPoint9.SetEnable(PatternDataExtensions.AsIdOrKeyRestriction("SAE 74527"));
      IGradingPointDependencyRef dependencyRef9 = tableItemRefGradingPoint9.SetDependencyRef(GradingPointDependendyKind.Dependency);
      dependencyRef9.SetDependingOnAxis(GradingPointDependencyOrientation.OnVerticalAxis);
      dependencyRef9.SetDependencyToIndex(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164336")));
      tableItemRefGradingPoint9.AddDependencyRef(dependencyRef9);
      tableItemRefGradingPoint9.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefGradingPoint9.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164356"));
      shapeSpecificGradingPoints.Add(tableItemRefGradingPoint9);
      ITableItemRefGradingPoint tableItemRefGradingPoint10 = shapeSpecificGradingPoints.SetItem();
      tableItemRefGradingPoint10.SetEnable(PatternDataExtensions.AsIdOrKeyRestriction("SAE 74527"));
      IGradingPointDependencyRef dependencyRef10 = tableItemRefGradingPoint10.SetDependencyRef(GradingPointDependendyKind.Dependency);
      dependencyRef10.SetDependingOnAxis(GradingPointDependencyOrientation.OnVerticalAxis);
      dependencyRef10.SetDependencyToIndex(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164318")));
      tableItemRefGradingPoint10.AddDependencyRef(dependencyRef10);
      tableItemRefGradingPoint10.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefGradingPoint10.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164327"));
      shapeSpecificGradingPoints.Add(tableItemRefGradingPoint10);
      // Rows 11 and 12 form the last vertical pair of this group, "SAE 165937" and "SAE 166307",
      // which are dimensioning row 1's min and max.
      ITableItemRefGradingPoint tableItemRefGradingPoint11 = shapeSpecificGradingPoints.SetItem();
      tableItemRefGradingPoint11.SetEnable(PatternDataExtensions.AsIdOrKeyRestriction("SAE 74527"));
      IGradingPointDependencyRef dependencyRef11 = tableItemRefGradingPoint11.SetDependencyRef(GradingPointDependendyKind.Dependency);
      dependencyRef11.SetDependingOnAxis(GradingPointDependencyOrientation.OnVerticalAxis);
      dependencyRef11.SetDependencyToIndex(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 166307")));
      tableItemRefGradingPoint11.AddDependencyRef(dependencyRef11);
      tableItemRefGradingPoint11.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefGradingPoint11.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165937"));
      shapeSpecificGradingPoints.Add(tableItemRefGradingPoint11);
      ITableItemRefGradingPoint tableItemRefGradingPoint12 = shapeSpecificGradingPoints.SetItem();
      tableItemRefGradingPoint12.SetEnable(PatternDataExtensions.AsIdOrKeyRestriction("SAE 74527"));
      IGradingPointDependencyRef dependencyRef12 = tableItemRefGradingPoint12.SetDependencyRef(GradingPointDependendyKind.Dependency);
      dependencyRef12.SetDependingOnAxis(GradingPointDependencyOrientation.OnVerticalAxis);
      dependencyRef12.SetDependencyToIndex(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165937")));
      tableItemRefGradingPoint12.AddDependencyRef(dependencyRef12);
      tableItemRefGradingPoint12.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefGradingPoint12.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 166307"));
      shapeSpecificGradingPoints.Add(tableItemRefGradingPoint12);
      // Row 13 is the only grading point marked optional and the only one whose sole dependency is
      // of kind Origin. Its origin "SAE 146028" is the name of row 14, and row 14 takes row 13's
      // name "SAE 146070" as its own origin.
      ITableItemRefGradingPoint tableItemRefGradingPoint13 = shapeSpecificGradingPoints.SetItem();
      tableItemRefGradingPoint13.SetEnable(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142851"));
      tableItemRefGradingPoint13.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefGradingPoint13.SetOptional(138913 != 0);
      IGradingPointDependencyRef dependencyRef13 = tableItemRefGradingPoint13.SetDependencyRef(GradingPointDependendyKind.Origin);
      dependencyRef13.SetOrigin(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146028")));
      tableItemRefGradingPoint13.AddDependencyRef(dependencyRef13);
      tableItemRefGradingPoint13.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146070"));
      shapeSpecificGradingPoints.Add(tableItemRefGradingPoint13);
      // Row 14 receives two dependency objects, a horizontal dependency on row 16 ("SAE 146039")
      // and an Origin on row 13, each obtained and attached by its own call pair.
      ITableItemRefGradingPoint tableItemRefGradingPoint14 = shapeSpecificGradingPoints.SetItem();
      tableItemRefGradingPoint14.SetEnable(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142851"));
      IGradingPointDependencyRef dependencyRef14 = tableItemRefGradingPoint14.SetDependencyRef(GradingPointDependendyKind.Dependency);
      dependencyRef14.SetDependingOnAxis(GradingPointDependencyOrientation.OnHorizontalAxis);
      dependencyRef14.SetDependencyToIndex(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146039")));
      tableItemRefGradingPoint14.AddDependencyRef(dependencyRef14);
      tableItemRefGradingPoint14.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      IGradingPointDependencyRef dependencyRef15 = tableItemRefGradingPoint14.SetDependencyRef(GradingPointDependendyKind.Origin);
      dependencyRef15.SetOrigin(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146070")));
      tableItemRefGradingPoint14.AddDependencyRef(dependencyRef15);
      tableItemRefGradingPoint14.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146028"));
      shapeSpecificGradingPoints.Add(tableItemRefGradingPoint14);
      // Rows 14 to 17 depend on each other along the horizontal axis: 15 and 17 point at each
      // other, 16 points back at 14, and 14 points at 16.
      ITableItemRefGradingPoint tableItemRefGradingPoint15 = shapeSpecificGradingPoints.SetItem();
      tableItemRefGradingPoint15.SetEnable(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142851"));
      IGradingPointDependencyRef dependencyRef16 = tableItemRefGradingPoint15.SetDependencyRef(GradingPointDependendyKind.Dependency);
      dependencyRef16.SetDependingOnAxis(GradingPointDependencyOrientation.OnHorizontalAxis);
      dependencyRef16.SetDependencyToIndex(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146006")));
      tableItemRefGradingPoint15.AddDependencyRef(dependencyRef16);
      tableItemRefGradingPoint15.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefGradingPoint15.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146050"));
      shapeSpecificGradingPoints.Add(tableItemRefGradingPoint15);
      ITableItemRefGradingPoint tableItemRefGradingPoint16 = shapeSpecificGradingPoints.SetItem();
      tableItemRefGradingPoint16.SetEnable(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142851"));
      IGradingPointDependencyRef dependencyRef17 = tableItemRefGradingPoint16.SetDependencyRef(GradingPointDependendyKind.Dependency);
      dependencyRef17.SetDependingOnAxis(GradingPointDependencyOrientation.OnHorizontalAxis);
      dependencyRef17.SetDependencyToIndex(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146028")));
      tableItemRefGradingPoint16.AddDependencyRef(dependencyRef17);
      tableItemRefGradingPoint16.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefGradingPoint16.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146039"));
      shapeSpecificGradingPoints.Add(tableItemRefGradingPoint16);
      ITableItemRefGradingPoint tableItemRefGradingPoint17 = shapeSpecificGradingPoints.SetItem();
      tableItemRefGradingPoint17.SetEnable(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142851"));
      IGradingPointDependencyRef dependencyRef18 = tableItemRefGradingPoint17.SetDependencyRef(GradingPointDependendyKind.Dependency);
      dependencyRef18.SetDependingOnAxis(GradingPointDependencyOrientation.OnHorizontalAxis);
      dependencyRef18.SetDependencyToIndex(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146050")));
      tableItemRefGradingPoint17.AddDependencyRef(dependencyRef18);
      tableItemRefGradingPoint17.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefGradingPoint17.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146006"));
      shapeSpecificGradingPoints.Add(tableItemRefGradingPoint17);
      // Rows 18 and 19 return to the vertical axis and point at each other; they are the min and
      // max of dimensioning row 7's last pairing.
      ITableItemRefGradingPoint tableItemRefGradingPoint18 = shapeSpecificGradingPoints.SetItem();
      tableItemRefGradingPoint18.SetEnable(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142851"));
      IGradingPointDependencyRef dependencyRef19 = tableItemRefGradingPoint18.SetDependencyRef(GradingPointDependendyKind.Dependency);
      dependencyRef19.SetDependingOnAxis(GradingPointDependencyOrientation.OnVerticalAxis);
      dependencyRef19.SetDependencyToIndex(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143242")));
      tableItemRefGradingPoint18.AddDependencyRef(dependencyRef19);
      tableItemRefGradingPoint18.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefGradingPoint18.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142951"));
      shapeSpecificGradingPoints.Add(tableItemRefGradingPoint18);
      ITableItemRefGradingPoint tableItemRefGradingPoint19 = shapeSpecificGradingPoints.SetItem();
      tableItemRefGradingPoint19.SetEnable(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142851"));
      IGradingPointDependencyRef dependencyRef20 = tableItemRefGradingPoint19.SetDependencyRef(GradingPointDependendyKind.Dependency);
      dependencyRef20.SetDependingOnAxis(GradingPointDependencyOrientation.OnVerticalAxis);
      dependencyRef20.SetDependencyToIndex(new Key16?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142951")));
      tableItemRefGradingPoint19.AddDependencyRef(dependencyRef20);
      tableItemRefGradingPoint19.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefGradingPoint19.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143242"));
      shapeSpecificGradingPoints.Add(tableItemRefGradingPoint19);
      ITableItemRefGradingPoint tableItemRefGradingPoint20 = shapeSpecificGradingPoints.SetItem();
      tableItemRefGradingPoint20.SetEnable(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142851"));
      tableItemRefGradingPoint20.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefGradingPoint20.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142962"));
      shapeSpecificGradingPoints.Add(tableItemRefGradingPoint20);
      ITableItemRefGradingPoint tableItemRefGradingPoint21 = shapeSpecificGradingPoints.SetItem();
      tableItemRefGradingPoint21.SetEnable(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142851"));
      tableItemRefGradingPoint21.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefGradingPoint21.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143006"));
      shapeSpecificGradingPoints.Add(tableItemRefGradingPoint21);
      ITableItemRefGradingPoint tableItemRefGradingPoint22 = shapeSpecificGradingPoints.SetItem();
      tableItemRefGradingPoint22.SetEnable(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142851"));
      tableItemRefGradingPoint22.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefGradingPoint22.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142995"));
      shapeSpecificGradingPoints.Add(tableItemRefGradingPoint22);
      // The single fabric piece row uses side Front and offset kind Relative. Its position "SAE
      // 146050" is grading point 15's name, and its name "SAE 142851" is the enable string of
      // grading points 13 to 22 and the reference size of the third single shape.
      ITableRefFabricPiece shapeSpecificFabricPieces = PatternDataInfo.GetShapeSpecificFabricPieces(shapeData);
      ITableItemRefFabricPiece tableItemRefFabricPiece = shapeSpecificFabricPieces.SetItem();
      tableItemRefFabricPiece.SetSide(SingleShapeKind.Front);
      tableItemRefFabricPiece.SetCategory(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143297"));
      tableItemRefFabricPiece.SetPosition(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146050"));
      tableItemRefFabricPiece.SetLabel(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143775"));
      tableItemRefFabricPiece.SetOffsetKind(LinkingRowPositionKind.Relative);
      // SetProtectionRowsRef is called twice, and each returned object is configured on its own:
      // the first gets the enabled flag and a maximum row count, the second the enabled flag and a
      // back-rest value. No separate setter hands either object back to the fabric piece.
      IProtectionRowsRef protectionRowsRef1 = tableItemRefFabricPiece.SetProtectionRowsRef();
      protectionRowsRef1.SetEnabled(139030 != 0);
      protectionRowsRef1.SetMaxRows(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145096"));
      IProtectionRowsRef protectionRowsRef2 = tableItemRefFabricPiece.SetProtectionRowsRef();
      protectionRowsRef2.SetEnabled(139034 != 0);
      protectionRowsRef2.SetBackRestValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145169"));
      tableItemRefFabricPiece.SetCutPiecesValue(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145242"));
      tableItemRefFabricPiece.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142851"));
      // The matching grading point is given by an explicit UnionStringOrId cast of a plain string,
      // the same form used for the formula names.
      tableItemRefFabricPiece.SetMatchingGradingPoint((UnionStringOrId) "SAE 145315");
      shapeSpecificFabricPieces.Add(tableItemRefFabricPiece);
      // The metadata step reads the entry stored under "SAE 99419", appends GUI shape keys 38186
      // and 38187 to its visible list, and writes a newly built entry with that list back under
      // the same key.
      IShapeMetaData shapeMetaData = shapeData.GetShapeMetaData();
      CustomMetaData withGuiShapes = shapeMetaData.GetShapeMetaDataByKey("SAE 99419");
      // With no stored entry, a fresh one with an empty List<Key16> is built so that the cast and
      // AddRange below have a list to work on; this object is not stored here, only its list is
      // carried into the entry written at the end of the step.
      if (withGuiShapes == null)
      {
        CustomMetaData newMetaData = new CustomMetaData();
        newMetaData.SetIsVisible(137200 != 0);
        newMetaData.SetVisibleGuiShapes(new List<Key16>());
        withGuiShapes = newMetaData;
      }
      // The stored collection must be a List<Key16>: the as cast yields null for any other type,
      // and AddRange would then throw a NullReferenceException.
      List<Key16> visibleGuiShapes = withGuiShapes.GetVisibleGuiShapes() as List<Key16>;
      // List.AddRange appends without checking for keys already present, so keys already in the
      // list stay there and these two are added after them.
      visibleGuiShapes.AddRange(new Key16[2]
      {
        new Key16((ushort) 38186),
        new Key16((ushort) 38187)
      });
      // The entry stored under the key is a newly built CustomMetaData with IsVisible true and the
      // extended list, not the object read above, so settings on the earlier entry other than its
      // list are not carried over by this code.
      IShapeMetaData updatedShapeMetaData = shapeData.GetShapeMetaData();
      // This literal must stay identical to the one used for the lookup; otherwise the extended
      // list is written to a different entry from the one it was read from.
      string metaDataKey = "SAE 99419";
      CustomMetaData updatedMetaData = new CustomMetaData();
      updatedMetaData.SetIsVisible(137204 != 0);
      updatedMetaData.SetVisibleGuiShapes(visibleGuiShapes);
      updatedShapeMetaData.SetShapeMetaDataByKey(metaDataKey, updatedMetaData);
      // Takes the first shape size whose generic size equals the "SAE 135272" restriction;
      // IShapeSize is an interface type, so FirstOrDefault yields null when no size matches, and
      // that sends control into the creation branch.
      IShapeSize shapeSize1 = shapeData.GetShapeSizes().FirstOrDefault(size => TelrozoShapeInfo.GetGenericSize(size).Equals(PatternDataExtensions.AsIdOrKeyRestriction("SAE 135272")));
      if (shapeSize1 == null)
      {
        // A size created here is made the default and given the same generic size the lookup above
        // compares against, so a later call can find it by that lookup instead of adding another
        // size.
        shapeSize1 = shapeData.AddShapeSizeByShapeSizeKey("SAE 74325");
        shapeSize1.SetIsDefault(137340 != 0);
        TelrozoShapeInfo.SetGenericSize(shapeSize1, PatternDataExtensions.AsIdOrKeyRestriction("SAE 135272"));
      }
      // Each of the three single-shape blocks checks the size's shapes for one extension-index
      // key, here 448388, and either creates a new shape or extends an existing one. Any rescans
      // the size's shapes each time, so shapes added by an earlier block are already in the list a
      // later block scans.
      if (!shapeSize1.GetSingleShapes().Any(p => p.GetExtensionIndex().Key == 448388))
      {
        // The new shape is attached to shapeSize1 and given input type Lines. Its reference size
        // "SAE 135345" is the enable string of grading points 1 to 6, whose names serve as the
        // distance prefixes of the six lines below.
        ISingleShape singleShape1 = shapeData.AddNewParentShape(shapeSize1);
        IShapeElement shapeElement1 = singleShape1.GetShapeElement();
        singleShape1.SetShapeName(137349, 137360);
        singleShape1.SetInputType(ShapeInputType.Lines);
        singleShape1.SetReferenceShapeSize(PatternDataExtensions.AsIdOrKeyRestriction("SAE 135345"));
        // Mirror type and plots are set on the element returned by GetSingleShape. Among the plots
        // 10, 11, 12, 13, 14 and 18, only 18 has last digit 8 (18 % 10 = 8), the digit the
        // extending branch below searches for.
        IShapeElement singleShape2 = singleShape1.GetSingleShape();
        singleShape2.SetShapeMirrorType(ShapeMirrorType.Symmetric);
        singleShape2.AddPlot(new Key16((ushort) 10));
        singleShape2.AddPlot(new Key16((ushort) 11));
        singleShape2.AddPlot(new Key16((ushort) 12));
        singleShape2.AddPlot(new Key16((ushort) 13));
        singleShape2.AddPlot(new Key16((ushort) 14));
        singleShape2.AddPlot(new Key16((ushort) 18));
        // Six lines follow in shape-type order 1 to 6: types 1, 2, 5 and 6 are straight and types
        // 3 and 4 are curves, and the even types 2, 4 and 6 start in the right half. Each line is
        // obtained with GetItem, configured and then added.
        ITableRefShapeLine partSpecificLines1 = singleShape1.GetPartSpecificLines();
        ITableItemRefShapeLine item1 = partSpecificLines1.GetItem();
        item1.SetCurveType(ShapeCurveType.Line);
        // Control points, start and end are integers; StartP and EndP take doubles, which the .0
        // suffix on their literals supplies.
        item1.SetCPstart(137800);
        item1.SetCPend(137835);
        item1.SetStart(137870);
        item1.SetEnd(137906);
        item1.SetStartP(137931.0);
        item1.SetEndP(137980.0);
        item1.SetShapeType((ushort) 1);
        item1.SetStartPrefix(ShapeMainLineType.MainLine);
        // Type 1's distance prefix is grading point 5's name. The line names "SAE 166325" to "SAE
        // 164837" are reused for the same types in both branches of the first two blocks.
        item1.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165928"));
        item1.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 166325"));
        // Start points follow the type: "SAE 136345" for types 1 and 5, "SAE 136375" for types 2
        // and 6, "SAE 136285" for type 3 and "SAE 136315" for type 4; the second block keeps the
        // same mapping.
        item1.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136345"));
        partSpecificLines1.Add(item1);
        ITableItemRefShapeLine item2 = partSpecificLines1.GetItem();
        item2.SetCurveType(ShapeCurveType.Line);
        item2.SetStartLocation(LineLocation.RightHalf);
        item2.SetCPstart(138129);
        item2.SetCPend(138164);
        item2.SetStart(138197);
        item2.SetEnd(138231);
        item2.SetStartP(138264.0);
        item2.SetEndP(138315.0);
        item2.SetShapeType((ushort) 2);
        item2.SetStartPrefix(ShapeMainLineType.MainLine);
        item2.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 166316"));
        item2.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 166336"));
        item2.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136375"));
        partSpecificLines1.Add(item2);
        ITableItemRefShapeLine item3 = partSpecificLines1.GetItem();
        item3.SetCurveType(ShapeCurveType.Curve);
        item3.SetCPstart(138424);
        item3.SetCPend(138458);
        // Only the curve lines set a start angle, 90 for type 3 and 270 for type 4, and only they
        // fill label info with a key, a position and a distance.
        item3.SetStartAngle((ushort) 90);
        item3.SetStart(138493);
        item3.SetEnd(138528);
        item3.SetStartP(138596.0);
        item3.SetEndP(138648.0);
        item3.SetShapeType((ushort) 3);
        item3.SetStartPrefix(ShapeMainLineType.MainLine);
        item3.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165505"));
        item3.GetLabelInfo().SetKey(138730);
        item3.GetLabelInfo().SetPosition(138734);
        item3.GetLabelInfo().SetDistance(138738);
        // Type 3's distance prefix "SAE 165505" is grading point 3's name; type 4 below uses
        // grading point 4, its pair.
        item3.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164804"));
        item3.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136285"));
        partSpecificLines1.Add(item3);
        ITableItemRefShapeLine item4 = partSpecificLines1.GetItem();
        item4.SetCurveType(ShapeCurveType.Curve);
        item4.SetStartLocation(LineLocation.RightHalf);
        item4.SetCPstart(138824);
        item4.SetCPend(138859);
        item4.SetStartAngle((ushort) 270);
        item4.SetStart(138892);
        item4.SetEnd(138926);
        item4.SetStartP(138990.0);
        item4.SetEndP(139040.0);
        item4.SetShapeType((ushort) 4);
        item4.SetStartPrefix(ShapeMainLineType.MainLine);
        item4.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165514"));
        item4.GetLabelInfo().SetKey(139110);
        item4.GetLabelInfo().SetPosition(139114);
        item4.GetLabelInfo().SetDistance(139118);
        item4.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164815"));
        item4.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136315"));
        partSpecificLines1.Add(item4);
        ITableItemRefShapeLine item5 = partSpecificLines1.GetItem();
        item5.SetCurveType(ShapeCurveType.Line);
        item5.SetCPstart(139147);
        item5.SetCPend(139181);
        item5.SetStart(139216);
        item5.SetEnd(139250);
        item5.SetStartP(139283.0);
        item5.SetEndP(139334.0);
        item5.SetShapeType((ushort) 5);
        item5.SetStartPrefix(ShapeMainLineType.MainLine);
        // The straight lines of types 5 and 6 carry a label restriction "SAE 145485" instead of
        // label info; the value is wrapped in UnionKeyOrId? to match the nullable parameter.
        item5.SetLabel(new UnionKeyOrId?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145485")));
        item5.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 166164"));
        item5.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164826"));
        item5.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136345"));
        partSpecificLines1.Add(item5);
        ITableItemRefShapeLine item6 = partSpecificLines1.GetItem();
        item6.SetCurveType(ShapeCurveType.Line);
        item6.SetStartLocation(LineLocation.RightHalf);
        item6.SetCPstart(139475);
        item6.SetCPend(139510);
        item6.SetStart(139544);
        item6.SetEnd(139578);
        item6.SetStartP(139611.0);
        item6.SetEndP(139661.0);
        item6.SetShapeType((ushort) 6);
        item6.SetStartPrefix(ShapeMainLineType.MainLine);
        item6.SetLabel(new UnionKeyOrId?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145485")));
        item6.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165523"));
        item6.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164837"));
        item6.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136375"));
        partSpecificLines1.Add(item6);
      }
      else
      {
        // FirstOrDefault uses the same key 448388 that Any has just found, so singleShape1 is set
        // in this branch.
        ISingleShape singleShape1 = shapeSize1.GetSingleShapes().FirstOrDefault(p => p.GetExtensionIndex().Key == 448388);
        IShapeElement shapeElement1 = singleShape1.GetSingleShape();
        // Picks the first plot whose key ends in 8: among plots 10, 11, 12, 13, 14 and 18 that is
        // 18. Key16 is a value type, so with no match FirstOrDefault returns the default Key16
        // value instead of null.
        Key16 key16_1 = shapeElement1.GetPlots().FirstOrDefault(p => p.Key % 10 == 8);
        // Plots 20, 21 and 22 are each flagged against the plot found above with a true flag, and
        // plots 23 to 25 are then added to the element.
        shapeElement1.SetPlotHasRelevantCge(new Key16((ushort) 20), key16_1, 140149 != 0);
        shapeElement1.SetPlotHasRelevantCge(new Key16((ushort) 21), key16_1, 140159 != 0);
        shapeElement1.SetPlotHasRelevantCge(new Key16((ushort) 22), key16_1, 140169 != 0);
        shapeElement1.AddPlot(new Key16((ushort) 23));
        shapeElement1.AddPlot(new Key16((ushort) 24));
        shapeElement1.AddPlot(new Key16((ushort) 25));
        // The extending branch appends six lines with the same types, names, start points, start
        // locations and distance prefixes as the creation branch; only the coordinate and label
        // literals differ.
        ITableRefShapeLine partSpecificLines1 = singleShape1.GetPartSpecificLines();
        ITableItemRefShapeLine tableItemRefShapeLine = partSpecificLines1.GetItem();
        tableItemRefShapeLine.SetCurveType(ShapeCurveType.Line);
        tableItemRefShapeLine.SetCPstart(141237);
        tableItemRefShapeLine.SetCPend(141259);
        tableItemRefShapeLine.SetStart(141281);
        tableItemRefShapeLine.SetEnd(141300);
        tableItemRefShapeLine.SetStartP(141322.0);
        tableItemRefShapeLine.SetEndP(141355.0);
        tableItemRefShapeLine.SetShapeType((ushort) 1);
        tableItemRefShapeLine.SetStartPrefix(ShapeMainLineType.MainLine);
        tableItemRefShapeLine.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165928"));
        tableItemRefShapeLine.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 166325"));
        tableItemRefShapeLine.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136345"));
        partSpecificLines1.Add(tableItemRefShapeLine);
        ITableItemRefShapeLine item1 = partSpecificLines1.GetItem();
        item1.SetCurveType(ShapeCurveType.Line);
        item1.SetStartLocation(LineLocation.RightHalf);
        item1.SetCPstart(141496);
        item1.SetCPend(141518);
        item1.SetStart(141540);
        item1.SetEnd(141559);
        item1.SetStartP(141602.0);
        item1.SetEndP(141633.0);
        item1.SetShapeType((ushort) 2);
        item1.SetStartPrefix(ShapeMainLineType.MainLine);
        item1.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 166316"));
        item1.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 166336"));
        item1.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136375"));
        partSpecificLines1.Add(item1);
        ITableItemRefShapeLine item2 = partSpecificLines1.GetItem();
        item2.SetCurveType(ShapeCurveType.Curve);
        item2.SetCPstart(141733);
        item2.SetCPend(141755);
        item2.SetStartAngle((ushort) 90);
        item2.SetStart(141777);
        item2.SetEnd(141796);
        item2.SetStartP(141818.0);
        item2.SetEndP(141849.0);
        item2.SetShapeType((ushort) 3);
        item2.SetStartPrefix(ShapeMainLineType.MainLine);
        item2.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165505"));
        item2.GetLabelInfo().SetKey(141930);
        item2.GetLabelInfo().SetPosition(141934);
        item2.GetLabelInfo().SetDistance(141938);
        item2.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164804"));
        item2.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136285"));
        partSpecificLines1.Add(item2);
        ITableItemRefShapeLine item3 = partSpecificLines1.GetItem();
        item3.SetCurveType(ShapeCurveType.Curve);
        item3.SetStartLocation(LineLocation.RightHalf);
        item3.SetCPstart(141970);
        item3.SetCPend(141990);
        item3.SetStartAngle((ushort) 270);
        item3.SetStart(142014);
        item3.SetEnd(142035);
        item3.SetStartP(142083.0);
        item3.SetEndP(142132.0);
        item3.SetShapeType((ushort) 4);
        item3.SetStartPrefix(ShapeMainLineType.MainLine);
        item3.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165514"));
        item3.GetLabelInfo().SetKey(142215);
        item3.GetLabelInfo().SetPosition(142219);
        item3.GetLabelInfo().SetDistance(142223);
        item3.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164815"));
        item3.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136315"));
        partSpecificLines1.Add(item3);
        ITableItemRefShapeLine item4 = partSpecificLines1.GetItem();
        item4.SetCurveType(ShapeCurveType.Line);
        item4.SetCPstart(142241);
        item4.SetCPend(142263);
        item4.SetStart(142285);
        item4.SetEnd(142304);
        item4.SetStartP(142326.0);
        item4.SetEndP(142357.0);
        item4.SetShapeType((ushort) 5);
        item4.SetStartPrefix(ShapeMainLineType.MainLine);
        item4.SetLabel(new UnionKeyOrId?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145485")));
        item4.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 166164"));
        item4.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164826"));
        item4.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136345"));
        partSpecificLines1.Add(item4);
        ITableItemRefShapeLine item5 = partSpecificLines1.GetItem();
        item5.SetCurveType(ShapeCurveType.Line);
        item5.SetStartLocation(LineLocation.RightHalf);
        item5.SetCPstart(142381);
        item5.SetCPend(142403);
        item5.SetStart(142425);
        item5.SetEnd(142444);
        item5.SetStartP(142466.0);
        item5.SetEndP(142497.0);
        item5.SetShapeType((ushort) 6);
        item5.SetStartPrefix(ShapeMainLineType.MainLine);
        item5.SetLabel(new UnionKeyOrId?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145485")));
        item5.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165523"));
        item5.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164837"));
        item5.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136375"));
        partSpecificLines1.Add(item5);
      }
      // Second block, key 448392. The new shape's reference size "SAE 74527" is the enable string
      // of grading points 7 to 12, and it gets plots 30 to 35.
      if (!shapeSize1.GetSingleShapes().Any(p => p.GetExtensionIndex().Key == 448392))
      {
        ISingleShape singleShape1 = shapeData.AddNewParentShape(shapeSize1);
        IShapeElement shapeElement1 = singleShape1.GetShapeElement();
        singleShape1.SetShapeName(142099, 142110);
        singleShape1.SetInputType(ShapeInputType.Lines);
        singleShape1.SetReferenceShapeSize(PatternDataExtensions.AsIdOrKeyRestriction("SAE 74527"));
        IShapeElement singleShape2 = singleShape1.GetSingleShape();
        singleShape2.SetShapeMirrorType(ShapeMirrorType.Symmetric);
        singleShape2.AddPlot(new Key16((ushort) 30));
        singleShape2.AddPlot(new Key16((ushort) 31));
        singleShape2.AddPlot(new Key16((ushort) 32));
        singleShape2.AddPlot(new Key16((ushort) 33));
        singleShape2.AddPlot(new Key16((ushort) 34));
        singleShape2.AddPlot(new Key16((ushort) 35));
        ITableRefShapeLine partSpecificLines1 = singleShape1.GetPartSpecificLines();
        // Lines are added in type order 1, 3, 5, 2, 4, 6 rather than 1 to 6; the types, names and
        // start points otherwise match the first block.
        ITableItemRefShapeLine item1 = partSpecificLines1.GetItem();
        item1.SetCurveType(ShapeCurveType.Line);
        item1.SetCPstart(142417);
        item1.SetCPend(142439);
        item1.SetStart(142461);
        item1.SetEnd(142480);
        item1.SetStartP(142502.0);
        item1.SetEndP(142535.0);
        item1.SetShapeType((ushort) 1);
        item1.SetStartPrefix(ShapeMainLineType.MainLine);
        // The distance prefixes here are names from grading points 7 to 12: type 1 uses point 11
        // ("SAE 165937"), where the first block used point 5.
        item1.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165937"));
        item1.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 166325"));
        item1.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136345"));
        partSpecificLines1.Add(item1);
        ITableItemRefShapeLine item2 = partSpecificLines1.GetItem();
        item2.SetCurveType(ShapeCurveType.Curve);
        item2.SetCPstart(142621);
        item2.SetCPend(142643);
        item2.SetStartAngle((ushort) 90);
        item2.SetStart(142665);
        item2.SetEnd(142684);
        item2.SetStartP(142728.0);
        item2.SetEndP(142759.0);
        item2.SetShapeType((ushort) 3);
        item2.SetStartPrefix(ShapeMainLineType.MainLine);
        // Type 3 in this block uses grading point 8's name, and type 4 below uses point 10, the
        // point it is paired with.
        item2.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164318"));
        item2.GetLabelInfo().SetKey(142830);
        item2.GetLabelInfo().SetPosition(142834);
        item2.GetLabelInfo().SetDistance(142838);
        item2.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164804"));
        item2.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136285"));
        partSpecificLines1.Add(item2);
        ITableItemRefShapeLine item3 = partSpecificLines1.GetItem();
        item3.SetCurveType(ShapeCurveType.Line);
        item3.SetCPstart(142844);
        item3.SetCPend(142867);
        item3.SetStart(142890);
        item3.SetEnd(142910);
        item3.SetStartP(142933.0);
        item3.SetEndP(142980.0);
        item3.SetShapeType((ushort) 5);
        item3.SetStartPrefix(ShapeMainLineType.MainLine);
        item3.SetLabel(new UnionKeyOrId?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145485")));
        // Type 5 uses grading point 7's name and type 6 further down uses point 9, again a
        // mutually dependent pair.
        item3.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164336"));
        item3.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164826"));
        item3.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136345"));
        partSpecificLines1.Add(item3);
        ITableItemRefShapeLine item4 = partSpecificLines1.GetItem();
        item4.SetCurveType(ShapeCurveType.Line);
        item4.SetStartLocation(LineLocation.RightHalf);
        item4.SetCPstart(143089);
        item4.SetCPend(143112);
        item4.SetStart(143134);
        item4.SetEnd(143155);
        item4.SetStartP(143201.0);
        item4.SetEndP(143249.0);
        item4.SetShapeType((ushort) 2);
        item4.SetStartPrefix(ShapeMainLineType.MainLine);
        item4.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 166307"));
        item4.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 166336"));
        item4.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136375"));
        partSpecificLines1.Add(item4);
        ITableItemRefShapeLine item5 = partSpecificLines1.GetItem();
        item5.SetCurveType(ShapeCurveType.Curve);
        item5.SetStartLocation(LineLocation.RightHalf);
        item5.SetCPstart(143341);
        item5.SetCPend(143363);
        item5.SetStartAngle((ushort) 270);
        item5.SetStart(143385);
        item5.SetEnd(143404);
        item5.SetStartP(143426.0);
        item5.SetEndP(143457.0);
        item5.SetShapeType((ushort) 4);
        item5.SetStartPrefix(ShapeMainLineType.MainLine);
        item5.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164327"));
        item5.GetLabelInfo().SetKey(143511);
        item5.GetLabelInfo().SetPosition(143515);
        item5.GetLabelInfo().SetDistance(143519);
        item5.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164815"));
        item5.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136315"));
        partSpecificLines1.Add(item5);
        ITableItemRefShapeLine item6 = partSpecificLines1.GetItem();
        item6.SetCurveType(ShapeCurveType.Line);
        item6.SetStartLocation(LineLocation.RightHalf);
        item6.SetCPstart(143551);
        item6.SetCPend(143573);
        item6.SetStart(143595);
        item6.SetEnd(143614);
        item6.SetStartP(143636.0);
        item6.SetEndP(143667.0);
        item6.SetShapeType((ushort) 6);
        item6.SetStartPrefix(ShapeMainLineType.MainLine);
        item6.SetLabel(new UnionKeyOrId?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145485")));
        item6.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164356"));
        item6.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164837"));
        item6.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136375"));
        partSpecificLines1.Add(item6);
      }
      else
      {
        // Looks up the shape by key 448396 and then picks the first plot whose key ends in 2; a
        // plot keyed 32 matches because 32 % 10 = 2.
        ISingleShape singleShape1 = shapeSize1.GetSingleShapes().FirstOrDefault(p => p.GetExtensionIndex().Key == 448396);
        IShapeElement shapeElement1 = singleShape1.GetSingleShape();
        Key16 key16_1 = shapeElement1.GetPlots().FirstOrDefault(p => p.Key % 10 == 2);
        // Plots 40, 41 and 42 are flagged against that plot with a true flag, and plots 43 to 45
        // are added.
        shapeElement1.SetPlotHasRelevantCge(new Key16((ushort) 40), key16_1, 142489 != 0);
        shapeElement1.SetPlotHasRelevantCge(new Key16((ushort) 41), key16_1, 142509 != 0);
        shapeElement1.SetPlotHasRelevantCge(new Key16((ushort) 42), key16_1, 142529 != 0);
        shapeElement1.AddPlot(new Key16((ushort) 43));
        shapeElement1.AddPlot(new Key16((ushort) 44));
        shapeElement1.AddPlot(new Key16((ushort) 45));
        ITableRefShapeLine partSpecificLines1 = singleShape1.GetPartSpecificLines();
        // The extending lines keep the creation branch's order 1, 3, 5, 2, 4, 6, with the same
        // names, prefixes, start points and right-half starts; only the coordinate and label
        // literals differ.
        ITableItemRefShapeLine tableItemRefShapeLine = partSpecificLines1.GetItem();
        tableItemRefShapeLine.SetCurveType(ShapeCurveType.Line);
        tableItemRefShapeLine.SetCPstart(142648);
        tableItemRefShapeLine.SetCPend(142670);
        tableItemRefShapeLine.SetStart(142692);
        tableItemRefShapeLine.SetEnd(142711);
        tableItemRefShapeLine.SetStartP(142733.0);
        tableItemRefShapeLine.SetEndP(142781.0);
        tableItemRefShapeLine.SetShapeType((ushort) 1);
        tableItemRefShapeLine.SetStartPrefix(ShapeMainLineType.MainLine);
        tableItemRefShapeLine.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 165937"));
        tableItemRefShapeLine.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 166325"));
        tableItemRefShapeLine.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136345"));
        partSpecificLines1.Add(tableItemRefShapeLine);
        ITableItemRefShapeLine item1 = partSpecificLines1.GetItem();
        item1.SetCurveType(ShapeCurveType.Curve);
        item1.SetCPstart(142848);
        item1.SetCPend(142870);
        item1.SetStartAngle((ushort) 90);
        item1.SetStart(142892);
        item1.SetEnd(142911);
        item1.SetStartP(142955.0);
        item1.SetEndP(143003.0);
        item1.SetShapeType((ushort) 3);
        item1.SetStartPrefix(ShapeMainLineType.MainLine);
        item1.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164318"));
        item1.GetLabelInfo().SetKey(143074);
        item1.GetLabelInfo().SetPosition(143078);
        item1.GetLabelInfo().SetDistance(143082);
        item1.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164804"));
        item1.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136285"));
        partSpecificLines1.Add(item1);
        ITableItemRefShapeLine item2 = partSpecificLines1.GetItem();
        item2.SetCurveType(ShapeCurveType.Line);
        item2.SetCPstart(143113);
        item2.SetCPend(143137);
        item2.SetStart(143158);
        item2.SetEnd(143179);
        item2.SetStartP(143200.0);
        item2.SetEndP(143245.0);
        item2.SetShapeType((ushort) 5);
        item2.SetStartPrefix(ShapeMainLineType.MainLine);
        item2.SetLabel(new UnionKeyOrId?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145485")));
        item2.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164336"));
        item2.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164826"));
        item2.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136345"));
        partSpecificLines1.Add(item2);
        ITableItemRefShapeLine item3 = partSpecificLines1.GetItem();
        item3.SetCurveType(ShapeCurveType.Line);
        item3.SetStartLocation(LineLocation.RightHalf);
        item3.SetCPstart(143359);
        item3.SetCPend(143379);
        item3.SetStart(143403);
        item3.SetEnd(143424);
        item3.SetStartP(143472.0);
        item3.SetEndP(143521.0);
        item3.SetShapeType((ushort) 2);
        item3.SetStartPrefix(ShapeMainLineType.MainLine);
        item3.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 166307"));
        item3.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 166336"));
        item3.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136375"));
        partSpecificLines1.Add(item3);
        ITableItemRefShapeLine item4 = partSpecificLines1.GetItem();
        item4.SetCurveType(ShapeCurveType.Curve);
        item4.SetStartLocation(LineLocation.RightHalf);
        item4.SetCPstart(143601);
        item4.SetCPend(143623);
        item4.SetStartAngle((ushort) 270);
        item4.SetStart(143645);
        item4.SetEnd(143664);
        item4.SetStartP(143686.0);
        item4.SetEndP(143717.0);
        item4.SetShapeType((ushort) 4);
        item4.SetStartPrefix(ShapeMainLineType.MainLine);
        item4.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164327"));
        item4.GetLabelInfo().SetKey(143771);
        item4.GetLabelInfo().SetPosition(143775);
        item4.GetLabelInfo().SetDistance(143779);
        item4.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164815"));
        item4.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136315"));
        partSpecificLines1.Add(item4);
        ITableItemRefShapeLine item5 = partSpecificLines1.GetItem();
        item5.SetCurveType(ShapeCurveType.Line);
        item5.SetStartLocation(LineLocation.RightHalf);
        item5.SetCPstart(143811);
        item5.SetCPend(143833);
        item5.SetStart(143855);
        item5.SetEnd(143874);
        item5.SetStartP(143896.0);
        item5.SetEndP(143927.0);
        item5.SetShapeType((ushort) 6);
        item5.SetStartPrefix(ShapeMainLineType.MainLine);
        item5.SetLabel(new UnionKeyOrId?(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145485")));
        item5.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164356"));
        item5.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 164837"));
        item5.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136375"));
        partSpecificLines1.Add(item5);
      }
      // Third block, key 448416. The new shape's reference size "SAE 142851" is the enable string
      // of grading points 13 to 22; it receives nine plots, 50 to 58, nine lines of types 7 to 15,
      // and three shape marks.
      if (!shapeSize1.GetSingleShapes().Any(p => p.GetExtensionIndex().Key == 448416))
      {
        ISingleShape singleShape1 = shapeData.AddNewParentShape(shapeSize1);
        IShapeElement shapeElement1 = singleShape1.GetShapeElement();
        singleShape1.SetShapeName(144101, 144112);
        singleShape1.SetInputType(ShapeInputType.Lines);
        singleShape1.SetReferenceShapeSize(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142851"));
        IShapeElement singleShape2 = singleShape1.GetSingleShape();
        singleShape2.SetShapeMirrorType(ShapeMirrorType.Symmetric);
        singleShape2.AddPlot(new Key16((ushort) 50));
        singleShape2.AddPlot(new Key16((ushort) 51));
        singleShape2.AddPlot(new Key16((ushort) 52));
        singleShape2.AddPlot(new Key16((ushort) 53));
        singleShape2.AddPlot(new Key16((ushort) 54));
        singleShape2.AddPlot(new Key16((ushort) 55));
        singleShape2.AddPlot(new Key16((ushort) 56));
        singleShape2.AddPlot(new Key16((ushort) 57));
        singleShape2.AddPlot(new Key16((ushort) 58));
        ITableRefShapeLine partSpecificLines1 = singleShape1.GetPartSpecificLines();
        // Lines of types 7 to 12 set no start prefix, and types 7 and 8 set no start point either;
        // from type 9 on, every line names a start point.
        ITableItemRefShapeLine item1 = partSpecificLines1.GetItem();
        item1.SetCurveType(ShapeCurveType.Line);
        item1.SetCPstart(144201);
        item1.SetCPend(144223);
        item1.SetStart(144245);
        item1.SetEnd(144264);
        item1.SetStartP(144286.0);
        item1.SetEndP(144317.0);
        item1.SetShapeType((ushort) 7);
        // Type 7's distance prefix "SAE 146028" is grading point 14, the origin of optional point
        // 13.
        item1.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146028"));
        item1.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 141905"));
        partSpecificLines1.Add(item1);
        ITableItemRefShapeLine item2 = partSpecificLines1.GetItem();
        item2.SetCurveType(ShapeCurveType.Line);
        item2.SetCPstart(144341);
        item2.SetCPend(144363);
        item2.SetStart(144385);
        item2.SetEnd(144404);
        item2.SetStartP(144426.0);
        item2.SetEndP(144457.0);
        item2.SetShapeType((ushort) 8);
        item2.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146050"));
        // Types 8 and 10 are the only lines in this method marked optional.
        item2.SetIsOptional(144481 != 0);
        item2.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 141965"));
        partSpecificLines1.Add(item2);
        ITableItemRefShapeLine item3 = partSpecificLines1.GetItem();
        item3.SetCurveType(ShapeCurveType.Line);
        item3.SetStartLocation(LineLocation.RightHalf);
        item3.SetCPstart(144501);
        item3.SetCPend(144523);
        item3.SetStart(144545);
        item3.SetEnd(144564);
        item3.SetStartP(144586.0);
        item3.SetEndP(144617.0);
        item3.SetShapeType((ushort) 9);
        item3.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146039"));
        item3.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 141935"));
        // Types 9 and 10 share start point "SAE 141946" and both start in the right half.
        item3.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 141946"));
        partSpecificLines1.Add(item3);
        ITableItemRefShapeLine item4 = partSpecificLines1.GetItem();
        item4.SetCurveType(ShapeCurveType.Line);
        item4.SetStartLocation(LineLocation.RightHalf);
        item4.SetCPstart(144641);
        item4.SetCPend(144663);
        item4.SetStart(144685);
        item4.SetEnd(144704);
        item4.SetStartP(144726.0);
        item4.SetEndP(144757.0);
        item4.SetShapeType((ushort) 10);
        item4.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146006"));
        item4.SetIsOptional(144781 != 0);
        item4.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 141976"));
        item4.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 141946"));
        partSpecificLines1.Add(item4);
        ITableItemRefShapeLine item5 = partSpecificLines1.GetItem();
        item5.SetCurveType(ShapeCurveType.Line);
        item5.SetCPstart(144801);
        item5.SetCPend(144823);
        item5.SetStart(144845);
        item5.SetEnd(144864);
        item5.SetStartP(144886.0);
        item5.SetEndP(144917.0);
        item5.SetShapeType((ushort) 11);
        item5.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142951"));
        item5.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 144173"));
        // Types 11 and 12 use grading points 18 and 19 as distance prefixes and each has its own
        // start point.
        item5.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 135659"));
        partSpecificLines1.Add(item5);
        ITableItemRefShapeLine item6 = partSpecificLines1.GetItem();
        item6.SetCurveType(ShapeCurveType.Line);
        item6.SetStartLocation(LineLocation.RightHalf);
        item6.SetCPstart(144941);
        item6.SetCPend(144963);
        item6.SetStart(144985);
        item6.SetEnd(145004);
        item6.SetStartP(145026.0);
        item6.SetEndP(145057.0);
        item6.SetShapeType((ushort) 12);
        item6.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143242"));
        item6.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 144203"));
        item6.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 135719"));
        partSpecificLines1.Add(item6);
        ITableItemRefShapeLine item7 = partSpecificLines1.GetItem();
        item7.SetCurveType(ShapeCurveType.Line);
        item7.SetCPstart(145081);
        item7.SetCPend(145103);
        item7.SetStart(145125);
        item7.SetEnd(145144);
        item7.SetStartP(145166.0);
        item7.SetEndP(145197.0);
        item7.SetShapeType((ushort) 13);
        // Types 13 to 15 carry the MainLine start prefix and use grading points 20, 21 and 22, the
        // ones without dependencies. Only 13 and 15 name a reference line, Key16 60 and 61.
        item7.SetStartPrefix(ShapeMainLineType.MainLine);
        item7.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142962"));
        item7.SetReferenceLine(new Key16((ushort) 60));
        item7.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145653"));
        item7.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136345"));
        partSpecificLines1.Add(item7);
        ITableItemRefShapeLine item8 = partSpecificLines1.GetItem();
        item8.SetCurveType(ShapeCurveType.Line);
        item8.SetStartLocation(LineLocation.RightHalf);
        item8.SetCPstart(145221);
        item8.SetCPend(145243);
        item8.SetStart(145265);
        item8.SetEnd(145284);
        item8.SetStartP(145306.0);
        item8.SetEndP(145337.0);
        item8.SetShapeType((ushort) 14);
        item8.SetStartPrefix(ShapeMainLineType.MainLine);
        item8.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143006"));
        item8.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145664"));
        item8.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136375"));
        partSpecificLines1.Add(item8);
        ITableItemRefShapeLine item9 = partSpecificLines1.GetItem();
        item9.SetCurveType(ShapeCurveType.Line);
        item9.SetStartLocation(LineLocation.RightHalf);
        item9.SetCPstart(145361);
        item9.SetCPend(145383);
        item9.SetStart(145405);
        item9.SetEnd(145424);
        item9.SetStartP(145446.0);
        item9.SetEndP(145477.0);
        item9.SetShapeType((ushort) 15);
        item9.SetStartPrefix(ShapeMainLineType.MainLine);
        item9.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142995"));
        item9.SetReferenceLine(new Key16((ushort) 61));
        item9.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145675"));
        item9.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136375"));
        partSpecificLines1.Add(item9);
        // Marks are written to the table that GetShapeMarksForGrading returns for the new shape.
        // The first mark is a left-side text mark at main point 141819, positioned at grading
        // point 13's name "SAE 146070".
        ITableRefShapeMark shapeMarksForGrading1 = TelrozoShapeInfo.GetShapeMarksForGrading(singleShape1);
        ITableItemRefShapeMark itemRefShapeMark1 = shapeMarksForGrading1.GetItem();
        itemRefShapeMark1.SetSide(ShapeSide.Left);
        itemRefShapeMark1.SetMainPoint(141819);
        itemRefShapeMark1.SetPosition(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146070"));
        itemRefShapeMark1.SetContentKind(MarkContentKind.Text);
        itemRefShapeMark1.SetContent(PatternDataExtensions.AsIdOrKeyRestriction("SAE 141987"));
        itemRefShapeMark1.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 66254"));
        shapeMarksForGrading1.Add(itemRefShapeMark1);
        ITableItemRefShapeMark itemRefShapeMark2 = shapeMarksForGrading1.GetItem();
        // The second and third marks are centred label marks sharing the same kind-specific flags
        // and font size; they differ in maximum text length, text offset, quadrant and name.
        itemRefShapeMark2.SetUsage(ShapeMarkKind.Label);
        itemRefShapeMark2.SetLinePosition(ShapeMarkLinePos.Center);
        itemRefShapeMark2.SetKindSpecificFlags(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145686"));
        itemRefShapeMark2.SetMaxTextLength(143463);
        // Position<double> carries the text offset as a pair of doubles; the quadrant uses
        // Position<int>.
        itemRefShapeMark2.SetTextOffset(new Position<double>(143482.0, 143500.0));
        itemRefShapeMark2.SetFontSize(PatternDataExtensions.AsIdOrKeyRestriction("SAE 62417"));
        itemRefShapeMark2.SetQuadrant(new Position<int>(143521, 143541));
        itemRefShapeMark2.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142479"));
        shapeMarksForGrading1.Add(itemRefShapeMark2);
        ITableItemRefShapeMark itemRefShapeMark3 = shapeMarksForGrading1.GetItem();
        itemRefShapeMark3.SetUsage(ShapeMarkKind.Label);
        itemRefShapeMark3.SetLinePosition(ShapeMarkLinePos.Center);
        itemRefShapeMark3.SetKindSpecificFlags(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145686"));
        itemRefShapeMark3.SetMaxTextLength(143625);
        itemRefShapeMark3.SetTextOffset(new Position<double>(143644.0, 143662.0));
        itemRefShapeMark3.SetFontSize(PatternDataExtensions.AsIdOrKeyRestriction("SAE 62417"));
        itemRefShapeMark3.SetQuadrant(new Position<int>(143683, 143703));
        itemRefShapeMark3.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145759"));
        shapeMarksForGrading1.Add(itemRefShapeMark3);
      }
      else
      {
        // Looks up the shape by key 448420 and then picks the first plot whose key ends in 4;
        // among plots 50 to 58 that is 54, since 54 % 10 = 4.
        ISingleShape singleShape1 = shapeSize1.GetSingleShapes().FirstOrDefault(p => p.GetExtensionIndex().Key == 448420);
        IShapeElement shapeElement1 = singleShape1.GetSingleShape();
        Key16 key16_1 = shapeElement1.GetPlots().FirstOrDefault(p => p.Key % 10 == 4);
        // Four plots, 70 to 73, are flagged against that plot with a true flag, and five plots, 75
        // to 79, are added.
        shapeElement1.SetPlotHasRelevantCge(new Key16((ushort) 70), key16_1, 145489 != 0);
        shapeElement1.SetPlotHasRelevantCge(new Key16((ushort) 71), key16_1, 145509 != 0);
        shapeElement1.SetPlotHasRelevantCge(new Key16((ushort) 72), key16_1, 145529 != 0);
        shapeElement1.SetPlotHasRelevantCge(new Key16((ushort) 73), key16_1, 145549 != 0);
        shapeElement1.AddPlot(new Key16((ushort) 75));
        shapeElement1.AddPlot(new Key16((ushort) 76));
        shapeElement1.AddPlot(new Key16((ushort) 77));
        shapeElement1.AddPlot(new Key16((ushort) 78));
        shapeElement1.AddPlot(new Key16((ushort) 79));
        ITableRefShapeLine partSpecificLines1 = singleShape1.GetPartSpecificLines();
        // The extending branch appends the same nine line types 7 to 15 with the same names,
        // distance prefixes, start points, optional flags and reference lines as the creation
        // branch; only the coordinates differ.
        ITableItemRefShapeLine tableItemRefShapeLine = partSpecificLines1.GetItem();
        tableItemRefShapeLine.SetCurveType(ShapeCurveType.Line);
        tableItemRefShapeLine.SetCPstart(145601);
        tableItemRefShapeLine.SetCPend(145623);
        tableItemRefShapeLine.SetStart(145645);
        tableItemRefShapeLine.SetEnd(145664);
        tableItemRefShapeLine.SetStartP(145686.0);
        tableItemRefShapeLine.SetEndP(145717.0);
        tableItemRefShapeLine.SetShapeType((ushort) 7);
        tableItemRefShapeLine.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146028"));
        tableItemRefShapeLine.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 141905"));
        partSpecificLines1.Add(tableItemRefShapeLine);
        ITableItemRefShapeLine item1 = partSpecificLines1.GetItem();
        item1.SetCurveType(ShapeCurveType.Line);
        item1.SetCPstart(145741);
        item1.SetCPend(145763);
        item1.SetStart(145785);
        item1.SetEnd(145804);
        item1.SetStartP(145826.0);
        item1.SetEndP(145857.0);
        item1.SetShapeType((ushort) 8);
        item1.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146050"));
        item1.SetIsOptional(145881 != 0);
        item1.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 141965"));
        partSpecificLines1.Add(item1);
        ITableItemRefShapeLine item2 = partSpecificLines1.GetItem();
        item2.SetCurveType(ShapeCurveType.Line);
        item2.SetStartLocation(LineLocation.RightHalf);
        item2.SetCPstart(145901);
        item2.SetCPend(145923);
        item2.SetStart(145945);
        item2.SetEnd(145964);
        item2.SetStartP(145986.0);
        item2.SetEndP(146017.0);
        item2.SetShapeType((ushort) 9);
        item2.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146039"));
        item2.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 141935"));
        item2.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 141946"));
        partSpecificLines1.Add(item2);
        ITableItemRefShapeLine item3 = partSpecificLines1.GetItem();
        item3.SetCurveType(ShapeCurveType.Line);
        item3.SetStartLocation(LineLocation.RightHalf);
        item3.SetCPstart(146041);
        item3.SetCPend(146063);
        item3.SetStart(146085);
        item3.SetEnd(146104);
        item3.SetStartP(146126.0);
        item3.SetEndP(146157.0);
        item3.SetShapeType((ushort) 10);
        item3.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146006"));
        item3.SetIsOptional(146181 != 0);
        item3.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 141976"));
        item3.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 141946"));
        partSpecificLines1.Add(item3);
        ITableItemRefShapeLine item4 = partSpecificLines1.GetItem();
        item4.SetCurveType(ShapeCurveType.Line);
        item4.SetCPstart(146201);
        item4.SetCPend(146223);
        item4.SetStart(146245);
        item4.SetEnd(146264);
        item4.SetStartP(146286.0);
        item4.SetEndP(146317.0);
        item4.SetShapeType((ushort) 11);
        item4.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142951"));
        item4.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 144173"));
        item4.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 135659"));
        partSpecificLines1.Add(item4);
        ITableItemRefShapeLine item5 = partSpecificLines1.GetItem();
        item5.SetCurveType(ShapeCurveType.Line);
        item5.SetStartLocation(LineLocation.RightHalf);
        item5.SetCPstart(146341);
        item5.SetCPend(146363);
        item5.SetStart(146385);
        item5.SetEnd(146404);
        item5.SetStartP(146426.0);
        item5.SetEndP(146457.0);
        item5.SetShapeType((ushort) 12);
        item5.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143242"));
        item5.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 144203"));
        item5.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 135719"));
        partSpecificLines1.Add(item5);
        ITableItemRefShapeLine item6 = partSpecificLines1.GetItem();
        item6.SetCurveType(ShapeCurveType.Line);
        item6.SetCPstart(146481);
        item6.SetCPend(146503);
        item6.SetStart(146525);
        item6.SetEnd(146544);
        item6.SetStartP(146566.0);
        item6.SetEndP(146597.0);
        item6.SetShapeType((ushort) 13);
        item6.SetStartPrefix(ShapeMainLineType.MainLine);
        item6.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142962"));
        item6.SetReferenceLine(new Key16((ushort) 60));
        item6.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145653"));
        item6.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136345"));
        partSpecificLines1.Add(item6);
        ITableItemRefShapeLine item7 = partSpecificLines1.GetItem();
        item7.SetCurveType(ShapeCurveType.Line);
        item7.SetStartLocation(LineLocation.RightHalf);
        item7.SetCPstart(146621);
        item7.SetCPend(146643);
        item7.SetStart(146665);
        item7.SetEnd(146684);
        item7.SetStartP(146706.0);
        item7.SetEndP(146737.0);
        item7.SetShapeType((ushort) 14);
        item7.SetStartPrefix(ShapeMainLineType.MainLine);
        item7.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 143006"));
        item7.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145664"));
        item7.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136375"));
        partSpecificLines1.Add(item7);
        ITableItemRefShapeLine item8 = partSpecificLines1.GetItem();
        item8.SetCurveType(ShapeCurveType.Line);
        item8.SetStartLocation(LineLocation.RightHalf);
        item8.SetCPstart(146761);
        item8.SetCPend(146783);
        item8.SetStart(146805);
        item8.SetEnd(146824);
        item8.SetStartP(146846.0);
        item8.SetEndP(146877.0);
        item8.SetShapeType((ushort) 15);
        item8.SetStartPrefix(ShapeMainLineType.MainLine);
        item8.SetNormDistPrefix(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142995"));
        item8.SetReferenceLine(new Key16((ushort) 61));
        item8.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145675"));
        item8.SetStartPoint(PatternDataInfo.GetShapeMainPoint("SAE 136375"));
        partSpecificLines1.Add(item8);
        // The extending branch also appends three marks: the left-side text mark is identical to
        // the creation branch's, and the two label marks keep their names, flags and font size but
        // use different text length, offset and quadrant literals.
        ITableRefShapeMark shapeMarksForGrading2 = TelrozoShapeInfo.GetShapeMarksForGrading(singleShape1);
        ITableItemRefShapeMark itemRefShapeMark1 = shapeMarksForGrading2.GetItem();
        itemRefShapeMark1.SetSide(ShapeSide.Left);
        itemRefShapeMark1.SetMainPoint(141819);
        itemRefShapeMark1.SetPosition(PatternDataExtensions.AsIdOrKeyRestriction("SAE 146070"));
        itemRefShapeMark1.SetContentKind(MarkContentKind.Text);
        itemRefShapeMark1.SetContent(PatternDataExtensions.AsIdOrKeyRestriction("SAE 141987"));
        itemRefShapeMark1.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 66254"));
        shapeMarksForGrading2.Add(itemRefShapeMark1);
        ITableItemRefShapeMark itemRefShapeMark2 = shapeMarksForGrading2.GetItem();
        itemRefShapeMark2.SetUsage(ShapeMarkKind.Label);
        itemRefShapeMark2.SetLinePosition(ShapeMarkLinePos.Center);
        itemRefShapeMark2.SetKindSpecificFlags(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145686"));
        itemRefShapeMark2.SetMaxTextLength(143713);
        itemRefShapeMark2.SetTextOffset(new Position<double>(143732.0, 143750.0));
        itemRefShapeMark2.SetFontSize(PatternDataExtensions.AsIdOrKeyRestriction("SAE 62417"));
        itemRefShapeMark2.SetQuadrant(new Position<int>(143771, 143791));
        itemRefShapeMark2.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 142479"));
        shapeMarksForGrading2.Add(itemRefShapeMark2);
        ITableItemRefShapeMark itemRefShapeMark3 = shapeMarksForGrading2.GetItem();
        itemRefShapeMark3.SetUsage(ShapeMarkKind.Label);
        itemRefShapeMark3.SetLinePosition(ShapeMarkLinePos.Center);
        itemRefShapeMark3.SetKindSpecificFlags(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145686"));
        itemRefShapeMark3.SetMaxTextLength(143877);
        itemRefShapeMark3.SetTextOffset(new Position<double>(143896.0, 143914.0));
        itemRefShapeMark3.SetFontSize(PatternDataExtensions.AsIdOrKeyRestriction("SAE 62417"));
        itemRefShapeMark3.SetQuadrant(new Position<int>(143935, 143955));
        itemRefShapeMark3.SetName(PatternDataExtensions.AsIdOrKeyRestriction("SAE 145759"));
        shapeMarksForGrading2.Add(itemRefShapeMark3);
      }
    }
  }
}
