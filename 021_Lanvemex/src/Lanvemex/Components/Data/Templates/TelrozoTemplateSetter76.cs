/*
 * Writes one fixed data set into a passed IShapeData: a measurement, eleven named formulas,
 * dimensioning entries, grading points, two fabric pieces, a metadata list, a size, and the
 * outlines, marks, protection rows and mark texts of three single shapes tested by keys 73904,
 * 73905 and 73906. SetTemplateData keeps no state and runs from top to bottom. Each entry comes
 * from its table's factory, is filled through setters and is handed back with AddItemReference or
 * AddTableItem. The size is created only when it is missing. Every single-shape section tests its
 * key again, then either builds a new shape or extends the one it finds.
 */
using System.Runtime.InteropServices;
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Windows;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// This GUID is the same literal that the method passes to every SetSizeRange call and compares
    /// against in the shape size lookup. The method writes the literal out each time instead of
    /// reading it from this attribute. Editing it here alone therefore changes only the type's own
    /// GUID, as seen through Type.GUID and COM interop, and leaves every size range the method
    /// writes unchanged. To move the data set to another size range, every occurrence inside the
    /// method has to be changed together with this one.
    /// </summary>
    [Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC")]
    public sealed class TelrozoTemplateSetter76 : ITelrozoTemplateSetter
    {
        #region Public Methods

        /// <summary>
        /// Builds everything in one pass over shapeData and returns nothing. A null argument fails
        /// with a NullReferenceException at the first table request. The measurement, formula,
        /// dimensioning, grading and fabric sections share no local variables with each other; each
        /// starts from its own table obtained from shapeData. The single-shape sections all use
        /// shapeSize, so they must stay below the size lookup that assigns it, or the method no
        /// longer compiles.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            // ITableRefMeasurement - Basic and Additional Measurements
            ITableRefMeasurement refMeasurement = shapeData.GetBasicAndAdditionalMeasurements();
            // The entry variable is declared apart from its first assignment, the same two-step
            // form used for the formula, grading and fabric variables, which are reassigned many
            // times. Every table in this method is filled the same way: an entry comes from the
            // table's CreateAndAddReference, is configured through setters and is then passed to
            // that table's AddItemReference at the end of its block.
            ITableItemRefMeasurement itemRefMeasurement;
            itemRefMeasurement = refMeasurement.CreateAndAddReference();
            // The value 0x9 is passed unchanged to every SetIsUserMeasurement call on measurement,
            // formula, dimensioning and grading entries here. It is an integer on these entries,
            // while the shape size further down takes false through a method of the same name.
            // Keep the argument types apart when copying these lines between sections.
            itemRefMeasurement.SetIsUserMeasurement(0x9);
            // A plain measurement pairs IsFromFormula false with an empty formula string, while
            // every formula entry below pairs true with a non-empty text. Nothing in this method
            // checks that the two setters agree, so change both when turning one form into the
            // other. Grading items and fabric pieces use the same false and empty pairing;
            // dimensioning entries set false and make no formula call.
            itemRefMeasurement.SetIsFromFormula(false);
            itemRefMeasurement.SetFormula(String.Empty);
            
            // The size-specific record holds the value for one size range. It is created from its
            // own entry, bound to the range GUID, given its value string and attached back through
            // SetSizeSpecificMeasurementOrFormulaData. The same variable is reused for every
            // formula below, each time with a fresh object from that formula's own
            // CreateSizeSpecificMeasurementOrFormulaData, so a record is never shared between two
            // entries.
            ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurementOrFormulaData = itemRefMeasurement.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificMeasurementOrFormulaData.SetSizeRange(new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            // The value goes in as the text "125", not as a number. It is tied to the range by the
            // SetSizeRange call just above, which each block here makes before attaching the
            // record, so the record already carries its range when its entry receives it.
            sizeSpecificMeasurementOrFormulaData.SetMeasurementOrFormulaString("125");
            
            itemRefMeasurement.SetSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurementOrFormulaData);
            refMeasurement.AddItemReference(itemRefMeasurement);
            
            
            // ITableRefFormula - Formulas
            ITableRefFormula refFormula = shapeData.GetFormulas();
            // One variable serves all eleven formulas. Each block overwrites it with a new entry
            // from CreateAndAddReference before any setter runs. A block copied without that first
            // call would reconfigure the previous formula and hand it to AddItemReference a second
            // time.
            ITableItemRefFormula itemRefFormula;
            
            // Formula PM
            itemRefFormula = refFormula.CreateAndAddReference();
            // The formula's name goes into SetComment; the expression and the reference array are
            // written by separate calls further down. When renaming or rewriting a formula, the
            // name, the text, the reference array and the stored value string all need to be
            // changed together, because none of them is derived from another here.
            itemRefFormula.SetComment("PM");
            // The array is sized exactly to the three entries written below. A larger size would
            // leave slots holding the element type's default value, and those would be passed on
            // to SetUsedMeasurementOrFormulaReferences along with the real entries, so the length
            // and the number of assignments must stay equal.
            var fd_ItemRefFormula_Formulas_20_0 = new UsedMeasurementOrFormulaReference[3];
            // Each entry pairs a bool with a Key16. Across all eleven formulas the false-flagged
            // entries carry only keys 901, 902 or 0, and the true-flagged ones carry keys between
            // 151 and 500. Key 901 is also the value appended to the metadata list further down.
            fd_ItemRefFormula_Formulas_20_0[0] = new UsedMeasurementOrFormulaReference(false, new Key16(901));
            fd_ItemRefFormula_Formulas_20_0[1] = new UsedMeasurementOrFormulaReference(true, new Key16(300));
            fd_ItemRefFormula_Formulas_20_0[2] = new UsedMeasurementOrFormulaReference(false, new Key16(902));
            itemRefFormula.SetUsedMeasurementOrFormulaReferences(fd_ItemRefFormula_Formulas_20_0);
            itemRefFormula.SetIsUserMeasurement(0x9);
            itemRefFormula.SetIsFromFormula(true);
            // The expression is stored as an unparsed string, and IsFromFormula is set to true
            // just before it, as in every formula block. This method never evaluates the text or
            // checks its identifiers against the reference array, so a typo in either goes through
            // unchanged.
            itemRefFormula.SetFormula("900/2+ KE2 - 10");

            // The value string, "55" here, is stored next to the formula for the same size range.
            // It is written as given and not computed from the expression in this method, so it
            // has to be kept in step with the text by hand whenever either changes.
            sizeSpecificMeasurementOrFormulaData = itemRefFormula.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificMeasurementOrFormulaData.SetSizeRange(new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            sizeSpecificMeasurementOrFormulaData.SetMeasurementOrFormulaString("55");

            itemRefFormula.SetSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurementOrFormulaData);
            refFormula.AddItemReference(itemRefFormula);
            
            // Formula GH
            itemRefFormula = refFormula.CreateAndAddReference();
            itemRefFormula.SetComment("GH");
            // GH and GL get identical five-entry reference arrays: flags false, true, false, true,
            // false on keys 901, 301, 0, 302, 902. Their identifiers differ only in the formula
            // text. Because the arrays are built separately rather than shared, an edit to one
            // array does not reach the other.
            var fd_ItemRefFormula_Formulas_22_0 = new UsedMeasurementOrFormulaReference[5];
            fd_ItemRefFormula_Formulas_22_0[0] = new UsedMeasurementOrFormulaReference(false, new Key16(901));
            fd_ItemRefFormula_Formulas_22_0[1] = new UsedMeasurementOrFormulaReference(true, new Key16(301));
            fd_ItemRefFormula_Formulas_22_0[2] = new UsedMeasurementOrFormulaReference(false, new Key16(0));
            fd_ItemRefFormula_Formulas_22_0[3] = new UsedMeasurementOrFormulaReference(true, new Key16(302));
            fd_ItemRefFormula_Formulas_22_0[4] = new UsedMeasurementOrFormulaReference(false, new Key16(902));
            itemRefFormula.SetUsedMeasurementOrFormulaReferences(fd_ItemRefFormula_Formulas_22_0);
            itemRefFormula.SetIsUserMeasurement(0x9);
            itemRefFormula.SetIsFromFormula(true);
            // GH and GL differ in this text and in the stored value, 150 for GH against 160 for
            // GL. Their comment name, reference layout, flags and size range are built the same
            // way.
            itemRefFormula.SetFormula("300/2+ V1*KA9 + V0*KA9 - V2*KA9");

            sizeSpecificMeasurementOrFormulaData = itemRefFormula.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificMeasurementOrFormulaData.SetSizeRange(new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            sizeSpecificMeasurementOrFormulaData.SetMeasurementOrFormulaString("150");

            itemRefFormula.SetSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurementOrFormulaData);
            refFormula.AddItemReference(itemRefFormula);
            
            // Formula GL
            itemRefFormula = refFormula.CreateAndAddReference();
            itemRefFormula.SetComment("GL");
            var fd_ItemRefFormula_Formulas_23_0 = new UsedMeasurementOrFormulaReference[5];
            fd_ItemRefFormula_Formulas_23_0[0] = new UsedMeasurementOrFormulaReference(false, new Key16(901));
            fd_ItemRefFormula_Formulas_23_0[1] = new UsedMeasurementOrFormulaReference(true, new Key16(301));
            fd_ItemRefFormula_Formulas_23_0[2] = new UsedMeasurementOrFormulaReference(false, new Key16(0));
            fd_ItemRefFormula_Formulas_23_0[3] = new UsedMeasurementOrFormulaReference(true, new Key16(302));
            fd_ItemRefFormula_Formulas_23_0[4] = new UsedMeasurementOrFormulaReference(false, new Key16(902));
            itemRefFormula.SetUsedMeasurementOrFormulaReferences(fd_ItemRefFormula_Formulas_23_0);
            itemRefFormula.SetIsUserMeasurement(0x9);
            itemRefFormula.SetIsFromFormula(true);
            itemRefFormula.SetFormula("304/2+ V1*KA+ V2*KA+ V3*KA");

            sizeSpecificMeasurementOrFormulaData = itemRefFormula.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificMeasurementOrFormulaData.SetSizeRange(new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            sizeSpecificMeasurementOrFormulaData.SetMeasurementOrFormulaString("160");

            itemRefFormula.SetSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurementOrFormulaData);
            refFormula.AddItemReference(itemRefFormula);
            
            // Formula GG1
            itemRefFormula = refFormula.CreateAndAddReference();
            itemRefFormula.SetComment("GG1");
            // GG1 extends the GH and GL array layout by a sixth entry, a true flag with key 303,
            // so its array length is six. Key 303 is also the measurement key of the dimensioning
            // entry labelled Hoch further down.
            var fd_ItemRefFormula_Formulas_24_0 = new UsedMeasurementOrFormulaReference[6];
            fd_ItemRefFormula_Formulas_24_0[0] = new UsedMeasurementOrFormulaReference(false, new Key16(901));
            fd_ItemRefFormula_Formulas_24_0[1] = new UsedMeasurementOrFormulaReference(true, new Key16(301));
            fd_ItemRefFormula_Formulas_24_0[2] = new UsedMeasurementOrFormulaReference(false, new Key16(0));
            fd_ItemRefFormula_Formulas_24_0[3] = new UsedMeasurementOrFormulaReference(true, new Key16(302));
            fd_ItemRefFormula_Formulas_24_0[4] = new UsedMeasurementOrFormulaReference(false, new Key16(902));
            fd_ItemRefFormula_Formulas_24_0[5] = new UsedMeasurementOrFormulaReference(true, new Key16(303));
            itemRefFormula.SetUsedMeasurementOrFormulaReferences(fd_ItemRefFormula_Formulas_24_0);
            itemRefFormula.SetIsUserMeasurement(0x9);
            itemRefFormula.SetIsFromFormula(true);
            // GG1's text mixes factors named KA and KA9, and its stored value, 150, equals that of
            // GH. As with every formula here, the value is written as given and not computed from
            // the text.
            itemRefFormula.SetFormula("300/2+ V1*KA+ V0*KA - V2*KA9 + V3*KA9");

            sizeSpecificMeasurementOrFormulaData = itemRefFormula.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificMeasurementOrFormulaData.SetSizeRange(new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            sizeSpecificMeasurementOrFormulaData.SetMeasurementOrFormulaString("150");

            itemRefFormula.SetSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurementOrFormulaData);
            refFormula.AddItemReference(itemRefFormula);
            
            // Formula GG2
            itemRefFormula = refFormula.CreateAndAddReference();
            itemRefFormula.SetComment("GG2");
            // From GG2 on, each formula lists only true-flagged references: one entry per array,
            // except Ergebnis5, which has three. The one-element arrays are still created with an
            // explicit size of 1, keeping the length and the number of assignments equal.
            var fd_ItemRefFormula_Formulas_25_0 = new UsedMeasurementOrFormulaReference[1];
            fd_ItemRefFormula_Formulas_25_0[0] = new UsedMeasurementOrFormulaReference(true, new Key16(305));
            itemRefFormula.SetUsedMeasurementOrFormulaReferences(fd_ItemRefFormula_Formulas_25_0);
            itemRefFormula.SetIsUserMeasurement(0x9);
            itemRefFormula.SetIsFromFormula(true);
            // The text V4 + 1 with the stored value 261 works out for V4 = 260, since 260 + 1 =
            // 261. Key 305, the only reference here, is also the measurement key of the three
            // dimensioning entries labelled kurze Seite.
            itemRefFormula.SetFormula("V4 + 1");

            sizeSpecificMeasurementOrFormulaData = itemRefFormula.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificMeasurementOrFormulaData.SetSizeRange(new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            sizeSpecificMeasurementOrFormulaData.SetMeasurementOrFormulaString("261");

            itemRefFormula.SetSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurementOrFormulaData);
            refFormula.AddItemReference(itemRefFormula);
            
            // Formula Ergebnis1
            itemRefFormula = refFormula.CreateAndAddReference();
            itemRefFormula.SetComment("Ergebnis1");
            var fd_ItemRefFormula_Formulas_26_0 = new UsedMeasurementOrFormulaReference[1];
            fd_ItemRefFormula_Formulas_26_0[0] = new UsedMeasurementOrFormulaReference(true, new Key16(360));
            itemRefFormula.SetUsedMeasurementOrFormulaReferences(fd_ItemRefFormula_Formulas_26_0);
            itemRefFormula.SetIsUserMeasurement(0x9);
            itemRefFormula.SetIsFromFormula(true);
            // The text V6 + 10 with the stored value 310 works out for V6 = 300, since 300 + 10 =
            // 310. The single reference is key 360, which S3DV3 and Ergebnis5 list as well.
            itemRefFormula.SetFormula("V6 + 10");

            sizeSpecificMeasurementOrFormulaData = itemRefFormula.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificMeasurementOrFormulaData.SetSizeRange(new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            sizeSpecificMeasurementOrFormulaData.SetMeasurementOrFormulaString("310");

            itemRefFormula.SetSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurementOrFormulaData);
            refFormula.AddItemReference(itemRefFormula);
            
            // Formula Ergebnis2
            itemRefFormula = refFormula.CreateAndAddReference();
            itemRefFormula.SetComment("Ergebnis2");
            var fd_ItemRefFormula_Formulas_27_0 = new UsedMeasurementOrFormulaReference[1];
            fd_ItemRefFormula_Formulas_27_0[0] = new UsedMeasurementOrFormulaReference(true, new Key16(500));
            itemRefFormula.SetUsedMeasurementOrFormulaReferences(fd_ItemRefFormula_Formulas_27_0);
            itemRefFormula.SetIsUserMeasurement(0x9);
            itemRefFormula.SetIsFromFormula(true);
            // Reading ^ as exponentiation, the stored 2500 here and the 51 of Ergebnis3 both
            // follow from the same V3 = 50 (50^2 = 2500 and 50 + 1 = 51), although the two
            // formulas list different keys, 500 here and 300 there.
            itemRefFormula.SetFormula("V3^2");

            sizeSpecificMeasurementOrFormulaData = itemRefFormula.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificMeasurementOrFormulaData.SetSizeRange(new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            sizeSpecificMeasurementOrFormulaData.SetMeasurementOrFormulaString("2500");

            itemRefFormula.SetSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurementOrFormulaData);
            refFormula.AddItemReference(itemRefFormula);
            
            // Formula Ergebnis3
            itemRefFormula = refFormula.CreateAndAddReference();
            itemRefFormula.SetComment("Ergebnis3");
            var fd_ItemRefFormula_Formulas_28_0 = new UsedMeasurementOrFormulaReference[1];
            fd_ItemRefFormula_Formulas_28_0[0] = new UsedMeasurementOrFormulaReference(true, new Key16(300));
            itemRefFormula.SetUsedMeasurementOrFormulaReferences(fd_ItemRefFormula_Formulas_28_0);
            itemRefFormula.SetIsUserMeasurement(0x9);
            itemRefFormula.SetIsFromFormula(true);
            itemRefFormula.SetFormula("V3+1");

            sizeSpecificMeasurementOrFormulaData = itemRefFormula.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificMeasurementOrFormulaData.SetSizeRange(new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            sizeSpecificMeasurementOrFormulaData.SetMeasurementOrFormulaString("51");

            itemRefFormula.SetSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurementOrFormulaData);
            refFormula.AddItemReference(itemRefFormula);
            
            // Formula Ergebnis4
            itemRefFormula = refFormula.CreateAndAddReference();
            itemRefFormula.SetComment("Ergebnis4");
            var fd_ItemRefFormula_Formulas_29_0 = new UsedMeasurementOrFormulaReference[1];
            fd_ItemRefFormula_Formulas_29_0[0] = new UsedMeasurementOrFormulaReference(true, new Key16(151));
            itemRefFormula.SetUsedMeasurementOrFormulaReferences(fd_ItemRefFormula_Formulas_29_0);
            itemRefFormula.SetIsUserMeasurement(0x9);
            itemRefFormula.SetIsFromFormula(true);
            // The text V5 + 10 with the stored value 160 works out for V5 = 150, since 150 + 10 =
            // 160. Key 151 is the lowest true-flagged key among the formulas.
            itemRefFormula.SetFormula("V5 + 10");

            sizeSpecificMeasurementOrFormulaData = itemRefFormula.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificMeasurementOrFormulaData.SetSizeRange(new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            sizeSpecificMeasurementOrFormulaData.SetMeasurementOrFormulaString("160");

            itemRefFormula.SetSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurementOrFormulaData);
            refFormula.AddItemReference(itemRefFormula);
            
            // Formula Ergebnis5
            itemRefFormula = refFormula.CreateAndAddReference();
            itemRefFormula.SetComment("Ergebnis5");
            // Ergebnis5 is the only result formula with more than one reference: three
            // true-flagged keys, 378, 370 and 360, matching the three identifiers V7, V8 and V9
            // summed in its text. Its stored value is 30.
            var fd_ItemRefFormula_Formulas_30_0 = new UsedMeasurementOrFormulaReference[3];
            fd_ItemRefFormula_Formulas_30_0[0] = new UsedMeasurementOrFormulaReference(true, new Key16(378));
            fd_ItemRefFormula_Formulas_30_0[1] = new UsedMeasurementOrFormulaReference(true, new Key16(370));
            fd_ItemRefFormula_Formulas_30_0[2] = new UsedMeasurementOrFormulaReference(true, new Key16(360));
            itemRefFormula.SetUsedMeasurementOrFormulaReferences(fd_ItemRefFormula_Formulas_30_0);
            itemRefFormula.SetIsUserMeasurement(0x9);
            itemRefFormula.SetIsFromFormula(true);
            itemRefFormula.SetFormula("V7 + V8 + V9");

            sizeSpecificMeasurementOrFormulaData = itemRefFormula.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificMeasurementOrFormulaData.SetSizeRange(new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            sizeSpecificMeasurementOrFormulaData.SetMeasurementOrFormulaString("30");

            itemRefFormula.SetSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurementOrFormulaData);
            refFormula.AddItemReference(itemRefFormula);
            
            // Formula S3DV3
            itemRefFormula = refFormula.CreateAndAddReference();
            // S3DV3 references the same single key, 360, as Ergebnis1, and its text uses the same
            // identifier V6, divided by 3.
            itemRefFormula.SetComment("S3DV3");
            var fd_ItemRefFormula_Formulas_31_0 = new UsedMeasurementOrFormulaReference[1];
            fd_ItemRefFormula_Formulas_31_0[0] = new UsedMeasurementOrFormulaReference(true, new Key16(360));
            itemRefFormula.SetUsedMeasurementOrFormulaReferences(fd_ItemRefFormula_Formulas_31_0);
            itemRefFormula.SetIsUserMeasurement(0x9);
            itemRefFormula.SetIsFromFormula(true);
            itemRefFormula.SetFormula("V6/3");

            sizeSpecificMeasurementOrFormulaData = itemRefFormula.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificMeasurementOrFormulaData.SetSizeRange(new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            // This value uses a comma as its decimal separator and has 28 digits after it, unlike
            // the plain integer strings of the other formulas. Read with a culture that treats the
            // comma as a group separator, the same text would not give a number near 3.33.
            sizeSpecificMeasurementOrFormulaData.SetMeasurementOrFormulaString("3,3333333333333333333333333333");

            itemRefFormula.SetSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurementOrFormulaData);
            refFormula.AddItemReference(itemRefFormula);
            
            // ITableRefDimensioning - Dimensioning
            ITableRefDimensioning dimensioning = shapeData.GetDimensioning();

            // Each of the twelve dimensioning entries sets an arrow type, IsFromFormula false, the
            // measurement key it shows, String.Empty for SetIn10thmm and a label. It then binds a
            // size-specific record to the range GUID and receives one or more concrete placements.
            // An entry is handed to AddItemReference only after all of its placements are
            // attached.
            ITableItemRefDimensioning itemRefDimensioning = dimensioning.CreateAndAddReference();
            itemRefDimensioning.SetIsUserMeasurement(0x9);
            // Arrow2 is used on the two Grad entries, the three kurze Seite entries and the second
            // empty-labelled key 300 entry. Arrow1 is used on the four Vorne entries, the Hoch
            // entry and the first empty-labelled entry.
            itemRefDimensioning.SetArrowType(FrontAndBackShapeMarkKind.Arrow2);
            itemRefDimensioning.SetIsFromFormula(false);
            // The measurement keys shown by the dimensioning entries are 300, 301, 303 and 305.
            // Each of them appears as a true-flagged reference in the formula arrays above, so
            // renumbering a measurement means changing both sections.
            itemRefDimensioning.SetMeasurementKey(new Key16(300));
            itemRefDimensioning.SetIn10thmm(String.Empty);
            itemRefDimensioning.SetLabel("Grad");
            ISizeSpecificDimensioningData sizeSpecificDimensioningData;
            // The size-specific dimensioning record gets only its size range; unlike the formula
            // records, no value string is set on it. It is attached with
            // SetSizeSpecificMeasurementOrFormulaData before any placement is created.
            sizeSpecificDimensioningData = itemRefDimensioning.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificDimensioningData.SetSizeRange(new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            itemRefDimensioning.SetSizeSpecificMeasurementOrFormulaData(sizeSpecificDimensioningData);
            IConcreteDimensioningData concreteDimensioningData;
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            // A concrete placement names a position key and a shape-side key, an arc flag and a
            // movement offset. It is created from its entry and attached with
            // AddConcreteDimensioningData, and an entry may receive several such placements.
            concreteDimensioningData.SetPosition(new Key16(142479));
            concreteDimensioningData.SetShapeSidePosition(new Key16(149269));
            concreteDimensioningData.SetIsArc(false);
            // Movement is a System.Windows.Point built from two doubles, here X 190 and Y 600.
            // Offsets elsewhere range from negative pairs such as (-1390, -1520) to the zero
            // offset (0, 0) used on several placements.
            concreteDimensioningData.SetMovement(new Point(190, 600));
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            dimensioning.AddItemReference(itemRefDimensioning);

            // This entry and two more further down make no SetIsUserMeasurement call. They keep
            // whatever value CreateAndAddReference gives them, while the other nine entries
            // receive 0x9.
            itemRefDimensioning = dimensioning.CreateAndAddReference();
            itemRefDimensioning.SetArrowType(FrontAndBackShapeMarkKind.Arrow2);
            itemRefDimensioning.SetIsFromFormula(false);
            itemRefDimensioning.SetMeasurementKey(new Key16(300));
            itemRefDimensioning.SetIn10thmm(String.Empty);
            itemRefDimensioning.SetLabel("Grad");
            sizeSpecificDimensioningData = itemRefDimensioning.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificDimensioningData.SetSizeRange(new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            itemRefDimensioning.SetSizeSpecificMeasurementOrFormulaData(sizeSpecificDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            // Both placements of this entry use the same position and side keys, 151454 and
            // 143588, and differ only in movement: (0, 0) against (-450, 100). One entry can
            // therefore carry several placements on the same keys that differ only in their
            // offset.
            concreteDimensioningData.SetPosition(new Key16(151454));
            concreteDimensioningData.SetShapeSidePosition(new Key16(143588));
            concreteDimensioningData.SetIsArc(false);
            concreteDimensioningData.SetMovement(new Point(0, 0));
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.SetPosition(new Key16(151454));
            concreteDimensioningData.SetShapeSidePosition(new Key16(143588));
            concreteDimensioningData.SetIsArc(false);
            concreteDimensioningData.SetMovement(new Point(-450, 100));
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            dimensioning.AddItemReference(itemRefDimensioning);

            itemRefDimensioning = dimensioning.CreateAndAddReference();
            itemRefDimensioning.SetIsUserMeasurement(0x9);
            itemRefDimensioning.SetArrowType(FrontAndBackShapeMarkKind.Arrow1);
            itemRefDimensioning.SetIsFromFormula(false);
            itemRefDimensioning.SetMeasurementKey(new Key16(301));
            itemRefDimensioning.SetIn10thmm(String.Empty);
            // Four entries carry the label Vorne and measurement key 301. In each of them the
            // first placement has offset (310, 0), and the second has side key 143588 with offset
            // (-400, 0); only the position keys and the first placement's side key vary between
            // them.
            itemRefDimensioning.SetLabel("Vorne");
            sizeSpecificDimensioningData = itemRefDimensioning.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificDimensioningData.SetSizeRange(new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            itemRefDimensioning.SetSizeSpecificMeasurementOrFormulaData(sizeSpecificDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.SetPosition(new Key16(144112));
            concreteDimensioningData.SetShapeSidePosition(new Key16(144101));
            concreteDimensioningData.SetIsArc(false);
            concreteDimensioningData.SetMovement(new Point(310, 0));
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.SetPosition(new Key16(152875));
            concreteDimensioningData.SetShapeSidePosition(new Key16(143588));
            concreteDimensioningData.SetIsArc(false);
            concreteDimensioningData.SetMovement(new Point(-400, 0));
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            dimensioning.AddItemReference(itemRefDimensioning);

            itemRefDimensioning = dimensioning.CreateAndAddReference();
            itemRefDimensioning.SetArrowType(FrontAndBackShapeMarkKind.Arrow1);
            itemRefDimensioning.SetIsFromFormula(false);
            itemRefDimensioning.SetMeasurementKey(new Key16(301));
            itemRefDimensioning.SetIn10thmm(String.Empty);
            itemRefDimensioning.SetLabel("Vorne");
            sizeSpecificDimensioningData = itemRefDimensioning.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificDimensioningData.SetSizeRange(new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            itemRefDimensioning.SetSizeSpecificMeasurementOrFormulaData(sizeSpecificDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.SetPosition(new Key16(144970));
            concreteDimensioningData.SetShapeSidePosition(new Key16(144959));
            concreteDimensioningData.SetIsArc(false);
            concreteDimensioningData.SetMovement(new Point(310, 0));
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.SetPosition(new Key16(143762));
            concreteDimensioningData.SetShapeSidePosition(new Key16(143588));
            concreteDimensioningData.SetIsArc(false);
            concreteDimensioningData.SetMovement(new Point(-400, 0));
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            dimensioning.AddItemReference(itemRefDimensioning);
            
            itemRefDimensioning = dimensioning.CreateAndAddReference();
            itemRefDimensioning.SetIsUserMeasurement(0x9);
            itemRefDimensioning.SetArrowType(FrontAndBackShapeMarkKind.Arrow1);
            itemRefDimensioning.SetIsFromFormula(false);
            itemRefDimensioning.SetMeasurementKey(new Key16(300));
            itemRefDimensioning.SetIn10thmm(String.Empty);
            // This empty-labelled entry has seven placements, the most of any entry. Only its
            // third and fourth placements set IsArc true, and its last has a zero movement. Its
            // position keys 144928, 144939, 144950, 144906, 144853 and 144875 are also formula
            // references of the lines of a newly built 73905 shape.
            itemRefDimensioning.SetLabel("");
            sizeSpecificDimensioningData = itemRefDimensioning.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificDimensioningData.SetSizeRange(new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            itemRefDimensioning.SetSizeSpecificMeasurementOrFormulaData(sizeSpecificDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.SetPosition(new Key16(144928));
            concreteDimensioningData.SetShapeSidePosition(new Key16(141905));
            concreteDimensioningData.SetIsArc(false);
            concreteDimensioningData.SetMovement(new Point(-240, 960));
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.SetPosition(new Key16(144939));
            concreteDimensioningData.SetShapeSidePosition(new Key16(141935));
            concreteDimensioningData.SetIsArc(false);
            concreteDimensioningData.SetMovement(new Point(-950, -2080));
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.SetPosition(new Key16(144950));
            concreteDimensioningData.SetShapeSidePosition(new Key16(141965));
            // With IsArc true the movement here is (4, 4), far smaller than the offsets of the
            // straight placements around it. The next arc placement uses (-1390, -1520), so the
            // arc flag does not go with any fixed offset size.
            concreteDimensioningData.SetIsArc(true);
            concreteDimensioningData.SetMovement(new Point(4, 4));
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.SetPosition(new Key16(144906));
            concreteDimensioningData.SetShapeSidePosition(new Key16(141976));
            concreteDimensioningData.SetIsArc(true);
            concreteDimensioningData.SetMovement(new Point(-1390, -1520));
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.SetPosition(new Key16(144853));
            concreteDimensioningData.SetShapeSidePosition(new Key16(144173));
            concreteDimensioningData.SetIsArc(false);
            concreteDimensioningData.SetMovement(new Point(-180, 180));
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.SetPosition(new Key16(144875));
            concreteDimensioningData.SetShapeSidePosition(new Key16(144203));
            concreteDimensioningData.SetIsArc(false);
            concreteDimensioningData.SetMovement(new Point(630, 1160));
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.SetPosition(new Key16(144928));
            concreteDimensioningData.SetShapeSidePosition(new Key16(135659));
            concreteDimensioningData.SetIsArc(false);
            concreteDimensioningData.SetMovement(new Point(0, 0));
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            dimensioning.AddItemReference(itemRefDimensioning);

            itemRefDimensioning = dimensioning.CreateAndAddReference();
            itemRefDimensioning.SetIsUserMeasurement(0x9);
            itemRefDimensioning.SetArrowType(FrontAndBackShapeMarkKind.Arrow1);
            itemRefDimensioning.SetIsFromFormula(false);
            itemRefDimensioning.SetMeasurementKey(new Key16(301));
            itemRefDimensioning.SetIn10thmm(String.Empty);
            itemRefDimensioning.SetLabel("Vorne");
            sizeSpecificDimensioningData = itemRefDimensioning.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificDimensioningData.SetSizeRange(new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            itemRefDimensioning.SetSizeSpecificMeasurementOrFormulaData(sizeSpecificDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.SetPosition(new Key16(144112));
            concreteDimensioningData.SetShapeSidePosition(new Key16(145675));
            concreteDimensioningData.SetIsArc(false);
            concreteDimensioningData.SetMovement(new Point(310, 0));
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.SetPosition(new Key16(152875));
            concreteDimensioningData.SetShapeSidePosition(new Key16(143588));
            concreteDimensioningData.SetIsArc(false);
            concreteDimensioningData.SetMovement(new Point(-400, 0));
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            dimensioning.AddItemReference(itemRefDimensioning);

            itemRefDimensioning = dimensioning.CreateAndAddReference();
            itemRefDimensioning.SetArrowType(FrontAndBackShapeMarkKind.Arrow1);
            itemRefDimensioning.SetIsFromFormula(false);
            itemRefDimensioning.SetMeasurementKey(new Key16(301));
            itemRefDimensioning.SetIn10thmm(String.Empty);
            itemRefDimensioning.SetLabel("Vorne");
            sizeSpecificDimensioningData = itemRefDimensioning.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificDimensioningData.SetSizeRange(new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            itemRefDimensioning.SetSizeSpecificMeasurementOrFormulaData(sizeSpecificDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.SetPosition(new Key16(152237));
            concreteDimensioningData.SetShapeSidePosition(new Key16(152281));
            concreteDimensioningData.SetIsArc(false);
            concreteDimensioningData.SetMovement(new Point(310, 0));
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.SetPosition(new Key16(143762));
            concreteDimensioningData.SetShapeSidePosition(new Key16(143588));
            concreteDimensioningData.SetIsArc(false);
            concreteDimensioningData.SetMovement(new Point(-400, 0));
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            dimensioning.AddItemReference(itemRefDimensioning);
            
            itemRefDimensioning = dimensioning.CreateAndAddReference();
            itemRefDimensioning.SetIsUserMeasurement(0x9);
            itemRefDimensioning.SetArrowType(FrontAndBackShapeMarkKind.Arrow1);
            itemRefDimensioning.SetIsFromFormula(false);
            // Key 303 is referenced only by the GG1 formula. Both placements of this entry share
            // position key 144906 and side key 143588 and differ only in movement, (0, 0) and
            // (-200, 0).
            itemRefDimensioning.SetMeasurementKey(new Key16(303));
            itemRefDimensioning.SetIn10thmm(String.Empty);
            itemRefDimensioning.SetLabel("Hoch");
            sizeSpecificDimensioningData = itemRefDimensioning.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificDimensioningData.SetSizeRange(new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            itemRefDimensioning.SetSizeSpecificMeasurementOrFormulaData(sizeSpecificDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.SetPosition(new Key16(144906));
            concreteDimensioningData.SetShapeSidePosition(new Key16(143588));
            concreteDimensioningData.SetIsArc(false);
            concreteDimensioningData.SetMovement(new Point(0, 0));
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.SetPosition(new Key16(144906));
            concreteDimensioningData.SetShapeSidePosition(new Key16(143588));
            concreteDimensioningData.SetIsArc(false);
            concreteDimensioningData.SetMovement(new Point(-200, 0));
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            dimensioning.AddItemReference(itemRefDimensioning);

            itemRefDimensioning = dimensioning.CreateAndAddReference();
            itemRefDimensioning.SetIsUserMeasurement(0x9);
            itemRefDimensioning.SetArrowType(FrontAndBackShapeMarkKind.Arrow2);
            itemRefDimensioning.SetIsFromFormula(false);
            itemRefDimensioning.SetMeasurementKey(new Key16(305));
            itemRefDimensioning.SetIn10thmm(String.Empty);
            itemRefDimensioning.SetLabel("kurze Seite");
            sizeSpecificDimensioningData = itemRefDimensioning.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificDimensioningData.SetSizeRange(new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            itemRefDimensioning.SetSizeSpecificMeasurementOrFormulaData(sizeSpecificDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            // SetRotation is called only on the kurze Seite entries and on the second
            // empty-labelled key 300 entry, always with 90. Placements without the call keep
            // whatever rotation CreateConcreteDimensioningData gives them.
            concreteDimensioningData.SetPosition(new Key16(146664));
            concreteDimensioningData.SetShapeSidePosition(new Key16(135659));
            concreteDimensioningData.SetIsArc(false);
            concreteDimensioningData.SetMovement(new Point(0, 0));
            concreteDimensioningData.SetRotation(90);
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            dimensioning.AddItemReference(itemRefDimensioning);

            itemRefDimensioning = dimensioning.CreateAndAddReference();
            itemRefDimensioning.SetIsUserMeasurement(0x9);
            itemRefDimensioning.SetArrowType(FrontAndBackShapeMarkKind.Arrow2);
            itemRefDimensioning.SetIsFromFormula(false);
            itemRefDimensioning.SetMeasurementKey(new Key16(305));
            itemRefDimensioning.SetIn10thmm(String.Empty);
            itemRefDimensioning.SetLabel("kurze Seite");
            sizeSpecificDimensioningData = itemRefDimensioning.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificDimensioningData.SetSizeRange(new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            itemRefDimensioning.SetSizeSpecificMeasurementOrFormulaData(sizeSpecificDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.SetPosition(new Key16(146664));
            // This entry repeats the previous one exactly except for its side key, 135660 instead
            // of 135659.
            concreteDimensioningData.SetShapeSidePosition(new Key16(135660));
            concreteDimensioningData.SetIsArc(false);
            concreteDimensioningData.SetMovement(new Point(0, 0));
            concreteDimensioningData.SetRotation(90);
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            dimensioning.AddItemReference(itemRefDimensioning);

            itemRefDimensioning = dimensioning.CreateAndAddReference();
            itemRefDimensioning.SetIsUserMeasurement(0x9);
            itemRefDimensioning.SetArrowType(FrontAndBackShapeMarkKind.Arrow2);
            itemRefDimensioning.SetIsFromFormula(false);
            itemRefDimensioning.SetMeasurementKey(new Key16(300));
            itemRefDimensioning.SetIn10thmm(String.Empty);
            // This second empty-labelled entry for key 300 uses Arrow2 and a single rotated
            // placement with offset (190, 320). The first empty-labelled entry used Arrow1 and
            // seven placements without rotation.
            itemRefDimensioning.SetLabel("");
            sizeSpecificDimensioningData = itemRefDimensioning.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificDimensioningData.SetSizeRange(new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            itemRefDimensioning.SetSizeSpecificMeasurementOrFormulaData(sizeSpecificDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.SetPosition(new Key16(146554));
            concreteDimensioningData.SetShapeSidePosition(new Key16(139710));
            concreteDimensioningData.SetIsArc(false);
            concreteDimensioningData.SetMovement(new Point(190, 320));
            concreteDimensioningData.SetRotation(90);
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            dimensioning.AddItemReference(itemRefDimensioning);

            // In this last dimensioning entry, only the first of its four placements is rotated by
            // 90, and it has zero movement. The other three make no rotation call and carry their
            // own offsets. Position keys 146607, 146618 and 146629 are also line formula
            // references of an existing 73905 shape.
            itemRefDimensioning = dimensioning.CreateAndAddReference();
            itemRefDimensioning.SetIsUserMeasurement(0x9);
            itemRefDimensioning.SetArrowType(FrontAndBackShapeMarkKind.Arrow2);
            itemRefDimensioning.SetIsFromFormula(false);
            itemRefDimensioning.SetMeasurementKey(new Key16(305));
            itemRefDimensioning.SetIn10thmm(String.Empty);
            itemRefDimensioning.SetLabel("kurze Seite");
            sizeSpecificDimensioningData = itemRefDimensioning.CreateSizeSpecificMeasurementOrFormulaData();
            sizeSpecificDimensioningData.SetSizeRange(new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            itemRefDimensioning.SetSizeSpecificMeasurementOrFormulaData(sizeSpecificDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.SetPosition(new Key16(146585));
            concreteDimensioningData.SetShapeSidePosition(new Key16(146453));
            concreteDimensioningData.SetIsArc(false);
            concreteDimensioningData.SetMovement(new Point(0, 0));
            concreteDimensioningData.SetRotation(90);
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.SetPosition(new Key16(146607));
            concreteDimensioningData.SetShapeSidePosition(new Key16(146574));
            concreteDimensioningData.SetIsArc(false);
            concreteDimensioningData.SetMovement(new Point(-890, 390));
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.SetPosition(new Key16(146618));
            concreteDimensioningData.SetShapeSidePosition(new Key16(146574));
            concreteDimensioningData.SetIsArc(false);
            concreteDimensioningData.SetMovement(new Point(670, 2120));
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            concreteDimensioningData = itemRefDimensioning.CreateConcreteDimensioningData();
            concreteDimensioningData.SetPosition(new Key16(146629));
            concreteDimensioningData.SetShapeSidePosition(new Key16(146563));
            concreteDimensioningData.SetIsArc(false);
            concreteDimensioningData.SetMovement(new Point(80, 170));
            itemRefDimensioning.AddConcreteDimensioningData(concreteDimensioningData);
            dimensioning.AddItemReference(itemRefDimensioning);
            
            
            // ITableRefGradingPoint - Special Points
            ITableRefGradingPoint refGradingPoint = shapeData.GetSpecialPoints();
            ITableItemRefGradingPoint itemRefGrading;
            itemRefGrading = refGradingPoint.CreateAndAddReference();
            itemRefGrading.SetIsUserMeasurement(0x9);
            // refGP holds the point-on-shape and position dependencies, and addGP holds the
            // AdditionOrSubtraction ones. Every dependency is created by the item it will be added
            // to, through CreateRefGradingPoint, and both variables are reassigned for each new
            // dependency.
            IGradingPointDependencyRef refGP;
            IGradingPointDependencyRef addGP;

            itemRefGrading = refGradingPoint.CreateAndAddReference();
            itemRefGrading.SetIsUserMeasurement(0x9);
            // Each of the ten added items starts with a PointOnShape dependency on a line position
            // key, then sets IsFromFormula false with an empty formula. After that come its other
            // dependencies, and it ends with a calculated position key and the direction, X or Y,
            // it applies to.
            refGP = itemRefGrading.CreateRefGradingPoint(GradingPointDependendyKind.PointOnShape);
            refGP.SetMarkingOrientation(GradingPointDependencyOrientation.Orthogonal);
            refGP.SetLinePosition(new Key16(143597));
            itemRefGrading.AddDependency(refGP);
            itemRefGrading.SetIsFromFormula(false);
            itemRefGrading.SetFormula(String.Empty);
            refGP = itemRefGrading.CreateRefGradingPoint(GradingPointDependendyKind.AdjustedParallelPositionToBefore);
            refGP.SetMarkingOrientation(GradingPointDependencyOrientation.Orthogonal);
            // In this AdjustedParallelPositionToBefore dependency the value is the formula string
            // "30" rather than a key. The two addition dependencies below use key 143588 as a line
            // position and "80" as a formula.
            refGP.SetFormula("30");
            refGP.SetMarkingOrientation(GradingPointDependencyOrientation.Parallel);
            itemRefGrading.AddDependency(refGP);
            // The calculated position keys fall over the ten items: 336, 335, 316, 314, and then
            // 313 down to 308. The first two items and the last six use direction X, and the third
            // and fourth use Y.
            itemRefGrading.SetCalculatedPosition(new Key16(336));
            itemRefGrading.SetCalculatedDirection(Direction.X);
            // In this item the two AdditionOrSubtraction dependencies are added after the
            // calculated position and direction are set. In the next item the addition is added
            // before them, so the position of these calls varies between items in this method.
            addGP = itemRefGrading.CreateRefGradingPoint(GradingPointDependendyKind.AdditionOrSubtraction);
            addGP.SetMarkingOrientation(GradingPointDependencyOrientation.Orthogonal);
            addGP.SetLinePosition(new Key16(143588));
            itemRefGrading.AddDependency(addGP);
            addGP = itemRefGrading.CreateRefGradingPoint(GradingPointDependendyKind.AdditionOrSubtraction);
            addGP.SetMarkingOrientation(GradingPointDependencyOrientation.Orthogonal);
            addGP.SetFormula("80");
            itemRefGrading.AddDependency(addGP);
            refGradingPoint.AddItemReference(itemRefGrading);

            itemRefGrading = refGradingPoint.CreateAndAddReference();
            itemRefGrading.SetIsUserMeasurement(0x9);
            refGP = itemRefGrading.CreateRefGradingPoint(GradingPointDependendyKind.PointOnShape);
            refGP.SetMarkingOrientation(GradingPointDependencyOrientation.Orthogonal);
            refGP.SetLinePosition(new Key16(141619));
            itemRefGrading.AddDependency(refGP);
            itemRefGrading.SetIsFromFormula(false);
            itemRefGrading.SetFormula(String.Empty);
            refGP = itemRefGrading.CreateRefGradingPoint(GradingPointDependendyKind.RelativePosition);
            refGP.SetMarkingOrientation(GradingPointDependencyOrientation.Orthogonal);
            // RelativePosition uses SetReference with key 143588 instead of SetLinePosition. The
            // same key is the line of the first item's addition and the side key of many
            // dimensioning placements.
            refGP.SetReference(new Key16(143588));
            refGP.SetMarkingOrientation(GradingPointDependencyOrientation.Parallel);
            itemRefGrading.AddDependency(refGP);
            addGP = itemRefGrading.CreateRefGradingPoint(GradingPointDependendyKind.AdditionOrSubtraction);
            addGP.SetMarkingOrientation(GradingPointDependencyOrientation.Orthogonal);
            addGP.SetFormula("10");
            itemRefGrading.AddDependency(addGP);
            itemRefGrading.SetCalculatedPosition(new Key16(335));
            itemRefGrading.SetCalculatedDirection(Direction.X);
            refGradingPoint.AddItemReference(itemRefGrading);

            itemRefGrading = refGradingPoint.CreateAndAddReference();
            itemRefGrading.SetIsUserMeasurement(0x9);
            refGP = itemRefGrading.CreateRefGradingPoint(GradingPointDependendyKind.PointOnShape);
            refGP.SetMarkingOrientation(GradingPointDependencyOrientation.Orthogonal);
            refGP.SetLinePosition(new Key16(143651));
            itemRefGrading.AddDependency(refGP);
            itemRefGrading.SetIsFromFormula(false);
            itemRefGrading.SetFormula(String.Empty);
            refGP = itemRefGrading.CreateRefGradingPoint(GradingPointDependendyKind.PointOnShape);
            refGP.SetMarkingOrientation(GradingPointDependencyOrientation.Orthogonal);
            // Here the second PointOnShape dependency gets a reference key, 143744, rather than a
            // line position. The next six items give their second PointOnShape a line position,
            // and the last item uses a reference again.
            refGP.SetReference(new Key16(143744));
            itemRefGrading.AddDependency(refGP);
            itemRefGrading.SetCalculatedPosition(new Key16(316));
            itemRefGrading.SetCalculatedDirection(Direction.Y);
            refGradingPoint.AddItemReference(itemRefGrading);

            itemRefGrading = refGradingPoint.CreateAndAddReference();
            itemRefGrading.SetIsUserMeasurement(0x9);
            refGP = itemRefGrading.CreateRefGradingPoint(GradingPointDependendyKind.PointOnShape);
            refGP.SetMarkingOrientation(GradingPointDependencyOrientation.Orthogonal);
            refGP.SetLinePosition(new Key16(135594));
            itemRefGrading.AddDependency(refGP);
            itemRefGrading.SetIsFromFormula(false);
            itemRefGrading.SetFormula(String.Empty);
            refGP = itemRefGrading.CreateRefGradingPoint(GradingPointDependendyKind.PointOnShape);
            refGP.SetMarkingOrientation(GradingPointDependencyOrientation.Orthogonal);
            refGP.SetLinePosition(new Key16(126929));
            itemRefGrading.AddDependency(refGP);
            refGP = itemRefGrading.CreateRefGradingPoint(GradingPointDependendyKind.AdjustedParallelPositionToBefore);
            refGP.SetMarkingOrientation(GradingPointDependencyOrientation.Orthogonal);
            refGP.SetMarkingOrientation(GradingPointDependencyOrientation.Parallel);
            refGP.SetReference(new Key16(143588));
            itemRefGrading.AddDependency(refGP);
            itemRefGrading.SetCalculatedPosition(new Key16(314));
            itemRefGrading.SetCalculatedDirection(Direction.Y);
            refGradingPoint.AddItemReference(itemRefGrading);

            itemRefGrading = refGradingPoint.CreateAndAddReference();
            itemRefGrading.SetIsUserMeasurement(0x9);
            refGP = itemRefGrading.CreateRefGradingPoint(GradingPointDependendyKind.PointOnShape);
            refGP.SetMarkingOrientation(GradingPointDependencyOrientation.Orthogonal);
            // The items for calculated positions 313 and 312 share line key 144801, the second
            // line of the first and the first line of the second. In the same way, 144906 ends one
            // item and, with 144939, forms the next.
            refGP.SetLinePosition(new Key16(144819));
            itemRefGrading.AddDependency(refGP);
            itemRefGrading.SetIsFromFormula(false);
            itemRefGrading.SetFormula(String.Empty);
            refGP = itemRefGrading.CreateRefGradingPoint(GradingPointDependendyKind.PointOnShape);
            refGP.SetMarkingOrientation(GradingPointDependencyOrientation.Orthogonal);
            refGP.SetLinePosition(new Key16(144801));
            itemRefGrading.AddDependency(refGP);
            itemRefGrading.SetCalculatedPosition(new Key16(313));
            itemRefGrading.SetCalculatedDirection(Direction.X);
            refGradingPoint.AddItemReference(itemRefGrading);

            itemRefGrading = refGradingPoint.CreateAndAddReference();
            itemRefGrading.SetIsUserMeasurement(0x9);
            refGP = itemRefGrading.CreateRefGradingPoint(GradingPointDependendyKind.PointOnShape);
            refGP.SetMarkingOrientation(GradingPointDependencyOrientation.Orthogonal);
            refGP.SetLinePosition(new Key16(144801));
            itemRefGrading.AddDependency(refGP);
            itemRefGrading.SetIsFromFormula(false);
            itemRefGrading.SetFormula(String.Empty);
            refGP = itemRefGrading.CreateRefGradingPoint(GradingPointDependendyKind.PointOnShape);
            refGP.SetMarkingOrientation(GradingPointDependencyOrientation.Orthogonal);
            refGP.SetLinePosition(new Key16(144853));
            itemRefGrading.AddDependency(refGP);
            itemRefGrading.SetCalculatedPosition(new Key16(312));
            itemRefGrading.SetCalculatedDirection(Direction.X);
            refGradingPoint.AddItemReference(itemRefGrading);

            itemRefGrading = refGradingPoint.CreateAndAddReference();
            itemRefGrading.SetIsUserMeasurement(0x9);
            refGP = itemRefGrading.CreateRefGradingPoint(GradingPointDependendyKind.PointOnShape);
            refGP.SetMarkingOrientation(GradingPointDependencyOrientation.Orthogonal);
            // Line keys 144875, 144886, 144906, 144939, 144928, 152226 and 144853 used by these
            // items reappear as SetFormulaReference values on the lines of a newly built 73905
            // shape. Keys 144819, 144801, 143651 and 135594 reappear on the lines added to an
            // existing 73904 shape.
            refGP.SetLinePosition(new Key16(144875));
            itemRefGrading.AddDependency(refGP);
            itemRefGrading.SetIsFromFormula(false);
            itemRefGrading.SetFormula(String.Empty);
            refGP = itemRefGrading.CreateRefGradingPoint(GradingPointDependendyKind.PointOnShape);
            refGP.SetMarkingOrientation(GradingPointDependencyOrientation.Orthogonal);
            refGP.SetLinePosition(new Key16(144886));
            itemRefGrading.AddDependency(refGP);
            itemRefGrading.SetCalculatedPosition(new Key16(311));
            itemRefGrading.SetCalculatedDirection(Direction.X);
            refGradingPoint.AddItemReference(itemRefGrading);

            itemRefGrading = refGradingPoint.CreateAndAddReference();
            itemRefGrading.SetIsUserMeasurement(0x9);
            refGP = itemRefGrading.CreateRefGradingPoint(GradingPointDependendyKind.PointOnShape);
            refGP.SetMarkingOrientation(GradingPointDependencyOrientation.Orthogonal);
            refGP.SetLinePosition(new Key16(144906));
            itemRefGrading.AddDependency(refGP);
            itemRefGrading.SetIsFromFormula(false);
            itemRefGrading.SetFormula(String.Empty);
            refGP = itemRefGrading.CreateRefGradingPoint(GradingPointDependendyKind.PointOnShape);
            refGP.SetMarkingOrientation(GradingPointDependencyOrientation.Orthogonal);
            refGP.SetLinePosition(new Key16(144939));
            itemRefGrading.AddDependency(refGP);
            itemRefGrading.SetCalculatedPosition(new Key16(310));
            itemRefGrading.SetCalculatedDirection(Direction.X);
            refGradingPoint.AddItemReference(itemRefGrading);

            itemRefGrading = refGradingPoint.CreateAndAddReference();
            itemRefGrading.SetIsUserMeasurement(0x9);
            refGP = itemRefGrading.CreateRefGradingPoint(GradingPointDependendyKind.PointOnShape);
            refGP.SetMarkingOrientation(GradingPointDependencyOrientation.Orthogonal);
            refGP.SetLinePosition(new Key16(144928));
            itemRefGrading.AddDependency(refGP);
            itemRefGrading.SetIsFromFormula(false);
            itemRefGrading.SetFormula(String.Empty);
            refGP = itemRefGrading.CreateRefGradingPoint(GradingPointDependendyKind.PointOnShape);
            refGP.SetMarkingOrientation(GradingPointDependencyOrientation.Orthogonal);
            refGP.SetLinePosition(new Key16(152226));
            itemRefGrading.AddDependency(refGP);
            itemRefGrading.SetCalculatedPosition(new Key16(309));
            itemRefGrading.SetCalculatedDirection(Direction.X);
            refGradingPoint.AddItemReference(itemRefGrading);

            itemRefGrading = refGradingPoint.CreateAndAddReference();
            itemRefGrading.SetIsUserMeasurement(0x9);
            refGP = itemRefGrading.CreateRefGradingPoint(GradingPointDependendyKind.PointOnShape);
            refGP.SetMarkingOrientation(GradingPointDependencyOrientation.Orthogonal);
            refGP.SetLinePosition(new Key16(146422));
            itemRefGrading.AddDependency(refGP);
            itemRefGrading.SetIsFromFormula(false);
            itemRefGrading.SetFormula(String.Empty);
            refGP = itemRefGrading.CreateRefGradingPoint(GradingPointDependendyKind.PointOnShape);
            refGP.SetMarkingOrientation(GradingPointDependencyOrientation.Orthogonal);
            // The last item again gives its second PointOnShape dependency a reference, 143588,
            // instead of a line position. The RelativePosition and
            // AdjustedParallelPositionToBefore dependencies above reference that same key.
            refGP.SetReference(new Key16(143588));
            itemRefGrading.AddDependency(refGP);
            itemRefGrading.SetCalculatedPosition(new Key16(308));
            itemRefGrading.SetCalculatedDirection(Direction.X);
            refGradingPoint.AddItemReference(itemRefGrading);

            
            
            // ITableRefFabricPiece - Stoffteilen
            ITableRefFabricPiece refFabricPiece = shapeData.GetFabricPieces();
            ITableItemRefFabricPiece itemRefFabricPiece;

            // Each fabric piece sets kind Part, an empty cross reference, a shape sheet key and a
            // name, and links rows by ShapeLine. The second piece's sheet key, 146549, is also the
            // formula reference of the closing line of a newly built 73905 shape.
            itemRefFabricPiece = refFabricPiece.CreateAndAddReference();
            itemRefFabricPiece.SetSingleShapeKind(SingleShapeKind.Part);
            itemRefFabricPiece.SetCrossReference(String.Empty);
            itemRefFabricPiece.SetShapeSheetReference(new Key16(144943));
            itemRefFabricPiece.SetName("Rückein");
            itemRefFabricPiece.SetLinkingRowPositionKind(LinkingRowPositionKind.ShapeLine);
            IProtectionRowsRef protectRows;
            // Each piece creates two protection-row records through its own
            // CreateProtectionRowsRef: the first gets Value1 0 and the second Value2 0, and
            // neither is cancelled. Notes are 0 and IsFromFormula is false with an empty formula,
            // so the two pieces differ only in sheet key, name and the shape size call.
            protectRows = itemRefFabricPiece.CreateProtectionRowsRef();
            protectRows.SetCancelled(false);
            protectRows.SetValue1((short)0);
            protectRows = itemRefFabricPiece.CreateProtectionRowsRef();
            protectRows.SetCancelled(false);
            protectRows.SetValue2((short)0);
            itemRefFabricPiece.SetNotes((short)0);
            itemRefFabricPiece.SetIsFromFormula(false);
            itemRefFabricPiece.SetFormula(String.Empty);
            refFabricPiece.AddItemReference(itemRefFabricPiece);

            itemRefFabricPiece = refFabricPiece.CreateAndAddReference();
            itemRefFabricPiece.SetSingleShapeKind(SingleShapeKind.Part);
            itemRefFabricPiece.SetCrossReference(String.Empty);
            // Only the second piece sets a shape size: 0, cast to UInt16 for the setter. The first
            // piece leaves its size at whatever CreateAndAddReference gives.
            itemRefFabricPiece.SetShapeSize((UInt16)0);
            itemRefFabricPiece.SetShapeSheetReference(new Key16(146549));
            itemRefFabricPiece.SetName("Soceneinleger");
            itemRefFabricPiece.SetLinkingRowPositionKind(LinkingRowPositionKind.ShapeLine);
            protectRows = itemRefFabricPiece.CreateProtectionRowsRef();
            protectRows.SetCancelled(false);
            protectRows.SetValue1((short)0);
            protectRows = itemRefFabricPiece.CreateProtectionRowsRef();
            protectRows.SetCancelled(false);
            protectRows.SetValue2((short)0);
            itemRefFabricPiece.SetNotes((short)0);
            itemRefFabricPiece.SetIsFromFormula(false);
            itemRefFabricPiece.SetFormula(String.Empty);
            refFabricPiece.AddItemReference(itemRefFabricPiece);




            // IShapeMetaData - Custom Meta Data
            CustomMetaData shapeMetaData;
            // The metadata is read under a fixed string key. Only the statuses ServiceIsNotReady
            // and Undefined fall back to a fresh empty list; any other status takes
            // ResultingObject.
            var shapeMetaDataResult = shapeData.ReadMetaData(Guid.Empty, "428989GCS100000Data42");
            if(shapeMetaDataResult.Status != Lanvemex.Components.Data.Common.ServiceResultStatus.ServiceIsNotReady && shapeMetaDataResult.Status != Lanvemex.Components.Data.Common.ServiceResultStatus.Undefined)
            {
                // The as cast yields null when ResultingObject is not a CustomMetaData. In that
                // case the block below is skipped and nothing is written back.
                shapeMetaData = shapeMetaDataResult.ResultingObject as CustomMetaData;
            }
            else
            {
                // The fallback wraps a new, empty List<Key16>, so on this path the list written
                // back holds only key 901.
                shapeMetaData = CustomMetaData.CreateNew(false, new List<Key16>());
            }
            if(shapeMetaData != null)
            {
                // The stored value is taken as a List<Key16>, and key 901 is appended. That same
                // list is then wrapped in a new CustomMetaData and written back under the
                // arguments used for reading. AddRange does no duplicate check, so if the list
                // already holds 901 a second copy is added.
                var customMetaData = shapeMetaData.Value as List<Key16>;
                customMetaData.AddRange(new[] {new Key16(901)});
                shapeData.WriteMetaData(Guid.Empty, "428989GCS100000Data42", CustomMetaData.CreateNew(false, customMetaData));
            }

            // IShapeSize - Shape Sizes
            IShapeSize shapeSize = shapeData.GetShapeSizes().FirstOrDefault(x => x.GetSizeRange() == new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            if(shapeSize == null)
            {
                // A new size gets the name Größe 1, IsUserMeasurement false and the range GUID.
                // That GUID must equal the one in the lookup above, or a later lookup with that
                // literal would not find this size and would create another.
                shapeSize = shapeData.CreateAndAddSize("Größe 1");
                shapeSize.SetIsUserMeasurement(false);
                shapeSize.SetSizeRange(new Guid("E909C1CD-1A7F-4B62-93EE-854F2799D2DC"));
            }
            
            // ISingleShapeCollection - Pieces
            if (!shapeSize.GetSingleShapes().Any(x => x.GetSingleShapeKey() == 73904))
            {
                // A new shape gets element key 110, notches (10, 0), input type
                // PointedWithMismatches and a DependingOn key of 0. The new 73905 and 73906 shapes
                // use element keys 120 and 140 and depend on 18024 instead.
                ISingleShape singleShape = shapeData.CreateSingleShape(shapeSize);
                singleShape.SetShapeElementKey(new Key16(110));
                singleShape.SetNotches((short)10, (short)0);
                singleShape.SetInputType(ShapeInputType.PointedWithMismatches);
                singleShape.SetDependingOn(new Key16(0));
                // SetNewShapeElement gives the shape a fresh element, which then receives a mirror
                // type, point keys, collinearity entries and tags. The existing-shape branch
                // instead fetches the current element with GetShapeElement and only adds to it.
                IShapeElement shapeElement = singleShape.SetNewShapeElement();
                shapeElement.SetMirrorType(ShapeMirrorType.NotMirrored);
                // Six point keys, 0 to 5, define the outline. The six lines below run 0→1, 1→2 and
                // so on up to 5→0: each starts where the previous one ends and the last closes
                // back at 0. Adding a point therefore means adding a key here and splitting one
                // line.
                shapeElement.SetPointKeys(new Key16(0), new Key16(1), new Key16(2), new Key16(3), new Key16(4), new Key16(5));

                // Takes the first collinearity key of point 1 whose Key equals 0. If point 1 has
                // no such entry, FirstOrDefault gives default(Key16), and that value is what the
                // three calls below pass on.
                Key16 col = shapeElement.GetPointCollinearityKeyForPoint(new Key16(1)).FirstOrDefault(x => x.Key== 0);

                // Points 6, 7 and 8 are registered with point 1's collinearity key, each with
                // false as the third argument. These points are not part of SetPointKeys above.
                shapeElement.SetPointCollinearityKeyForPoint(new Key16(6), col, false);
                shapeElement.SetPointCollinearityKeyForPoint(new Key16(7), col, false);
                shapeElement.SetPointCollinearityKeyForPoint(new Key16(8), col, false);

                // Six tag keys, 9 to 14, follow straight after the collinear points 6 to 8, so
                // point keys 0 to 14 are used without gaps on a new 73904 shape.
                shapeElement.AddPointTagKeys(new Key16(9), new Key16(10), new Key16(11), new Key16(12), new Key16(13), new Key16(14));

                ITableItemRefShapeLine shapeline;
                // The line table comes from GetContentReference. Each line is created from it,
                // given a curve type, end points, a line type, grading state and min/max
                // behaviour, and appended with AddTableItem.
                var shapelineContent = singleShape.GetContentReference();

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(0));
                shapeline.SetToPointKey(new Key16(1));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                // SetGradingRuleState(true, true, true) and FormulaWillBeGenerated are the same on
                // all six lines of this new shape. Only every second line sets LinePosition
                // RightHalf, starting with 1→2.
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetMinMax(MinMaxBehavior.FormulaWillBeGenerated);
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetLinePosition(LineLocation.RightHalf);
                shapeline.SetFromPointKey(new Key16(1));
                shapeline.SetToPointKey(new Key16(2));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetMinMax(MinMaxBehavior.FormulaWillBeGenerated);
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(2));
                shapeline.SetToPointKey(new Key16(3));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetMinMax(MinMaxBehavior.FormulaWillBeGenerated);
                shapeline.SetFormulaReference(new Key16(343651));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetLinePosition(LineLocation.RightHalf);
                shapeline.SetFromPointKey(new Key16(3));
                shapeline.SetToPointKey(new Key16(4));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetMinMax(MinMaxBehavior.FormulaWillBeGenerated);
                shapeline.SetFormulaReference(new Key16(843599));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(4));
                shapeline.SetToPointKey(new Key16(5));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetMinMax(MinMaxBehavior.FormulaWillBeGenerated);
                shapeline.SetFormulaReference(new Key16(844445));
                shapeline.SetFormulaReference(new Key16(844436));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetLinePosition(LineLocation.RightHalf);
                shapeline.SetFromPointKey(new Key16(5));
                shapeline.SetToPointKey(new Key16(0));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetMinMax(MinMaxBehavior.FormulaWillBeGenerated);
                shapeline.SetFormulaReference(new Key16(141853));
                shapeline.SetFormulaReference(new Key16(800416));
                shapelineContent.AddTableItem(shapeline);
            }
            else
            {
                // For an existing 73904 shape, FirstOrDefault uses the same predicate that the Any
                // test above matched. Its element is extended rather than replaced.
                ISingleShape singleShape = shapeSize.GetSingleShapes().FirstOrDefault(x => x.GetSingleShapeKey() == 73904);
                IShapeElement shapeElement = singleShape.GetShapeElement();
                // In this branch four points, 6 to 9, get point 1's collinearity key, one more
                // than in the new-shape branch. The tag keys therefore start at 10.
                Key16 col = shapeElement.GetPointCollinearityKeyForPoint(new Key16(1)).FirstOrDefault(x => x.Key == 0);
                shapeElement.SetPointCollinearityKeyForPoint(new Key16(6), col, false);
                shapeElement.SetPointCollinearityKeyForPoint(new Key16(7), col, false);
                shapeElement.SetPointCollinearityKeyForPoint(new Key16(8), col, false);
                shapeElement.SetPointCollinearityKeyForPoint(new Key16(9), col, false);

                shapeElement.AddPointTagKeys(new Key16(10), new Key16(11), new Key16(12), new Key16(13));

                var shapelineContent = singleShape.GetContentReference();

                ITableItemRefShapeLine shapeline;
                // The six lines appended here repeat the ring from 0→1 around to 5→0, now with a
                // formula reference on every line and without SetMinMax. Five of those keys are
                // also line keys of the grading items above.
                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(0));
                shapeline.SetToPointKey(new Key16(1));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(144819));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetLinePosition(LineLocation.RightHalf);
                shapeline.SetFromPointKey(new Key16(1));
                shapeline.SetToPointKey(new Key16(2));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(144801));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(2));
                shapeline.SetToPointKey(new Key16(3));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(143651));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetLinePosition(LineLocation.RightHalf);
                shapeline.SetFromPointKey(new Key16(3));
                shapeline.SetToPointKey(new Key16(4));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(144875));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(4));
                shapeline.SetToPointKey(new Key16(5));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(144864));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetLinePosition(LineLocation.RightHalf);
                shapeline.SetFromPointKey(new Key16(5));
                shapeline.SetToPointKey(new Key16(0));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(135594));
                shapelineContent.AddTableItem(shapeline);
            }
            // The second shape is tested by key 73905. When it is missing, it is built from twelve
            // points and twelve lines; when present, it gets four more collinear points, 12 to 15,
            // four tags, 16 to 19, and eight more lines.
            if (!shapeSize.GetSingleShapes().Any(x => x.GetSingleShapeKey() == 73905))
            {
                ISingleShape singleShape = shapeData.CreateSingleShape(shapeSize);
                singleShape.SetShapeElementKey(new Key16(120));
                singleShape.SetNotches((short)10, (short)0);
                singleShape.SetInputType(ShapeInputType.PointedWithMismatches);
                // DependingOn 18024 is shared with a new 73906 shape, whereas a new 73904 shape
                // depends on key 0.
                singleShape.SetDependingOn(new Key16(18024));
                
                IShapeElement shapeElement = singleShape.SetNewShapeElement();
                shapeElement.SetMirrorType(ShapeMirrorType.NotMirrored);
                // Twelve point keys, 0 to 11. The lines below run from 0→1 through 10→11 and close
                // with 11→0, keeping the same ring rule as the first shape.
                shapeElement.SetPointKeys(new Key16(0), new Key16(1), new Key16(2), new Key16(3), new Key16(4), new Key16(5), new Key16(6), new Key16(7), new Key16(8), new Key16(9), new Key16(10), new Key16(11));

                var shapelineContent = singleShape.GetContentReference();
                ITableItemRefShapeLine shapeline;

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(0));
                shapeline.SetToPointKey(new Key16(1));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                // Every line of a new 73905 shape carries a formula reference and none calls
                // SetMinMax. Every line of a new 73904 shape, by contrast, uses
                // FormulaWillBeGenerated.
                shapeline.SetFormulaReference(new Key16(144928));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetLinePosition(LineLocation.RightHalf);
                shapeline.SetFromPointKey(new Key16(1));
                shapeline.SetToPointKey(new Key16(2));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(144939));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(2));
                shapeline.SetToPointKey(new Key16(3));
                shapeline.SetCurveShowArticleRef(true);
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(144950));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetLinePosition(LineLocation.RightHalf);
                shapeline.SetFromPointKey(new Key16(3));
                shapeline.SetToPointKey(new Key16(4));
                shapeline.SetCurveShowArticleRef(true);
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(144906));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(4));
                shapeline.SetToPointKey(new Key16(5));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(144853));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetLinePosition(LineLocation.RightHalf);
                shapeline.SetFromPointKey(new Key16(5));
                shapeline.SetToPointKey(new Key16(6));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(144875));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(6));
                shapeline.SetToPointKey(new Key16(7));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(144886));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetLinePosition(LineLocation.RightHalf);
                shapeline.SetFromPointKey(new Key16(7));
                shapeline.SetToPointKey(new Key16(8));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(144864));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(8));
                shapeline.SetToPointKey(new Key16(9));
                shapeline.SetCurveShowArticleRef(true);
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(145063));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(9));
                shapeline.SetToPointKey(new Key16(10));
                shapeline.SetCurveShowArticleRef(true);
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(152226));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetLinePosition(LineLocation.RightHalf);
                shapeline.SetFromPointKey(new Key16(10));
                shapeline.SetToPointKey(new Key16(11));
                shapeline.SetCurveShowArticleRef(true);
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(152237));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(11));
                shapeline.SetToPointKey(new Key16(0));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(146549));
                shapelineContent.AddTableItem(shapeline);
            }
            else
            {
                // The existing 73905 shape gets collinear points 12 to 15 from point 1's first
                // collinearity entry with Key 0, and tags 16 to 19. Point key 16 is the one its
                // mark-text items point to further down.
                ISingleShape singleShape = shapeSize.GetSingleShapes().FirstOrDefault(x => x.GetSingleShapeKey() == 73905);
                IShapeElement shapeElement = singleShape.GetShapeElement();
                Key16 col = shapeElement.GetPointCollinearityKeyForPoint(new Key16(1)).FirstOrDefault(x => x.Key == 0);
                shapeElement.SetPointCollinearityKeyForPoint(new Key16(12), col, false);
                shapeElement.SetPointCollinearityKeyForPoint(new Key16(13), col, false);
                shapeElement.SetPointCollinearityKeyForPoint(new Key16(14), col, false);
                shapeElement.SetPointCollinearityKeyForPoint(new Key16(15), col, false);

                shapeElement.AddPointTagKeys(new Key16(16), new Key16(17), new Key16(18), new Key16(19));

                var shapelineContent = singleShape.GetContentReference();

                ITableItemRefShapeLine shapeline;
                // Eight lines are appended, from 0→1 around to 7→0. None calls SetMinMax, and each
                // carries one of the formula keys from 146563 to 146660.
                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(0));
                shapeline.SetToPointKey(new Key16(1));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(146596));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetLinePosition(LineLocation.RightHalf);
                shapeline.SetFromPointKey(new Key16(1));
                shapeline.SetToPointKey(new Key16(2));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(146607));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(2));
                shapeline.SetToPointKey(new Key16(3));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(146574));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetLinePosition(LineLocation.RightHalf);
                shapeline.SetFromPointKey(new Key16(3));
                shapeline.SetToPointKey(new Key16(4));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(146618));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(4));
                shapeline.SetToPointKey(new Key16(5));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(146563));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetLinePosition(LineLocation.RightHalf);
                shapeline.SetFromPointKey(new Key16(5));
                shapeline.SetToPointKey(new Key16(6));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(146629));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(6));
                shapeline.SetToPointKey(new Key16(7));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(146649));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetLinePosition(LineLocation.RightHalf);
                shapeline.SetFromPointKey(new Key16(7));
                shapeline.SetToPointKey(new Key16(0));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(146660));
                shapelineContent.AddTableItem(shapeline);
            }

            // The third shape is tested by key 73906. A new one gets ten points and ten lines,
            // five of them hidden; an existing one only receives eight more lines.
            if (!shapeSize.GetSingleShapes().Any(x => x.GetSingleShapeKey() == 73906))
            {
                ISingleShape singleShape = shapeData.CreateSingleShape(shapeSize);
                // A new 73906 shape gets element key 140, the same notches and input type as the
                // others, and DependingOn 18024.
                singleShape.SetShapeElementKey(new Key16(140));
                singleShape.SetNotches((short)10, (short)0);
                singleShape.SetInputType(ShapeInputType.PointedWithMismatches);
                singleShape.SetDependingOn(new Key16(18024));

                IShapeElement shapeElement = singleShape.SetNewShapeElement();
                shapeElement.SetMirrorType(ShapeMirrorType.NotMirrored);
                // Ten point keys, 0 to 9. The lines chain from 0→1 up to 8→9 and close with 9→0.
                shapeElement.SetPointKeys(new Key16(0), new Key16(1), new Key16(2), new Key16(3), new Key16(4), new Key16(5), new Key16(6), new Key16(7), new Key16(8), new Key16(9));

                var shapelineContent = singleShape.GetContentReference();
                ITableItemRefShapeLine shapeline;

                //Hidden line
                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(0));
                shapeline.SetToPointKey(new Key16(1));
                // SetCurveHidden(true) marks five of the ten lines: 0→1, 3→4, 5→6, 7→8 and 9→0.
                // From 3→4 on, hidden and visible lines alternate. Only visible lines set
                // LinePosition RightHalf, except 1→2, which sets neither.
                shapeline.SetCurveHidden(true);
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                // The formula keys of this shape rise from 150352 to 150496 in line order, a block
                // of numbers used nowhere else in this method.
                shapeline.SetFormulaReference(new Key16(150352));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(1));
                shapeline.SetToPointKey(new Key16(2));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(150363));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetLinePosition(LineLocation.RightHalf);
                shapeline.SetFromPointKey(new Key16(2));
                shapeline.SetToPointKey(new Key16(3));
                // This is the only line of a new 73906 shape with SetCurveShowArticleRef(true).
                shapeline.SetCurveShowArticleRef(true);
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(150374));
                shapelineContent.AddTableItem(shapeline);

                //Hidden line
                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(3));
                shapeline.SetToPointKey(new Key16(4));
                shapeline.SetCurveHidden(true);
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(150397));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetLinePosition(LineLocation.RightHalf);
                shapeline.SetFromPointKey(new Key16(4));
                shapeline.SetToPointKey(new Key16(5));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(150419));
                shapelineContent.AddTableItem(shapeline);

                //Hidden line
                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(5));
                shapeline.SetToPointKey(new Key16(6));
                shapeline.SetCurveHidden(true);
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(150430));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetLinePosition(LineLocation.RightHalf);
                shapeline.SetFromPointKey(new Key16(6));
                shapeline.SetToPointKey(new Key16(7));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(150452));
                shapelineContent.AddTableItem(shapeline);

                //Hidden line
                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(7));
                shapeline.SetToPointKey(new Key16(8));
                shapeline.SetCurveHidden(true);
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(150463));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetLinePosition(LineLocation.RightHalf);
                shapeline.SetFromPointKey(new Key16(8));
                shapeline.SetToPointKey(new Key16(9));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(150485));
                shapelineContent.AddTableItem(shapeline);

                //Hidden line
                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(9));
                shapeline.SetToPointKey(new Key16(0));
                shapeline.SetCurveHidden(true);
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(150496));
                shapelineContent.AddTableItem(shapeline);
            }
            else
            {
                // The existing 73906 shape only gets eight more lines; no points, collinearity
                // entries or tags are added to its element here. The first, hidden line starts at
                // point 10, and the chain then runs from 0→1 through 6→7.
                ISingleShape singleShape = shapeSize.GetSingleShapes().FirstOrDefault(x => x.GetSingleShapeKey() == 73906);

                var shapelineContent = singleShape.GetContentReference();

                ITableItemRefShapeLine shapeline;
                //Hidden line
                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(10));
                shapeline.SetToPointKey(new Key16(0));
                shapeline.SetCurveHidden(true);
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                // Seven of the eight formula keys here, all but 146640, are keys that the
                // existing-73905 branch above gives to its lines.
                shapeline.SetFormulaReference(new Key16(146640));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetLinePosition(LineLocation.RightHalf);
                shapeline.SetFromPointKey(new Key16(0));
                shapeline.SetToPointKey(new Key16(1));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(146596));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(1));
                shapeline.SetToPointKey(new Key16(2));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(146618));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetLinePosition(LineLocation.RightHalf);
                shapeline.SetFromPointKey(new Key16(2));
                shapeline.SetToPointKey(new Key16(3));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(146629));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(3));
                shapeline.SetToPointKey(new Key16(4));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(146607));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetLinePosition(LineLocation.RightHalf);
                shapeline.SetFromPointKey(new Key16(4));
                shapeline.SetToPointKey(new Key16(5));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(146563));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetFromPointKey(new Key16(5));
                shapeline.SetToPointKey(new Key16(6));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(146649));
                shapelineContent.AddTableItem(shapeline);

                shapeline = shapelineContent.CreateTableItem();
                shapeline.SetCurveType(ShapeCurveType.Rectilinear);
                shapeline.SetLinePosition(LineLocation.RightHalf);
                shapeline.SetFromPointKey(new Key16(6));
                shapeline.SetToPointKey(new Key16(7));
                shapeline.SetMainLineType(ShapeMainLineType.Full);
                shapeline.SetGradingRuleState(true, true, true);
                shapeline.SetFormulaReference(new Key16(146660));
                shapelineContent.AddTableItem(shapeline);
            }

            // Shape marks go into the table from GetContent. This is a separate table from the
            // line table of GetContentReference and the text table of GetMarkTextContent used
            // further down.
            ITableItemRefShapeMark shapeMark;
            if (!shapeSize.GetSingleShapes().Any(x => x.GetSingleShapeKey() == 73904))
            {

                // When key 73904 is not found, CreateSingleShape is called on shapeSize and the
                // mark table of the returned shape is filled. Each later section uses the same
                // test-then-create pattern for its own table.
                ISingleShape singleShape = shapeData.CreateSingleShape(shapeSize);
                var markContent = singleShape.GetContent();
                shapeMark = markContent.CreateTableItem();
                // The four marks on points 6, 7, 8 and 9 share sheet key 10142, the content
                // ZENROVIA3, line type CurveControl, Mark_ProtectionStandard, OutsideLeft and the
                // left side. They differ only in their point and in the segment calls that follow
                // GeneratePiece.
                shapeMark.SetPointKey(new Key16(6));
                shapeMark.SetShapeSheetReference(new Key16(10142));
                shapeMark.SetMirrorType(ShapeMirrorType.NotMirrored);
                shapeMark.SetMarkContent("ZENROVIA3");
                shapeMark.SetLineType(MarkContentKind.CurveControl);
                shapeMark.SetMarkKind(ShapeMarkKind.Mark_ProtectionStandard);
                shapeMark.SetLinePosition(ShapeMarkLinePos.OutsideLeft);
                shapeMark.SetShapeSide(ShapeSide.Left);
                // GeneratePiece always comes first. After it, the first mark calls EditSegment and
                // SetDefaultMarkSegmentSecond, the two middle marks add
                // SetDefaultMarkSegmentThird, and the last mark skips both EditSegment and the
                // third segment.
                shapeMark.GeneratePiece();
                shapeMark.EditSegment();
                shapeMark.SetDefaultMarkSegmentSecond();
                markContent.AddTableItem(shapeMark);

                shapeMark = markContent.CreateTableItem();
                shapeMark.SetPointKey(new Key16(7));
                shapeMark.SetShapeSheetReference(new Key16(10142));
                shapeMark.SetMirrorType(ShapeMirrorType.NotMirrored);
                shapeMark.SetMarkContent("ZENROVIA3");
                shapeMark.SetLineType(MarkContentKind.CurveControl);
                shapeMark.SetMarkKind(ShapeMarkKind.Mark_ProtectionStandard);
                shapeMark.SetLinePosition(ShapeMarkLinePos.OutsideLeft);
                shapeMark.SetShapeSide(ShapeSide.Left);
                shapeMark.GeneratePiece();
                shapeMark.EditSegment();
                shapeMark.SetDefaultMarkSegmentSecond();
                shapeMark.SetDefaultMarkSegmentThird();
                markContent.AddTableItem(shapeMark);

                shapeMark = markContent.CreateTableItem();
                shapeMark.SetPointKey(new Key16(8));
                shapeMark.SetShapeSheetReference(new Key16(10142));
                shapeMark.SetMirrorType(ShapeMirrorType.NotMirrored);
                shapeMark.SetMarkContent("ZENROVIA3");
                shapeMark.SetLineType(MarkContentKind.CurveControl);
                shapeMark.SetMarkKind(ShapeMarkKind.Mark_ProtectionStandard);
                shapeMark.SetLinePosition(ShapeMarkLinePos.OutsideLeft);
                shapeMark.SetShapeSide(ShapeSide.Left);
                shapeMark.GeneratePiece();
                shapeMark.EditSegment();
                shapeMark.SetDefaultMarkSegmentSecond();
                shapeMark.SetDefaultMarkSegmentThird();
                markContent.AddTableItem(shapeMark);

                shapeMark = markContent.CreateTableItem();
                shapeMark.SetPointKey(new Key16(9));
                shapeMark.SetShapeSheetReference(new Key16(10142));
                shapeMark.SetMirrorType(ShapeMirrorType.NotMirrored);
                shapeMark.SetMarkContent("ZENROVIA3");
                shapeMark.SetLineType(MarkContentKind.CurveControl);
                shapeMark.SetMarkKind(ShapeMarkKind.Mark_ProtectionStandard);
                shapeMark.SetLinePosition(ShapeMarkLinePos.OutsideLeft);
                shapeMark.SetShapeSide(ShapeSide.Left);
                shapeMark.GeneratePiece();
                shapeMark.SetDefaultMarkSegmentSecond();
                markContent.AddTableItem(shapeMark);
            }
            else
            {
                // For an existing shape the marks sit on points 11 to 14 and follow the same
                // segment pattern: the first edits and sets the second segment, the middle two
                // also set the third, and the last sets only the second.
                var singleShape = shapeSize.GetSingleShapes().FirstOrDefault(x => x.GetSingleShapeKey() == 73904);
                IShapeElement shapeElement = singleShape.GetShapeElement();
                shapeElement.AddPointTagKeys(new Key16(10), new Key16(11), new Key16(12));

                var markContent = singleShape.GetContent();

                shapeMark = markContent.CreateTableItem();
                shapeMark.SetPointKey(new Key16(11));
                shapeMark.SetShapeSheetReference(new Key16(10142));
                shapeMark.SetMirrorType(ShapeMirrorType.NotMirrored);
                shapeMark.SetMarkContent("ZENROVIA3");
                shapeMark.SetLineType(MarkContentKind.CurveControl);
                shapeMark.SetMarkKind(ShapeMarkKind.Mark_ProtectionStandard);
                shapeMark.SetLinePosition(ShapeMarkLinePos.OutsideLeft);
                shapeMark.SetShapeSide(ShapeSide.Left);
                shapeMark.GeneratePiece();
                shapeMark.EditSegment();
                shapeMark.SetDefaultMarkSegmentSecond();
                markContent.AddTableItem(shapeMark);

                shapeMark = markContent.CreateTableItem();
                shapeMark.SetPointKey(new Key16(12));
                shapeMark.SetShapeSheetReference(new Key16(10142));
                shapeMark.SetMirrorType(ShapeMirrorType.NotMirrored);
                shapeMark.SetMarkContent("ZENROVIA3");
                shapeMark.SetLineType(MarkContentKind.CurveControl);
                shapeMark.SetMarkKind(ShapeMarkKind.Mark_ProtectionStandard);
                shapeMark.SetLinePosition(ShapeMarkLinePos.OutsideLeft);
                shapeMark.SetShapeSide(ShapeSide.Left);
                shapeMark.GeneratePiece();
                shapeMark.EditSegment();
                shapeMark.SetDefaultMarkSegmentSecond();
                shapeMark.SetDefaultMarkSegmentThird();
                markContent.AddTableItem(shapeMark);

                shapeMark = markContent.CreateTableItem();
                shapeMark.SetPointKey(new Key16(13));
                shapeMark.SetShapeSheetReference(new Key16(10142));
                shapeMark.SetMirrorType(ShapeMirrorType.NotMirrored);
                shapeMark.SetMarkContent("ZENROVIA3");
                shapeMark.SetLineType(MarkContentKind.CurveControl);
                shapeMark.SetMarkKind(ShapeMarkKind.Mark_ProtectionStandard);
                shapeMark.SetLinePosition(ShapeMarkLinePos.OutsideLeft);
                shapeMark.SetShapeSide(ShapeSide.Left);
                shapeMark.GeneratePiece();
                shapeMark.EditSegment();
                shapeMark.SetDefaultMarkSegmentSecond();
                shapeMark.SetDefaultMarkSegmentThird();
                markContent.AddTableItem(shapeMark);

                shapeMark = markContent.CreateTableItem();
                shapeMark.SetPointKey(new Key16(14));
                shapeMark.SetShapeSheetReference(new Key16(10142));
                shapeMark.SetMirrorType(ShapeMirrorType.NotMirrored);
                shapeMark.SetMarkContent("ZENROVIA3");
                shapeMark.SetLineType(MarkContentKind.CurveControl);
                shapeMark.SetMarkKind(ShapeMarkKind.Mark_ProtectionStandard);
                shapeMark.SetLinePosition(ShapeMarkLinePos.OutsideLeft);
                shapeMark.SetShapeSide(ShapeSide.Left);
                shapeMark.GeneratePiece();
                shapeMark.SetDefaultMarkSegmentSecond();
                markContent.AddTableItem(shapeMark);
            }
            
            //Protectionrow 1 (down)
            if (!shapeSize.GetSingleShapes().Any(x => x.GetSingleShapeKey() == 73904))
            {
                // Each protection-row section writes one entry into row table 1 and one into row
                // table 2 of the shape. For 73904, row 1 is Ease and row 2 is SewnWithStaple in
                // both branches.
                ISingleShape singleShape = shapeData.CreateSingleShape(shapeSize);
                var protectRow1Content = singleShape.GetContentProtectionRow1();
                ITableItemProtectionRow1 protectionRow1 = protectRow1Content.CreateTableItem();
                protectionRow1.SetType1(NotchesPropertiesType1.Ease);
                protectionRow1.SetConstructionLine(true);
                protectionRow1.SetOrdinalNumber(0);
                protectionRow1.SetInseamPoint(ShapeInseamInfo.Unknown);
                protectionRow1.SetShieldType(ShapeProtectionLineShield.NoShield);
                protectionRow1.SetConstructionLine(false);
                protectionRow1.SetIsFromFormula(false);
                protectionRow1.SetFormula(String.Empty);
                // Positions are set to (0, 0) in the new-shape branches. The existing-shape row-1
                // entries set no position, mirror type, ordinal number or inseam point, and keep
                // whatever CreateTableItem gives them.
                protectionRow1.SetPositionX(0);
                protectionRow1.SetPositionY(0);
                protectionRow1.SetMirrorType(ShapeMirrorType.NotMirrored);
                protectRow1Content.AddTableItem(protectionRow1);

                var protectRow2Content = singleShape.GetContentProtectionRow2();
                ITableItemProtectionRow2 protectionRow2 = protectRow2Content.CreateTableItem();
                protectionRow2.SetType2(NotchesPropertiesType2.SewnWithStaple);
                protectionRow2.SetShieldType(ShapeProtectionLineShield.NoShield);
                protectionRow2.SetConstructionLine(false);
                protectionRow2.SetPositionX(0);
                protectionRow2.SetPositionY(0);
                protectionRow2.SetMirrorType(ShapeMirrorType.NotMirrored);
                protectRow2Content.AddTableItem(protectionRow2);
            }
            else
            {
                var shape = shapeSize.GetSingleShapes().FirstOrDefault(x => x.GetSingleShapeKey() == 73904);
                var protectRow1Content = shape.GetContentProtectionRow1();
                var protectRow1 = protectRow1Content.CreateTableItem();
                protectRow1.SetType1(NotchesPropertiesType1.Ease);
                // Only the existing-shape branch shields row 1 for the needle; the new 73904
                // shape's row 1 gets NoShield.
                protectRow1.SetShieldType(ShapeProtectionLineShield.ShieldForNeedle);
                protectRow1.SetConstructionLine(false);
                protectRow1.SetIsFromFormula(false);
                protectRow1.SetFormula(string.Empty);

                protectRow1Content.AddTableItem(protectRow1);
                
                var protectRow2Content = shape.GetContentProtectionRow2();
                var protectRow2 = protectRow2Content.CreateTableItem();
                protectRow2.SetType2(NotchesPropertiesType2.SewnWithStaple);
                protectRow2.SetShieldType(ShapeProtectionLineShield.NoShield);
                protectRow2.SetConstructionLine(false);
                protectRow2.SetPositionX(0);
                protectRow2.SetPositionY(0);
                protectRow2.SetMirrorType(ShapeMirrorType.NotMirrored);
                protectRow2Content.AddTableItem(protectRow2);
            }

            //Protectionrow 2 (up)
            if (!shapeSize.GetSingleShapes().Any(x => x.GetSingleShapeKey() == 73905))
            {
                ISingleShape singleShape = shapeData.CreateSingleShape(shapeSize);
                var protectRow1Content = singleShape.GetContentProtectionRow1();
                ITableItemProtectionRow1 protectionRow1 = protectRow1Content.CreateTableItem();
                protectionRow1.SetType1(NotchesPropertiesType1.Ease);
                protectionRow1.SetConstructionLine(false);
                protectionRow1.SetOrdinalNumber(0);
                protectionRow1.SetInseamPoint(ShapeInseamInfo.Unknown);
                protectionRow1.SetIsFromFormula(false);
                protectionRow1.SetFormula(String.Empty);
                protectionRow1.SetPositionX(0);
                protectionRow1.SetPositionY(0);
                protectionRow1.SetShieldType(ShapeProtectionLineShield.NoShield);
                protectionRow1.SetConstructionLine(false);
                protectionRow1.SetMirrorType(ShapeMirrorType.NotMirrored);
                protectRow1Content.AddTableItem(protectionRow1);

                var protectRow2Content = singleShape.GetContentProtectionRow2();
                ITableItemProtectionRow2 protectionRow2 = protectRow2Content.CreateTableItem();
                protectionRow2.SetType2(NotchesPropertiesType2.NonSewn);
                protectionRow2.SetShieldType(ShapeProtectionLineShield.NoShield);
                protectionRow2.SetConstructionLine(false);
                protectionRow2.SetPositionX(0);
                protectionRow2.SetPositionY(0);
                protectionRow2.SetMirrorType(ShapeMirrorType.NotMirrored);
                protectRow2Content.AddTableItem(protectionRow2);
            }
            else
            {
                var shape = shapeSize.GetSingleShapes().FirstOrDefault(x => x.GetSingleShapeKey() == 73905);
                var protectRow1Content = shape.GetContentProtectionRow1();
                var protectRow1 = protectRow1Content.CreateTableItem();
                protectRow1.SetType1(NotchesPropertiesType1.Ease);
                protectRow1.SetConstructionLine(true);
                protectRow1.SetShieldType(ShapeProtectionLineShield.NoShield);
                protectRow1.SetConstructionLine(false);
                protectRow1.SetIsFromFormula(false);
                protectRow1.SetFormula(string.Empty);

                protectRow1Content.AddTableItem(protectRow1);

                var protectRow2Content = shape.GetContentProtectionRow2();
                var protectRow2 = protectRow2Content.CreateTableItem();
                protectRow2.SetType2(NotchesPropertiesType2.SewnWithStaple);
                protectRow2.SetShieldType(ShapeProtectionLineShield.ShieldForNeedle);
                protectRow2.SetConstructionLine(false);
                protectRow2.SetPositionX(0);
                protectRow2.SetPositionY(0);
                protectRow2.SetMirrorType(ShapeMirrorType.NotMirrored);
                protectRow2Content.AddTableItem(protectRow2);
            }

            if (!shapeSize.GetSingleShapes().Any(x => x.GetSingleShapeKey() == 73906))
            {
                ISingleShape singleShape = shapeData.CreateSingleShape(shapeSize);
                var protectRow1Content = singleShape.GetContentProtectionRow1();
                ITableItemProtectionRow1 protectionRow1 = protectRow1Content.CreateTableItem();
                protectionRow1.SetType1(NotchesPropertiesType1.Ease);
                protectionRow1.SetOrdinalNumber(0);
                protectionRow1.SetInseamPoint(ShapeInseamInfo.Unknown);
                // A new 73906 shape's row 1 is the only row-1 entry in these sections that is left
                // with ConstructionLine true, here together with ShieldForNeedle. Its row 2 is
                // NonSewn.
                protectionRow1.SetShieldType(ShapeProtectionLineShield.ShieldForNeedle);
                protectionRow1.SetConstructionLine(true);
                protectionRow1.SetIsFromFormula(false);
                protectionRow1.SetFormula(String.Empty);
                protectionRow1.SetPositionX(0);
                protectionRow1.SetPositionY(0);
                protectionRow1.SetMirrorType(ShapeMirrorType.NotMirrored);
                protectRow1Content.AddTableItem(protectionRow1);

                var protectRow2Content = singleShape.GetContentProtectionRow2();
                ITableItemProtectionRow2 protectionRow2 = protectRow2Content.CreateTableItem();
                protectionRow2.SetType2(NotchesPropertiesType2.NonSewn);
                protectionRow2.SetShieldType(ShapeProtectionLineShield.NoShield);
                protectionRow2.SetConstructionLine(false);
                protectionRow2.SetPositionX(0);
                protectionRow2.SetPositionY(0);
                protectionRow2.SetMirrorType(ShapeMirrorType.NotMirrored);
                protectRow2Content.AddTableItem(protectionRow2);
            }
            else
            {
                var shape = shapeSize.GetSingleShapes().FirstOrDefault(x => x.GetSingleShapeKey() == 73906);
                var protectRow1Content = shape.GetContentProtectionRow1();
                var protectRow1 = protectRow1Content.CreateTableItem();
                protectRow1.SetType1(NotchesPropertiesType1.Ease);
                protectRow1.SetShieldType(ShapeProtectionLineShield.ShieldForNeedle);
                protectRow1.SetConstructionLine(false);
                protectRow1.SetIsFromFormula(false);
                protectRow1.SetFormula(string.Empty);

                protectRow1Content.AddTableItem(protectRow1);

                var protectRow2Content = shape.GetContentProtectionRow2();
                var protectRow2 = protectRow2Content.CreateTableItem();
                // The existing 73906 branch writes both rows with exactly the same settings as the
                // existing 73904 branch, entry for entry.
                protectRow2.SetType2(NotchesPropertiesType2.SewnWithStaple);
                protectRow2.SetShieldType(ShapeProtectionLineShield.NoShield);
                protectRow2.SetConstructionLine(false);
                protectRow2.SetPositionX(0);
                protectRow2.SetPositionY(0);
                protectRow2.SetMirrorType(ShapeMirrorType.NotMirrored);
                protectRow2Content.AddTableItem(protectRow2);
            }


            ITableItemRefShapeMark itemRefShapeMark;
            if (!shapeSize.GetSingleShapes().Any(x => x.GetSingleShapeKey() == 73904))
            {
                ISingleShape singleShape = shapeData.CreateSingleShape(shapeSize);
                // Mark texts come from GetMarkTextContent. A first Text-kind item carries the
                // visible content, here "5" at figure position (80, 380) with sheet key 66254. It
                // is followed by four Point-kind items anchored to one point key.
                var markContent = singleShape.GetMarkTextContent();
                itemRefShapeMark = markContent.CreateTableItem();
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Text);
                itemRefShapeMark.SetPositionForFigure(new Position<double>(80.0, 380.0));
                itemRefShapeMark.SetMarkContent("5");
                itemRefShapeMark.SetShapeSheetReference(new Key16(66254));
                markContent.AddTableItem(itemRefShapeMark);

                itemRefShapeMark = markContent.CreateTableItem();
                // The four Point-kind items are identical: point 1, Mark_Text, centred line
                // position and alignment, figure position (20, 75), text size (30, 20), sheet key
                // 62417, and line spacing and blanks of 0. Changing one of them leaves the other
                // three as they were.
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Point);
                itemRefShapeMark.SetPointKey(new Key16(1));
                itemRefShapeMark.SetMarkKind(ShapeMarkKind.Mark_Text);
                itemRefShapeMark.SetMarkLinePosition(ShapeMarkLinePos.Center);
                // Figure position is a Position<double> while text size is a Position<int>. The
                // int literals 20 and 75 convert to double implicitly, but a fractional text size
                // would not compile.
                itemRefShapeMark.SetPositionForFigure(new Position<double>(20, 75));
                itemRefShapeMark.SetTextSize(new Position<int>(30, 20));
                itemRefShapeMark.SetShapeSheetReference(new Key16(62417));
                itemRefShapeMark.SetHorizontalAlignment(HorizontalTextAlignment.Center);
                itemRefShapeMark.SetVerticalAlignment(VerticalTextAlignment.Center);
                itemRefShapeMark.SetMarkLineSpacing((byte) 0);
                itemRefShapeMark.SetMarkLineBlanks((byte) 0);
                markContent.AddTableItem(itemRefShapeMark);

                itemRefShapeMark = markContent.CreateTableItem();
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Point);
                itemRefShapeMark.SetPointKey(new Key16(1));
                itemRefShapeMark.SetMarkKind(ShapeMarkKind.Mark_Text);
                itemRefShapeMark.SetMarkLinePosition(ShapeMarkLinePos.Center);
                itemRefShapeMark.SetPositionForFigure(new Position<double>(20, 75));
                itemRefShapeMark.SetTextSize(new Position<int>(30, 20));
                itemRefShapeMark.SetShapeSheetReference(new Key16(62417));
                itemRefShapeMark.SetHorizontalAlignment(HorizontalTextAlignment.Center);
                itemRefShapeMark.SetVerticalAlignment(VerticalTextAlignment.Center);
                itemRefShapeMark.SetMarkLineSpacing((byte) 0);
                itemRefShapeMark.SetMarkLineBlanks((byte) 0);
                markContent.AddTableItem(itemRefShapeMark);

                itemRefShapeMark = markContent.CreateTableItem();
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Point);
                itemRefShapeMark.SetPointKey(new Key16(1));
                itemRefShapeMark.SetMarkKind(ShapeMarkKind.Mark_Text);
                itemRefShapeMark.SetMarkLinePosition(ShapeMarkLinePos.Center);
                itemRefShapeMark.SetPositionForFigure(new Position<double>(20, 75));
                itemRefShapeMark.SetTextSize(new Position<int>(30, 20));
                itemRefShapeMark.SetShapeSheetReference(new Key16(62417));
                itemRefShapeMark.SetHorizontalAlignment(HorizontalTextAlignment.Center);
                itemRefShapeMark.SetVerticalAlignment(VerticalTextAlignment.Center);
                itemRefShapeMark.SetMarkLineSpacing((byte) 0);
                itemRefShapeMark.SetMarkLineBlanks((byte) 0);
                markContent.AddTableItem(itemRefShapeMark);

                itemRefShapeMark = markContent.CreateTableItem();
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Point);
                itemRefShapeMark.SetPointKey(new Key16(1));
                itemRefShapeMark.SetMarkKind(ShapeMarkKind.Mark_Text);
                itemRefShapeMark.SetMarkLinePosition(ShapeMarkLinePos.Center);
                itemRefShapeMark.SetPositionForFigure(new Position<double>(20, 75));
                itemRefShapeMark.SetTextSize(new Position<int>(30, 20));
                itemRefShapeMark.SetShapeSheetReference(new Key16(62417));
                itemRefShapeMark.SetHorizontalAlignment(HorizontalTextAlignment.Center);
                itemRefShapeMark.SetVerticalAlignment(VerticalTextAlignment.Center);
                itemRefShapeMark.SetMarkLineSpacing((byte) 0);
                itemRefShapeMark.SetMarkLineBlanks((byte) 0);
                markContent.AddTableItem(itemRefShapeMark);
            }
            else
            {
                // The point items of an existing shape point at key 11 instead of 1; key 11 is one
                // of the tags added to its element in this method.
                var singleShape = shapeSize.GetSingleShapes().FirstOrDefault(x => x.GetSingleShapeKey() == 73904);
                IShapeElement shapeElement = singleShape.GetShapeElement();
                shapeElement.AddPointTagKeys(new Key16(10), new Key16(11), new Key16(12));

                var markContent = singleShape.GetMarkTextContent();

                itemRefShapeMark = markContent.CreateTableItem();
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Text);
                itemRefShapeMark.SetPositionForFigure(new Position<double>(80.0, 380.0));
                itemRefShapeMark.SetMarkContent("5");
                itemRefShapeMark.SetShapeSheetReference(new Key16(66254));
                markContent.AddTableItem(itemRefShapeMark);

                itemRefShapeMark = markContent.CreateTableItem();
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Point);
                itemRefShapeMark.SetPointKey(new Key16(11));
                itemRefShapeMark.SetMarkKind(ShapeMarkKind.Mark_Text);
                itemRefShapeMark.SetMarkLinePosition(ShapeMarkLinePos.Center);
                itemRefShapeMark.SetPositionForFigure(new Position<double>(20, 75));
                itemRefShapeMark.SetTextSize(new Position<int>(30, 20));
                itemRefShapeMark.SetShapeSheetReference(new Key16(62417));
                itemRefShapeMark.SetHorizontalAlignment(HorizontalTextAlignment.Center);
                itemRefShapeMark.SetVerticalAlignment(VerticalTextAlignment.Center);
                itemRefShapeMark.SetMarkLineSpacing((byte)0);
                itemRefShapeMark.SetMarkLineBlanks((byte)0);
                markContent.AddTableItem(itemRefShapeMark);

                itemRefShapeMark = markContent.CreateTableItem();
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Point);
                itemRefShapeMark.SetPointKey(new Key16(11));
                itemRefShapeMark.SetMarkKind(ShapeMarkKind.Mark_Text);
                itemRefShapeMark.SetMarkLinePosition(ShapeMarkLinePos.Center);
                itemRefShapeMark.SetPositionForFigure(new Position<double>(20, 75));
                itemRefShapeMark.SetTextSize(new Position<int>(30, 20));
                itemRefShapeMark.SetShapeSheetReference(new Key16(62417));
                itemRefShapeMark.SetHorizontalAlignment(HorizontalTextAlignment.Center);
                itemRefShapeMark.SetVerticalAlignment(VerticalTextAlignment.Center);
                itemRefShapeMark.SetMarkLineSpacing((byte)0);
                itemRefShapeMark.SetMarkLineBlanks((byte)0);
                markContent.AddTableItem(itemRefShapeMark);
                
                itemRefShapeMark = markContent.CreateTableItem();
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Point);
                itemRefShapeMark.SetPointKey(new Key16(11));
                itemRefShapeMark.SetMarkKind(ShapeMarkKind.Mark_Text);
                itemRefShapeMark.SetMarkLinePosition(ShapeMarkLinePos.Center);
                itemRefShapeMark.SetPositionForFigure(new Position<double>(20, 75));
                itemRefShapeMark.SetTextSize(new Position<int>(30, 20));
                itemRefShapeMark.SetShapeSheetReference(new Key16(62417));
                itemRefShapeMark.SetHorizontalAlignment(HorizontalTextAlignment.Center);
                itemRefShapeMark.SetVerticalAlignment(VerticalTextAlignment.Center);
                itemRefShapeMark.SetMarkLineSpacing((byte)0);
                itemRefShapeMark.SetMarkLineBlanks((byte)0);
                markContent.AddTableItem(itemRefShapeMark);

                itemRefShapeMark = markContent.CreateTableItem();
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Point);
                itemRefShapeMark.SetPointKey(new Key16(11));
                itemRefShapeMark.SetMarkKind(ShapeMarkKind.Mark_Text);
                itemRefShapeMark.SetMarkLinePosition(ShapeMarkLinePos.Center);
                itemRefShapeMark.SetPositionForFigure(new Position<double>(20, 75));
                itemRefShapeMark.SetTextSize(new Position<int>(30, 20));
                itemRefShapeMark.SetShapeSheetReference(new Key16(62417));
                itemRefShapeMark.SetHorizontalAlignment(HorizontalTextAlignment.Center);
                itemRefShapeMark.SetVerticalAlignment(VerticalTextAlignment.Center);
                itemRefShapeMark.SetMarkLineSpacing((byte)0);
                itemRefShapeMark.SetMarkLineBlanks((byte)0);
                markContent.AddTableItem(itemRefShapeMark);
            }

            // Shape 73905's text item is "7" with sheet key 145759. Its point items anchor to
            // point 2 when the shape is new and to point 16 when it exists, with the same size,
            // alignment and spacing as the 73904 items.
            if (!shapeSize.GetSingleShapes().Any(x => x.GetSingleShapeKey() == 73905))
            {
                ISingleShape singleShape = shapeData.CreateSingleShape(shapeSize);
                var markContent = singleShape.GetMarkTextContent();
                itemRefShapeMark = markContent.CreateTableItem();
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Text);
                itemRefShapeMark.SetPositionForFigure(new Position<double>(80.0, 380.0));
                itemRefShapeMark.SetMarkContent("7");
                itemRefShapeMark.SetShapeSheetReference(new Key16(145759));
                markContent.AddTableItem(itemRefShapeMark);

                itemRefShapeMark = markContent.CreateTableItem();
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Point);
                itemRefShapeMark.SetPointKey(new Key16(2));
                itemRefShapeMark.SetMarkKind(ShapeMarkKind.Mark_Text);
                itemRefShapeMark.SetMarkLinePosition(ShapeMarkLinePos.Center);
                itemRefShapeMark.SetPositionForFigure(new Position<double>(20, 75));
                itemRefShapeMark.SetTextSize(new Position<int>(30, 20));
                itemRefShapeMark.SetShapeSheetReference(new Key16(62417));
                itemRefShapeMark.SetHorizontalAlignment(HorizontalTextAlignment.Center);
                itemRefShapeMark.SetVerticalAlignment(VerticalTextAlignment.Center);
                itemRefShapeMark.SetMarkLineSpacing((byte) 0);
                itemRefShapeMark.SetMarkLineBlanks((byte) 0);
                markContent.AddTableItem(itemRefShapeMark);

                itemRefShapeMark = markContent.CreateTableItem();
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Point);
                itemRefShapeMark.SetPointKey(new Key16(2));
                itemRefShapeMark.SetMarkKind(ShapeMarkKind.Mark_Text);
                itemRefShapeMark.SetMarkLinePosition(ShapeMarkLinePos.Center);
                itemRefShapeMark.SetPositionForFigure(new Position<double>(20, 75));
                itemRefShapeMark.SetTextSize(new Position<int>(30, 20));
                itemRefShapeMark.SetShapeSheetReference(new Key16(62417));
                itemRefShapeMark.SetHorizontalAlignment(HorizontalTextAlignment.Center);
                itemRefShapeMark.SetVerticalAlignment(VerticalTextAlignment.Center);
                itemRefShapeMark.SetMarkLineSpacing((byte) 0);
                itemRefShapeMark.SetMarkLineBlanks((byte) 0);
                markContent.AddTableItem(itemRefShapeMark);

                itemRefShapeMark = markContent.CreateTableItem();
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Point);
                itemRefShapeMark.SetPointKey(new Key16(2));
                itemRefShapeMark.SetMarkKind(ShapeMarkKind.Mark_Text);
                itemRefShapeMark.SetMarkLinePosition(ShapeMarkLinePos.Center);
                itemRefShapeMark.SetPositionForFigure(new Position<double>(20, 75));
                itemRefShapeMark.SetTextSize(new Position<int>(30, 20));
                itemRefShapeMark.SetShapeSheetReference(new Key16(62417));
                itemRefShapeMark.SetHorizontalAlignment(HorizontalTextAlignment.Center);
                itemRefShapeMark.SetVerticalAlignment(VerticalTextAlignment.Center);
                itemRefShapeMark.SetMarkLineSpacing((byte) 0);
                itemRefShapeMark.SetMarkLineBlanks((byte) 0);
                markContent.AddTableItem(itemRefShapeMark);

                itemRefShapeMark = markContent.CreateTableItem();
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Point);
                itemRefShapeMark.SetPointKey(new Key16(2));
                itemRefShapeMark.SetMarkKind(ShapeMarkKind.Mark_Text);
                itemRefShapeMark.SetMarkLinePosition(ShapeMarkLinePos.Center);
                itemRefShapeMark.SetPositionForFigure(new Position<double>(20, 75));
                itemRefShapeMark.SetTextSize(new Position<int>(30, 20));
                itemRefShapeMark.SetShapeSheetReference(new Key16(62417));
                itemRefShapeMark.SetHorizontalAlignment(HorizontalTextAlignment.Center);
                itemRefShapeMark.SetVerticalAlignment(VerticalTextAlignment.Center);
                itemRefShapeMark.SetMarkLineSpacing((byte) 0);
                itemRefShapeMark.SetMarkLineBlanks((byte) 0);
                markContent.AddTableItem(itemRefShapeMark);
            }
            else
            {
                var singleShape = shapeSize.GetSingleShapes().FirstOrDefault(x => x.GetSingleShapeKey() == 73905);
                IShapeElement shapeElement = singleShape.GetShapeElement();
                shapeElement.AddPointTagKeys(new Key16(16), new Key16(17), new Key16(18), new Key16(19));

                var markContent = singleShape.GetMarkTextContent();

                itemRefShapeMark = markContent.CreateTableItem();
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Text);
                itemRefShapeMark.SetPositionForFigure(new Position<double>(80.0, 380.0));
                itemRefShapeMark.SetMarkContent("7");
                itemRefShapeMark.SetShapeSheetReference(new Key16(145759));
                markContent.AddTableItem(itemRefShapeMark);

                itemRefShapeMark = markContent.CreateTableItem();
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Point);
                itemRefShapeMark.SetPointKey(new Key16(16));
                itemRefShapeMark.SetMarkKind(ShapeMarkKind.Mark_Text);
                itemRefShapeMark.SetMarkLinePosition(ShapeMarkLinePos.Center);
                itemRefShapeMark.SetPositionForFigure(new Position<double>(20, 75));
                itemRefShapeMark.SetTextSize(new Position<int>(30, 20));
                itemRefShapeMark.SetShapeSheetReference(new Key16(62417));
                itemRefShapeMark.SetHorizontalAlignment(HorizontalTextAlignment.Center);
                itemRefShapeMark.SetVerticalAlignment(VerticalTextAlignment.Center);
                itemRefShapeMark.SetMarkLineSpacing((byte)0);
                itemRefShapeMark.SetMarkLineBlanks((byte)0);
                markContent.AddTableItem(itemRefShapeMark);

                itemRefShapeMark = markContent.CreateTableItem();
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Point);
                itemRefShapeMark.SetPointKey(new Key16(16));
                itemRefShapeMark.SetMarkKind(ShapeMarkKind.Mark_Text);
                itemRefShapeMark.SetMarkLinePosition(ShapeMarkLinePos.Center);
                itemRefShapeMark.SetPositionForFigure(new Position<double>(20, 75));
                itemRefShapeMark.SetTextSize(new Position<int>(30, 20));
                itemRefShapeMark.SetShapeSheetReference(new Key16(62417));
                itemRefShapeMark.SetHorizontalAlignment(HorizontalTextAlignment.Center);
                itemRefShapeMark.SetVerticalAlignment(VerticalTextAlignment.Center);
                itemRefShapeMark.SetMarkLineSpacing((byte)0);
                itemRefShapeMark.SetMarkLineBlanks((byte)0);
                markContent.AddTableItem(itemRefShapeMark);

                itemRefShapeMark = markContent.CreateTableItem();
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Point);
                itemRefShapeMark.SetPointKey(new Key16(16));
                itemRefShapeMark.SetMarkKind(ShapeMarkKind.Mark_Text);
                itemRefShapeMark.SetMarkLinePosition(ShapeMarkLinePos.Center);
                itemRefShapeMark.SetPositionForFigure(new Position<double>(20, 75));
                itemRefShapeMark.SetTextSize(new Position<int>(30, 20));
                itemRefShapeMark.SetShapeSheetReference(new Key16(62417));
                itemRefShapeMark.SetHorizontalAlignment(HorizontalTextAlignment.Center);
                itemRefShapeMark.SetVerticalAlignment(VerticalTextAlignment.Center);
                itemRefShapeMark.SetMarkLineSpacing((byte)0);
                itemRefShapeMark.SetMarkLineBlanks((byte)0);
                markContent.AddTableItem(itemRefShapeMark);

                itemRefShapeMark = markContent.CreateTableItem();
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Point);
                itemRefShapeMark.SetPointKey(new Key16(16));
                itemRefShapeMark.SetMarkKind(ShapeMarkKind.Mark_Text);
                itemRefShapeMark.SetMarkLinePosition(ShapeMarkLinePos.Center);
                itemRefShapeMark.SetPositionForFigure(new Position<double>(20, 75));
                itemRefShapeMark.SetTextSize(new Position<int>(30, 20));
                itemRefShapeMark.SetShapeSheetReference(new Key16(62417));
                itemRefShapeMark.SetHorizontalAlignment(HorizontalTextAlignment.Center);
                itemRefShapeMark.SetVerticalAlignment(VerticalTextAlignment.Center);
                itemRefShapeMark.SetMarkLineSpacing((byte)0);
                itemRefShapeMark.SetMarkLineBlanks((byte)0);
                markContent.AddTableItem(itemRefShapeMark);
            }

            if (!shapeSize.GetSingleShapes().Any(x => x.GetSingleShapeKey() == 73906))
            {
                ISingleShape singleShape = shapeData.CreateSingleShape(shapeSize);
                var markContent = singleShape.GetMarkTextContent();
                itemRefShapeMark = markContent.CreateTableItem();
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Text);
                itemRefShapeMark.SetPositionForFigure(new Position<double>(80.0, 380.0));
                // Shape 73906 uses the text "3" with sheet key 149259. Its point items sit at
                // point 8 with figure position (60, 75) instead of the (20, 75) used for the other
                // shapes.
                itemRefShapeMark.SetMarkContent("3");
                itemRefShapeMark.SetShapeSheetReference(new Key16(149259));
                markContent.AddTableItem(itemRefShapeMark);

                itemRefShapeMark = markContent.CreateTableItem();
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Point);
                itemRefShapeMark.SetPointKey(new Key16(8));
                itemRefShapeMark.SetMarkKind(ShapeMarkKind.Mark_Text);
                itemRefShapeMark.SetMarkLinePosition(ShapeMarkLinePos.Center);
                itemRefShapeMark.SetPositionForFigure(new Position<double>(60, 75));
                itemRefShapeMark.SetTextSize(new Position<int>(30, 20));
                itemRefShapeMark.SetShapeSheetReference(new Key16(62417));
                itemRefShapeMark.SetHorizontalAlignment(HorizontalTextAlignment.Center);
                itemRefShapeMark.SetVerticalAlignment(VerticalTextAlignment.Center);
                itemRefShapeMark.SetMarkLineSpacing((byte) 0);
                itemRefShapeMark.SetMarkLineBlanks((byte) 0);
                markContent.AddTableItem(itemRefShapeMark);

                itemRefShapeMark = markContent.CreateTableItem();
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Point);
                itemRefShapeMark.SetPointKey(new Key16(8));
                itemRefShapeMark.SetMarkKind(ShapeMarkKind.Mark_Text);
                itemRefShapeMark.SetMarkLinePosition(ShapeMarkLinePos.Center);
                itemRefShapeMark.SetPositionForFigure(new Position<double>(60, 75));
                itemRefShapeMark.SetTextSize(new Position<int>(30, 20));
                itemRefShapeMark.SetShapeSheetReference(new Key16(62417));
                itemRefShapeMark.SetHorizontalAlignment(HorizontalTextAlignment.Center);
                itemRefShapeMark.SetVerticalAlignment(VerticalTextAlignment.Center);
                itemRefShapeMark.SetMarkLineSpacing((byte) 0);
                itemRefShapeMark.SetMarkLineBlanks((byte) 0);
                markContent.AddTableItem(itemRefShapeMark);

                itemRefShapeMark = markContent.CreateTableItem();
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Point);
                itemRefShapeMark.SetPointKey(new Key16(8));
                itemRefShapeMark.SetMarkKind(ShapeMarkKind.Mark_Text);
                itemRefShapeMark.SetMarkLinePosition(ShapeMarkLinePos.Center);
                itemRefShapeMark.SetPositionForFigure(new Position<double>(60, 75));
                itemRefShapeMark.SetTextSize(new Position<int>(30, 20));
                itemRefShapeMark.SetShapeSheetReference(new Key16(62417));
                itemRefShapeMark.SetHorizontalAlignment(HorizontalTextAlignment.Center);
                itemRefShapeMark.SetVerticalAlignment(VerticalTextAlignment.Center);
                itemRefShapeMark.SetMarkLineSpacing((byte) 0);
                itemRefShapeMark.SetMarkLineBlanks((byte) 0);
                markContent.AddTableItem(itemRefShapeMark);

                itemRefShapeMark = markContent.CreateTableItem();
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Point);
                itemRefShapeMark.SetPointKey(new Key16(8));
                itemRefShapeMark.SetMarkKind(ShapeMarkKind.Mark_Text);
                itemRefShapeMark.SetMarkLinePosition(ShapeMarkLinePos.Center);
                itemRefShapeMark.SetPositionForFigure(new Position<double>(60, 75));
                itemRefShapeMark.SetTextSize(new Position<int>(30, 20));
                itemRefShapeMark.SetShapeSheetReference(new Key16(62417));
                itemRefShapeMark.SetHorizontalAlignment(HorizontalTextAlignment.Center);
                itemRefShapeMark.SetVerticalAlignment(VerticalTextAlignment.Center);
                itemRefShapeMark.SetMarkLineSpacing((byte) 0);
                itemRefShapeMark.SetMarkLineBlanks((byte) 0);
                markContent.AddTableItem(itemRefShapeMark);
            }
            else
            {
                // For an existing 73906 shape only the Text item is added: no Point-kind items and
                // no element changes. This is the last write the method makes.
                ISingleShape singleShape = shapeSize.GetSingleShapes().FirstOrDefault(x => x.GetSingleShapeKey() == 73906);
                var markContent = singleShape.GetMarkTextContent();
                itemRefShapeMark = markContent.CreateTableItem();
                itemRefShapeMark.SetMarkContentKind(MarkContentKind.Text);
                itemRefShapeMark.SetPositionForFigure(new Position<double>(80.0, 380.0));
                itemRefShapeMark.SetMarkContent("3");
                itemRefShapeMark.SetShapeSheetReference(new Key16(149259));
                markContent.AddTableItem(itemRefShapeMark);
            }
        }


        #endregion Public Methods
    }
}
