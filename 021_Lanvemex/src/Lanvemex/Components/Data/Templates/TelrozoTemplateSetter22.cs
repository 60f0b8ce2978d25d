/*
 * Fills a shape data object with a fixed grading template and a set of size-dependent line shapes.
 * SetTemplateData first appends items to the grading tables reached through shapeData.Grading:
 * note definitions, formula text, dimensioning, grading points and fabric pieces. It then extends
 * the edge list in the legacy-shape metadata. Next it finds or creates the base size shape
 * identified by TEMPLATE_SIZE. For each of seven line shapes, told apart by metadata key, it
 * either builds the shape with four data rows or, when the shape exists, adjusts its elements and
 * adds any of three keyed rows that are missing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using TranslatedValue = Lanvemex.Components.Data.Templates.I18NString;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// GuidAttribute gives this setter type a fixed GUID. The class holds no fields, so each call
    /// works only on the shapeData it is given.
    /// </summary>
    [Guid("021fa0a2-34b0-4735-a01f-0255ead87d86")]
    public sealed class TelrozoTemplateSetter22 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Writes the template in a fixed order: grading tables, then metadata, then the size shape
        /// and its line shapes. The line-shape part checks for existing shapes by metadata key and
        /// updates them in place. The grading-table part adds its items without any lookup.
        /// shapeData must expose a non-null Grading carrying the five tables used here, and a
        /// ShapeSizes sequence, because each is dereferenced directly.
        /// </summary>
        public void SetTemplateData(IShapeData shapeData)
        {
            // GUID of the base size this template targets. It is written into the note and formula
            // references, the first dimension item's reference and Identifier string, and the
            // fabric piece. It is also the Id used to find or create the size-dependent shape.
            // These links hold only while every place uses this one value.
            const string TEMPLATE_SIZE = "5044313f-e316-41cf-bce7-b36da80149ad";

            #region ms_tblNoteDefinition
            // The measurement table receives one note item. Its size reference carries key 2036,
            // and the same number reappears as the LineConditionKey of the first data row of line
            // shape 9.
            var refCoord = shapeData.Grading.TableMeasurement;
            // Items come from the table's factory method, are filled inside the braces and only
            // then go to AddTableItem. The table therefore receives an item whose reference,
            // description and note type are already set.
            var noteDefItem1 = refCoord.AddTableItem();
            {
                // The reference is created through the item and then given the template size GUID
                // and key 2036. The note item carries no size field of its own besides this
                // reference.
                var size1 = noteDefItem1.AddReferenceMeasurementOrFormula();
                size1.ShapeSizeId = new System.Guid(TEMPLATE_SIZE);
                size1.Key = 2036;

                noteDefItem1.Description = "Grading rule 1";
                // Expression is an empty string and NoteType is 0, so only the description and the
                // size reference carry template-specific content in this item.
                noteDefItem1.Expression = "";
                noteDefItem1.NoteType = 0;
            }
            // The filled item joins the measurement table. Nothing later in this method reads it
            // back.
            refCoord.AddTableItem(noteDefItem1);
            #endregion ms_tblNoteDefinition

            #region ms_reftblFormulaText
            // One formula-text item is added. Its expression calls RUN with the name
            // v_inch_even_D, the same name the first dimensioning item gives both of its value
            // rows, so the two strings must be edited together to keep them matching.
            var refRuleFormula = shapeData.Grading.TableFormula;

            //formula_text
            var forumulaDataItem1 = refRuleFormula.AddFormulaTextTableItem();
            {
                forumulaDataItem1.Description = "FormulaText";
                // The double quotes inside the expression are escaped, so the stored text contains
                // a quoted name followed by a 0 argument.
                forumulaDataItem1.FormulaExpression = "RUN(\"v_inch_even_D\", 0)";
                // Declares the entries the expression depends on: Key16(1034) with the flag set to
                // false. 1034 is the Key given to the v_base_D dimension item below, so this
                // formula is tied to that direct-input value by key rather than by name.
                forumulaDataItem1.SetUsedMeasurementOrFormulaReferences(
                    new UsedMeasurementOrFormulaReference(false, new Key16(1034))
                    );

                // A second reference ties the formula to the template size under key 2052. This
                // follows the same pattern as the note definition's key 2036.
                var size1 = forumulaDataItem1.AddReferenceMeasurementOrFormula();
                size1.ShapeSizeId = new System.Guid(TEMPLATE_SIZE);
                size1.Key = 2052;
            }
            // The formula item is added only after its used-reference list and size reference are
            // both in place.
            refRuleFormula.AddTableItem(forumulaDataItem1);


            #endregion ms_reftblFormulaText

            #region ms_reftblGraduation
            // Two dimension items are added. The first is not direct input and takes a
            // size-specific reference. The second is a direct-input base value keyed 1034.
            var refGraduation = shapeData.Grading.TableDimensioning;

            var gradingRuleDimItem1 = refGraduation.AddDimensionTableItem();
            {
                // This item is set up with DirectInput false and a size-specific reference object.
                // The second item instead uses DirectInput true and a fixed Key, so the two items
                // are configured along different paths.
                gradingRuleDimItem1.DirectInput = false;

                // The identifier is the name Delta_VA, an '@' and the same GUID text as
                // TEMPLATE_SIZE. The string holds that GUID as literal text, so it must change
                // together with the constant if the target size changes.
                gradingRuleDimItem1.Identifier = new TranslatedValue("Delta_VA@5044313f-e316-41cf-bce7-b36da80149ad");

                // The reference object is created by the item, given the template size GUID and
                // then explicitly assigned as the item's SizeSpecificDimensioningData.
                var dimRef = gradingRuleDimItem1.AddReferenceData();
                dimRef.ShapeSizeId = new System.Guid(TEMPLATE_SIZE);
                gradingRuleDimItem1.SizeSpecificDimensioningData = dimRef;

                // First value row for v_inch_even_D. Its value lies inside its bounds: 0.5 <= 1.0
                // <= 1.25.
                var dimValue = gradingRuleDimItem1.AddConcreteDimensioningData();
                dimValue.NameOrFunction = new TranslatedValue("v_inch_even_D");
                dimValue.Value = 1.0;
                dimValue.ValueMin = 0.5;
                dimValue.ValueMax = 1.25;
                gradingRuleDimItem1.AddDimensioningData(dimValue);

                // Second row under the same name, with value 1.0 and both bounds set to 0.0. It is
                // added after the first, so the item holds the two rows in this order.
                var dimValue2 = gradingRuleDimItem1.AddConcreteDimensioningData();
                dimValue2.NameOrFunction = new TranslatedValue("v_inch_even_D");
                dimValue2.Value = 1.0;
                dimValue2.ValueMin = 0.0;
                dimValue2.ValueMax = 0.0;
                gradingRuleDimItem1.AddDimensioningData(dimValue2);
            }
            // The first dimension item enters the table here, before its storage object is
            // created.
            refGraduation.AddTableItem(gradingRuleDimItem1);
            // Storage is attached after the item is already in the table. It carries a size GUID
            // different from TEMPLATE_SIZE, so this dimension item refers to two distinct size
            // identifiers: one for its data and one for its storage.
            var dimStorage = gradingRuleDimItem1.AddDimensionStorage();
            dimStorage.ShapeSizeId = new System.Guid("28e1173b-73bc-4a55-9f77-cb877a02df1d");

            // Direct-input base dimension named v_base_D, with value 12.5 inside the range 10 to
            // 16. Its Key 1034 is the one the formula above declares as used.
            var gradingRuleDimItem2 = refGraduation.AddDimensionTableItem();
            {
                gradingRuleDimItem2.DirectInput = true;

                gradingRuleDimItem2.Identifier = new TranslatedValue("v_base_D");
                // 1034 also appears as the LineConditionKey of many line data rows and of the
                // first mark below. If this key is renumbered, those occurrences need to be kept
                // in step.
                gradingRuleDimItem2.Key = new Key16(1034);

                var dimValue1 = gradingRuleDimItem2.AddConcreteDimensioningData();
                dimValue1.NameOrFunction = new TranslatedValue("v_base_D");
                dimValue1.Value = 12.5;
                dimValue1.ValueMin = 10;
                dimValue1.ValueMax = 16;
                gradingRuleDimItem2.AddDimensioningData(dimValue1);
            }
            // After this call the dimension table holds the derived item first and the base item
            // second.
            refGraduation.AddTableItem(gradingRuleDimItem2);
            #endregion ms_reftblGraduation

            #region ms_reftblGradingPoint
            // Grading-point section with thirty items. Each item is created, given a translatable
            // description and one dependency of a GradingPointDependendyKind, then added to the
            // table. Twenty-six of the dependencies get an explicit axis orientation and a
            // reference key from 1035 to 1047. Several descriptions occur twice, once for each
            // axis.
            var refGradingPoint = shapeData.Grading.TableGradingPoint;

            // A
            var gradingPointItem1 = refGradingPoint.AddTableItem();
            {
                // V_A here is ChestRel on the horizontal axis against 1035. gradingPointItem7
                // later reuses the label V_A for a vertical PosA dependency on 1036.
                gradingPointItem1.Description = new TranslatedValue("V_A");

                // ApplyGradingPointDependendy returns the dependency object, and the orientation
                // and reference key are set on that returned object.
                var dependencyRef1 = gradingPointItem1.ApplyGradingPointDependendy((GradingPointDependendyKind.ChestRel));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
                dependencyRef1.ReferenceKey = new Key16(1035);
            }
            refGradingPoint.AddTableItem(gradingPointItem1);


            // B
            var gradingPointItem2 = refGradingPoint.AddTableItem();
            {
                // V_B pairs WaistRel with 1045. Compared with V_A, the waist kinds use keys ten
                // higher than the matching chest kinds: 1035 becomes 1045.
                gradingPointItem2.Description = new TranslatedValue("V_B");

                var dependencyRef1 = gradingPointItem2.ApplyGradingPointDependendy((GradingPointDependendyKind.WaistRel));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
                dependencyRef1.ReferenceKey = new Key16(1045);
            }
            refGradingPoint.AddTableItem(gradingPointItem2);

            // C
            var gradingPointItem3 = refGradingPoint.AddTableItem();
            {
                // V_C is ChestMin against 1036. The first six items alternate chest and waist
                // kinds, and each waist key is its chest key plus ten, for example 1036 for V_C
                // and 1046 for V_D.
                gradingPointItem3.Description = new TranslatedValue("V_C");

                var dependencyRef1 = gradingPointItem3.ApplyGradingPointDependendy((GradingPointDependendyKind.ChestMin));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
                dependencyRef1.ReferenceKey = new Key16(1036);
            }
            refGradingPoint.AddTableItem(gradingPointItem3);

            // D
            var gradingPointItem4 = refGradingPoint.AddTableItem();
            {
                // V_D is WaistMin against 1046, the waist counterpart of the ChestMin entry before
                // it.
                gradingPointItem4.Description = new TranslatedValue("V_D");

                var dependencyRef1 = gradingPointItem4.ApplyGradingPointDependendy((GradingPointDependendyKind.WaistMin));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
                dependencyRef1.ReferenceKey = new Key16(1046);
            }
            refGradingPoint.AddTableItem(gradingPointItem4);

            // E
            var gradingPointItem5 = refGradingPoint.AddTableItem();
            {
                // V_E is ChestMax against 1037. This completes the chest triple Rel, Min, Max with
                // keys 1035, 1036 and 1037.
                gradingPointItem5.Description = new TranslatedValue("V_E");

                var dependencyRef1 = gradingPointItem5.ApplyGradingPointDependendy((GradingPointDependendyKind.ChestMax));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
                dependencyRef1.ReferenceKey = new Key16(1037);
            }
            refGradingPoint.AddTableItem(gradingPointItem5);

            // F
            var gradingPointItem6 = refGradingPoint.AddTableItem();
            {
                // V_F is WaistMax against 1047, completing the waist triple 1045, 1046, 1047. All
                // six entries up to this one lie on the horizontal axis.
                gradingPointItem6.Description = new TranslatedValue("V_F");

                var dependencyRef1 = gradingPointItem6.ApplyGradingPointDependendy((GradingPointDependendyKind.WaistMax));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
                dependencyRef1.ReferenceKey = new Key16(1047);
            }
            refGradingPoint.AddTableItem(gradingPointItem6);

            // A
            var gradingPointItem7 = refGradingPoint.AddTableItem();
            {
                // The labels V_A to V_D now repeat with Pos kinds on the vertical axis. This V_A
                // uses PosA against 1036.
                gradingPointItem7.Description = new TranslatedValue("V_A");

                var dependencyRef1 = gradingPointItem7.ApplyGradingPointDependendy((GradingPointDependendyKind.PosA));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
                dependencyRef1.ReferenceKey = new Key16(1036);
            }
            refGradingPoint.AddTableItem(gradingPointItem7);

            // B
            var gradingPointItem8 = refGradingPoint.AddTableItem();
            {
                // V_B vertical uses PosB against 1037, one above the V_A vertical key.
                gradingPointItem8.Description = new TranslatedValue("V_B");

                var dependencyRef1 = gradingPointItem8.ApplyGradingPointDependendy((GradingPointDependendyKind.PosB));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
                dependencyRef1.ReferenceKey = new Key16(1037);
            }
            refGradingPoint.AddTableItem(gradingPointItem8);

            // C
            var gradingPointItem9 = refGradingPoint.AddTableItem();
            {
                // V_C vertical uses PosC against 1046, a key from the waist range, whereas the
                // vertical V_A and V_B used chest-range keys 1036 and 1037.
                gradingPointItem9.Description = new TranslatedValue("V_C");

                var dependencyRef1 = gradingPointItem9.ApplyGradingPointDependendy((GradingPointDependendyKind.PosC));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
                dependencyRef1.ReferenceKey = new Key16(1046);
            }
            refGradingPoint.AddTableItem(gradingPointItem9);

            // D
            var gradingPointItem10 = refGradingPoint.AddTableItem();
            {
                // V_D vertical uses PosD against 1047, the last of the four single-axis Pos
                // entries.
                gradingPointItem10.Description = new TranslatedValue("V_D");

                var dependencyRef1 = gradingPointItem10.ApplyGradingPointDependendy((GradingPointDependendyKind.PosD));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
                dependencyRef1.ReferenceKey = new Key16(1047);
            }
            refGradingPoint.AddTableItem(gradingPointItem10);

            // L1a
            var gradingPointItem11 = refGradingPoint.AddTableItem();
            {
                // The L1V_ entries come in horizontal and vertical pairs that share a label and a
                // kind. L1V_A is PosA with 1036 on the horizontal axis.
                gradingPointItem11.Description = new TranslatedValue("L1V_A");

                var dependencyRef1 = gradingPointItem11.ApplyGradingPointDependendy((GradingPointDependendyKind.PosA));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
                dependencyRef1.ReferenceKey = new Key16(1036);
            }
            refGradingPoint.AddTableItem(gradingPointItem11);

            // L1a
            var gradingPointItem12 = refGradingPoint.AddTableItem();
            {
                // Vertical half of the L1V_A pair. The key drops from 1036 to 1035 between the two
                // axes.
                gradingPointItem12.Description = new TranslatedValue("L1V_A");

                var dependencyRef1 = gradingPointItem12.ApplyGradingPointDependendy((GradingPointDependendyKind.PosA));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
                dependencyRef1.ReferenceKey = new Key16(1035);
            }
            refGradingPoint.AddTableItem(gradingPointItem12);

            // L1b
            var gradingPointItem13 = refGradingPoint.AddTableItem();
            {
                // L1V_B repeats the L1V_A pattern with PosB and the same keys: 1036 horizontal and
                // 1035 vertical.
                gradingPointItem13.Description = new TranslatedValue("L1V_B");

                var dependencyRef1 = gradingPointItem13.ApplyGradingPointDependendy((GradingPointDependendyKind.PosB));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
                dependencyRef1.ReferenceKey = new Key16(1036);
            }
            refGradingPoint.AddTableItem(gradingPointItem13);

            // L1b
            var gradingPointItem14 = refGradingPoint.AddTableItem();
            {
                gradingPointItem14.Description = new TranslatedValue("L1V_B");

                var dependencyRef1 = gradingPointItem14.ApplyGradingPointDependendy((GradingPointDependendyKind.PosB));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
                dependencyRef1.ReferenceKey = new Key16(1035);
            }
            refGradingPoint.AddTableItem(gradingPointItem14);

            // L1a
            var gradingPointItem15 = refGradingPoint.AddTableItem();
            {
                // The L1H_ pairs shift each key up by one compared with L1V_. L1H_A uses 1037
                // horizontally and 1036 vertically.
                gradingPointItem15.Description = new TranslatedValue("L1H_A");

                var dependencyRef1 = gradingPointItem15.ApplyGradingPointDependendy((GradingPointDependendyKind.PosA));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
                dependencyRef1.ReferenceKey = new Key16(1037);
            }
            refGradingPoint.AddTableItem(gradingPointItem15);

            // L1a
            var gradingPointItem16 = refGradingPoint.AddTableItem();
            {
                gradingPointItem16.Description = new TranslatedValue("L1H_A");

                var dependencyRef1 = gradingPointItem16.ApplyGradingPointDependendy((GradingPointDependendyKind.PosA));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
                dependencyRef1.ReferenceKey = new Key16(1036);
            }
            refGradingPoint.AddTableItem(gradingPointItem16);

            // L1b
            var gradingPointItem17 = refGradingPoint.AddTableItem();
            {
                // L1H_B mirrors L1H_A with PosB, again 1037 horizontal and 1036 vertical.
                gradingPointItem17.Description = new TranslatedValue("L1H_B");

                var dependencyRef1 = gradingPointItem17.ApplyGradingPointDependendy((GradingPointDependendyKind.PosB));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
                dependencyRef1.ReferenceKey = new Key16(1037);
            }
            refGradingPoint.AddTableItem(gradingPointItem17);

            // L1b
            var gradingPointItem18 = refGradingPoint.AddTableItem();
            {
                gradingPointItem18.Description = new TranslatedValue("L1H_B");

                var dependencyRef1 = gradingPointItem18.ApplyGradingPointDependendy((GradingPointDependendyKind.PosB));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
                dependencyRef1.ReferenceKey = new Key16(1036);
            }
            refGradingPoint.AddTableItem(gradingPointItem18);

            // L1Ha
            var gradingPointItem19 = refGradingPoint.AddTableItem();
            {
                // Horizontal half of L1Ha: PosHA against 1036.
                gradingPointItem19.Description = new TranslatedValue("L1Ha");

                var dependencyRef1 = gradingPointItem19.ApplyGradingPointDependendy((GradingPointDependendyKind.PosHA));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
                dependencyRef1.ReferenceKey = new Key16(1036);
            }
            refGradingPoint.AddTableItem(gradingPointItem19);

            // L1Ha
            var gradingPointItem20 = refGradingPoint.AddTableItem();
            {
                // The second L1Ha entry sets IsIndependentYAxis to false and assigns no
                // Orientation. Its dependency therefore keeps whatever orientation it held when
                // ApplyGradingPointDependendy returned, and gets key 1037.
                gradingPointItem20.Description = new TranslatedValue("L1Ha");
                gradingPointItem20.IsIndependentYAxis = false;

                var dependencyRef1 = gradingPointItem20.ApplyGradingPointDependendy((GradingPointDependendyKind.PosHA));
                dependencyRef1.ReferenceKey = new Key16(1037);
            }
            refGradingPoint.AddTableItem(gradingPointItem20);

            // L1Hb
            var gradingPointItem21 = refGradingPoint.AddTableItem();
            {
                // Horizontal half of L1Hb: PosHB against 1046.
                gradingPointItem21.Description = new TranslatedValue("L1Hb");

                var dependencyRef1 = gradingPointItem21.ApplyGradingPointDependendy((GradingPointDependendyKind.PosHB));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
                dependencyRef1.ReferenceKey = new Key16(1046);
            }
            refGradingPoint.AddTableItem(gradingPointItem21);

            // L1Hb
            var gradingPointItem22 = refGradingPoint.AddTableItem();
            {
                // The second L1Hb entry follows the second L1Ha entry: IsIndependentYAxis false,
                // no Orientation set, and key 1036.
                gradingPointItem22.Description = new TranslatedValue("L1Hb");
                gradingPointItem22.IsIndependentYAxis = false;

                var dependencyRef1 = gradingPointItem22.ApplyGradingPointDependendy((GradingPointDependendyKind.PosHB));
                dependencyRef1.ReferenceKey = new Key16(1036);
            }
            refGradingPoint.AddTableItem(gradingPointItem22);

            // L1Wa
            var gradingPointItem23 = refGradingPoint.AddTableItem();
            {
                // The first L1Wa entry is the only one in this section to set IsIndependentYAxis
                // to true. It uses PosHA on the vertical axis against 1047.
                gradingPointItem23.Description = new TranslatedValue("L1Wa");
                gradingPointItem23.IsIndependentYAxis = true;

                var dependencyRef1 = gradingPointItem23.ApplyGradingPointDependendy((GradingPointDependendyKind.PosHA));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
                dependencyRef1.ReferenceKey = new Key16(1047);
            }
            refGradingPoint.AddTableItem(gradingPointItem23);

            // L1Wa
            var gradingPointItem24 = refGradingPoint.AddTableItem();
            {
                // The second L1Wa entry applies WaistMax but sets nothing on the returned
                // dependency. Instead it sets ReferencePartKey 1036 on the item itself.
                gradingPointItem24.Description = new TranslatedValue("L1Wa");

                var dependencyRef1 = gradingPointItem24.ApplyGradingPointDependendy((GradingPointDependendyKind.WaistMax));
                gradingPointItem24.ReferencePartKey = new Key16(1036);
            }
            refGradingPoint.AddTableItem(gradingPointItem24);

            // L1Wb
            var gradingPointItem25 = refGradingPoint.AddTableItem();
            {
                // L1Wb vertical uses PosHB against 1037. Unlike the first L1Wa entry, it leaves
                // IsIndependentYAxis unset.
                gradingPointItem25.Description = new TranslatedValue("L1Wb");

                var dependencyRef1 = gradingPointItem25.ApplyGradingPointDependendy((GradingPointDependendyKind.PosHB));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
                dependencyRef1.ReferenceKey = new Key16(1037);
            }
            refGradingPoint.AddTableItem(gradingPointItem25);

            // L1Wb
            var gradingPointItem26 = refGradingPoint.AddTableItem();
            {
                // The second L1Wb entry matches the second L1Wa entry: WaistMin, ReferencePartKey
                // 1036 on the item, and nothing set on the dependency.
                gradingPointItem26.Description = new TranslatedValue("L1Wb");

                var dependencyRef1 = gradingPointItem26.ApplyGradingPointDependendy((GradingPointDependendyKind.WaistMin));
                gradingPointItem26.ReferencePartKey = new Key16(1036);
            }
            refGradingPoint.AddTableItem(gradingPointItem26);

            // L2a
            var gradingPointItem27 = refGradingPoint.AddTableItem();
            {
                // All four L2V_ entries use PosD. L2V_A swaps the keys of L1V_A, with 1035
                // horizontal and 1036 vertical.
                gradingPointItem27.Description = new TranslatedValue("L2V_A");

                var dependencyRef1 = gradingPointItem27.ApplyGradingPointDependendy((GradingPointDependendyKind.PosD));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
                dependencyRef1.ReferenceKey = new Key16(1035);
            }
            refGradingPoint.AddTableItem(gradingPointItem27);

            // L2a
            var gradingPointItem28 = refGradingPoint.AddTableItem();
            {
                gradingPointItem28.Description = new TranslatedValue("L2V_A");

                var dependencyRef1 = gradingPointItem28.ApplyGradingPointDependendy((GradingPointDependendyKind.PosD));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
                dependencyRef1.ReferenceKey = new Key16(1036);
            }
            refGradingPoint.AddTableItem(gradingPointItem28);

            // L2b
            var gradingPointItem29 = refGradingPoint.AddTableItem();
            {
                // L2V_B combines 1046 on the horizontal axis with 1035 on the vertical one.
                gradingPointItem29.Description = new TranslatedValue("L2V_B");

                var dependencyRef1 = gradingPointItem29.ApplyGradingPointDependendy((GradingPointDependendyKind.PosD));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnHorizontalAxis;
                dependencyRef1.ReferenceKey = new Key16(1046);
            }
            refGradingPoint.AddTableItem(gradingPointItem29);

            // L2b
            var gradingPointItem30 = refGradingPoint.AddTableItem();
            {
                gradingPointItem30.Description = new TranslatedValue("L2V_B");

                var dependencyRef1 = gradingPointItem30.ApplyGradingPointDependendy((GradingPointDependendyKind.PosD));
                dependencyRef1.Orientation = GradingPointDependencyOrientation.OnVerticalAxis;
                dependencyRef1.ReferenceKey = new Key16(1035);
            }
            refGradingPoint.AddTableItem(gradingPointItem30);

            #endregion ms_reftblGradingPoint

            #region ms_reftblFabricPiece
            // One fabric piece is added. It is linked to the template size, has reference key 1036
            // and snuggable key 1045, places its linking rows at AB, and has two visible
            // protection rows.
            var refFabric = shapeData.Grading.TableFabricPiece;

            var fabricDataItem1 = refFabric.AddTableItem();
            {
                // The shape key is applied from SingleShapeKind.FabricPiece before the size GUID
                // and the keys are set.
                fabricDataItem1.ApplyShapeTELROZOKey((SingleShapeKind.FabricPiece));
                fabricDataItem1.ReferenceSizeGuid = new System.Guid(TEMPLATE_SIZE);
                fabricDataItem1.ReferenceKey = new Key16((ushort)1036);
                fabricDataItem1.SnuggableReferenceKey = new Key16((ushort)1045);

                fabricDataItem1.LinkingRowPosition = LinkingRowPositionKind.AB;

                // Two protection rows are created through the item and configured after creation.
                // The first is offset by DistanceToLine and the second by DistanceToCenter, both
                // set to 1.0.
                var protectionRow1 = fabricDataItem1.AddProtectionRows();
                protectionRow1.Visible = true;
                protectionRow1.DistanceToLine = 1.0;

                var protectionRow2 = fabricDataItem1.AddProtectionRows();
                protectionRow2.Visible = true;
                protectionRow2.DistanceToCenter = 1.0;

                fabricDataItem1.FreeNickDistance = 1.0;
                // The base name _FAB_square_001 is the same string passed to AddSizeDependendShape
                // when the size shape is created further down.
                fabricDataItem1.PatternFileNameBaseString = "_FAB_square_001";
            }
            refFabric.AddTableItem(fabricDataItem1);
            #endregion ms_reftblFabricPiece
            #region ms_reftblLinkingRows
            // Linking-row edges are kept in the LegacyShape metadata. When none is stored, a fresh
            // CustomMetaData with an empty list stands in, so AddRange below always has a list to
            // append to.
            var metaData = shapeData.GetMetaData(StandardMetaDataIdentifier.LegacyShape);
            if (metaData == null)
            {
                metaData = new CustomMetaData
                {
                    NextCommonEdge_IsSelected = true,
                    NextCommonEdges = new List<Key16>()
                };
            }

            // The as-cast expects NextCommonEdges to be a List<Key16>, which the freshly built
            // metadata satisfies. AddRange appends without checking for duplicates: a stored list
            // of [1025, 1033] becomes [1025, 1033, 1025, 1033].
            var nextCommonEdges = metaData.NextCommonEdges as List<Key16>;
            nextCommonEdges.AddRange(new[] { new Key16((ushort)1025), new Key16((ushort)1033) });

            // The metadata is written back as a new CustomMetaData that holds the same list
            // object. NextCommonEdge_IsSelected is set to true whatever it was before.
            shapeData.SetMetaData(StandardMetaDataIdentifier.LegacyShape, new CustomMetaData
            {
                NextCommonEdge_IsSelected = true,
                NextCommonEdges = nextCommonEdges
            });
            #endregion ms_reftblLinkingRows 

            #region ms_tblShape
            // Looks up the base size shape by TEMPLATE_SIZE. FirstOrDefault yields null when no
            // size matches, and that null sends control into the creation branch.
            var shape = shapeData.ShapeSizes.FirstOrDefault(s => s.Id == new System.Guid(TEMPLATE_SIZE));

            // When no size matches, a size-dependent shape is created, marked as base and given
            // TEMPLATE_SIZE as its Id. A later run of the lookup above then finds this shape
            // instead of creating another.
            if (shape == null || shape.Id != new System.Guid(TEMPLATE_SIZE))
            {
                shape = shapeData.AddSizeDependendShape("_FAB_square_001");
                shape.IsBase = true;
                shape.Id = new System.Guid(TEMPLATE_SIZE);
            }
            #endregion ms_tblShape

            #region ms_tblSingleShape_Line
            // The seven line-shape blocks share one pattern, keyed on the single shape's metadata
            // key: 9, 16, 38, 53, 64, 70 and 84. If the shape is absent, it is created with point
            // keys, a horizontally mirrored element and four data rows. If present, its elements
            // are toggled by the last digit of their key and any of three keyed rows that is
            // missing is added. This block handles key 9, the line from point 5 to point 6.
            if (!shape.SingleShapes.Any(a => a is ISingleShape && a.MetaData.Key.Key == 9))
            {
                // New line shapes are created through shapeData, with the base size shape passed
                // in as their owner.
                var lineShape1 = shapeData.AddSingleShapeDependendOnSize(shape, (SingleShapeKind.Line));

                lineShape1.FirstPointKey = 5;
                lineShape1.SecondPointKey = 6;
                // ShapeInputType is First, and XFormula is a fixed GUID that differs for each of
                // the seven shapes.
                lineShape1.ShapeInputType = ShapeInputType.First;
                lineShape1.XFormula = new System.Guid("c31bba57-3c8f-4718-9eb3-9f4c766e1b1f");

                // The element is mirrored horizontally and receives priority keys in call order
                // 68, 1, 2. Later shapes extend this sequence with 0, 3 or 4.
                var lineShapeElement1 = lineShape1.AddLineElement();
                lineShapeElement1.MirrorType = ShapeMirrorType.Horizontal;
                lineShapeElement1.ApplyKeyAsPriority(new Key16((ushort)68));
                lineShapeElement1.ApplyKeyAsPriority(new Key16((ushort)1));
                lineShapeElement1.ApplyKeyAsPriority(new Key16((ushort)2));

                // First of four data rows. In all seven created shapes this row uses Priority 181,
                // CategoryKey 443, Color 10, NickKind 14 and WeightAdditional 750; only its
                // ReferenceKey and LineConditionKey vary. Here the condition key is 2036, the note
                // definition's reference key.
                var lineData1 = lineShape1.AddLineData();
                lineData1.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData1.Priority = 181;
                lineData1.CategoryKey = 443;
                lineData1.Weight = 1;
                lineData1.WeightAdditional = 750;
                lineData1.WeightAdditionalAmount = 0.02;
                lineData1.Color = 10;
                lineData1.NickKind = 14;
                lineData1.ReferenceKey = new System.Guid("48638642-671a-4de9-ba03-92ab78fc2666");
                lineData1.LineConditionKey = new Key16((ushort)2036);

                // Rows two to four use priorities 182, 25 and 183. For shape 9 their reference
                // GUIDs and condition keys equal those of the rows keyed 11, 12 and 13 in the
                // update branch.
                var lineData1Line22 = lineShape1.AddLineData();
                lineData1Line22.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData1Line22.Priority = 182;
                lineData1Line22.CategoryKey = 3;
                lineData1Line22.Weight = 1;
                lineData1Line22.WeightAdditional = 1000;
                lineData1Line22.WeightAdditionalAmount = 0.02;
                lineData1Line22.Color = 15;
                lineData1Line22.NickKind = 2;
                lineData1Line22.ReferenceKey = new System.Guid("9404d4d5-247a-46f2-9d72-475dac6704b6");
                lineData1Line22.LineConditionKey = new Key16((ushort)1034);

                // The Priority 25 row differs from its neighbours: Weight 150, WeightAdditional
                // 200, no NickKind, and ShapeMainLineType Class3.
                var lineData1Line33 = lineShape1.AddLineData();
                lineData1Line33.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData1Line33.Priority = 25;
                lineData1Line33.CategoryKey = 1;
                lineData1Line33.Weight = 150;
                lineData1Line33.WeightAdditional = 200;
                lineData1Line33.WeightAdditionalAmount = 0.02;
                lineData1Line33.Color = 15;
                lineData1Line33.ShapeMainLineType = ShapeMainLineType.Class3;
                lineData1Line33.ReferenceKey = new System.Guid("9404d4d5-247a-46f2-9d72-475dac6704b6");
                lineData1Line33.LineConditionKey = new Key16((ushort)1037);

                // The Priority 183 row uses condition 1036, matching the fabric piece's reference
                // key.
                var lineData1Line44 = lineShape1.AddLineData();
                lineData1Line44.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData1Line44.Priority = 183;
                lineData1Line44.CategoryKey = 3;
                lineData1Line44.Weight = 1;
                lineData1Line44.WeightAdditional = 1000;
                lineData1Line44.WeightAdditionalAmount = 0.02;
                lineData1Line44.Color = 15;
                lineData1Line44.NickKind = 2;
                lineData1Line44.ReferenceKey = new System.Guid("b14a9e79-0fc0-4bdd-881e-da52e1330a5d");
                lineData1Line44.LineConditionKey = new Key16((ushort)1036);
            }
            else
            {
                // On this path the Any test above returned true, so a single shape with metadata
                // key 9 exists and FirstOrDefault returns the first such shape.
                var lineShape1 = shape.SingleShapes.FirstOrDefault(a => a is ISingleShape && a.MetaData.Key.Key == 9);

                // Elements are selected by the last decimal digit of their key. Keys ending in 0
                // and 8 are disabled and dropped from additional priority; the key ending in 3 is
                // enabled as additional priority. For example, 23 % 10 = 3 selects a key of 23,
                // and 18 % 10 = 8 selects 18. Each FirstOrDefault acts only on the first match and
                // relies on such an element existing.
                var lineShapeElement1 = lineShape1.AllShapeElements;
                lineShapeElement1.FirstOrDefault(a => (a.Key.Key % 10) == 0).Enabled = false;
                lineShapeElement1.FirstOrDefault(a => (a.Key.Key % 10) == 0).IsAdditionalPriority = false;
                lineShapeElement1.FirstOrDefault(a => (a.Key.Key % 10) == 8).Enabled = false;
                lineShapeElement1.FirstOrDefault(a => (a.Key.Key % 10) == 8).IsAdditionalPriority = false;

                lineShapeElement1.FirstOrDefault(a => (a.Key.Key % 10) == 3).Enabled = true;
                lineShapeElement1.FirstOrDefault(a => (a.Key.Key % 10) == 3).IsAdditionalPriority = true;


                // Among the mirror elements, the first whose key ends in 5 is enabled, for example
                // 15 % 10 = 5. No mirror element is disabled here.
                var lineShapeElement2 = lineShape1.MirrorElements;
                lineShapeElement2.FirstOrDefault(b => (b.Key.Key % 10) == 5).Enabled = true;


                // Each missing row is added with an explicit Key of 11, 12 or 13, which the
                // TableShapeLine check finds on the next call. Rows already present are left as
                // they are, not overwritten. If the table holds keys 11 and 13, only row 12 is
                // added.
                ITableItemRefShapeLine dataSetLine1;
                if (!lineShape1.TableShapeLine.Any(a => a.Key.Key == 11))
                {
                    dataSetLine1 = lineShape1.AddLineData();
                    dataSetLine1.Key = new Key16(11);
                    dataSetLine1.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                    dataSetLine1.Priority = 182;
                    dataSetLine1.CategoryKey = 3;
                    dataSetLine1.Weight = 1;
                    dataSetLine1.WeightAdditional = 1000;
                    dataSetLine1.WeightAdditionalAmount = 0.02;
                    dataSetLine1.Color = 15;
                    dataSetLine1.NickKind = 2;
                    dataSetLine1.ReferenceKey = new System.Guid("9404d4d5-247a-46f2-9d72-475dac6704b6");
                    dataSetLine1.LineConditionKey = new Key16((ushort)1034);
                }
                // Row 12 carries the creation branch's Priority 25 values: Class3 main line,
                // Weight 150, and condition key 1037.
                if (!lineShape1.TableShapeLine.Any(a => a.Key.Key == 12))
                {
                    dataSetLine1 = lineShape1.AddLineData();
                    dataSetLine1.Key = new Key16(12);
                    dataSetLine1.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                    dataSetLine1.Priority = 25;
                    dataSetLine1.CategoryKey = 1;
                    dataSetLine1.Weight = 150;
                    dataSetLine1.WeightAdditional = 200;
                    dataSetLine1.WeightAdditionalAmount = 0.02;
                    dataSetLine1.Color = 15;
                    dataSetLine1.ShapeMainLineType = ShapeMainLineType.Class3;
                    dataSetLine1.ReferenceKey = new System.Guid("9404d4d5-247a-46f2-9d72-475dac6704b6");
                    dataSetLine1.LineConditionKey = new Key16((ushort)1037);
                }
                // Row 13 carries the creation branch's Priority 183 values, including condition
                // key 1036.
                if (!lineShape1.TableShapeLine.Any(a => a.Key.Key == 13))
                {
                    dataSetLine1 = lineShape1.AddLineData();
                    dataSetLine1.Key = new Key16(13);
                    dataSetLine1.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                    dataSetLine1.Priority = 183;
                    dataSetLine1.CategoryKey = 3;
                    dataSetLine1.Weight = 1;
                    dataSetLine1.WeightAdditional = 1000;
                    dataSetLine1.WeightAdditionalAmount = 0.02;
                    dataSetLine1.Color = 15;
                    dataSetLine1.NickKind = 2;
                    dataSetLine1.ReferenceKey = new System.Guid("b14a9e79-0fc0-4bdd-881e-da52e1330a5d");
                    dataSetLine1.LineConditionKey = new Key16((ushort)1036);
                }
            }

            // Line shape with metadata key 16, from point 6 to point 7. Together with shapes 9 and
            // 38 it closes the loop 5 to 6 to 7 to 5.
            if(!shape.SingleShapes.Any(a => a is ISingleShape && a.MetaData.Key.Key == 16))
            {
                var lineShape2 = shapeData.AddSingleShapeDependendOnSize(shape, (SingleShapeKind.Line));
                lineShape2.FirstPointKey = 6;
                lineShape2.SecondPointKey = 7;
                lineShape2.ShapeInputType = ShapeInputType.First;
                lineShape2.XFormula = new System.Guid("e0fc5b4d-3d49-4526-9036-7bf0c51cec72");

                var lineShapeElement2 = lineShape2.AddLineElement();
                lineShapeElement2.MirrorType = ShapeMirrorType.Horizontal;
                lineShapeElement2.ApplyKeyAsPriority(new Key16((ushort)68));
                lineShapeElement2.ApplyKeyAsPriority(new Key16((ushort)1));
                lineShapeElement2.ApplyKeyAsPriority(new Key16((ushort)2));


                // The first row's condition key here is 1035, whereas shape 9 used 2036.
                var lineData2 = lineShape2.AddLineData();
                lineData2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData2.Priority = 181;
                lineData2.CategoryKey = 443;
                lineData2.Weight = 1;
                lineData2.WeightAdditional = 750;
                lineData2.WeightAdditionalAmount = 0.02;
                lineData2.Color = 10;
                lineData2.NickKind = 14;
                lineData2.ReferenceKey = new System.Guid("34c40e12-f82b-457a-9920-46b9759c493f");
                lineData2.LineConditionKey = new Key16((ushort)1035);

                // Priority 182 row with condition 1034, the base dimension's key, as in every
                // created shape except key 70.
                var lineData2Line22 = lineShape2.AddLineData();
                lineData2Line22.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData2Line22.Priority = 182;
                lineData2Line22.CategoryKey = 3;
                lineData2Line22.Weight = 1;
                lineData2Line22.WeightAdditional = 1000;
                lineData2Line22.WeightAdditionalAmount = 0.02;
                lineData2Line22.Color = 15;
                lineData2Line22.NickKind = 2;
                lineData2Line22.ReferenceKey = new System.Guid("9404d4d5-247a-46f2-9d72-475dac6704b6");
                lineData2Line22.LineConditionKey = new Key16((ushort)1034);

                // The Priority 25 row uses condition 1038 and its own reference GUID; row 22 of
                // the update branch repeats both.
                var lineData2Line33 = lineShape2.AddLineData();
                lineData2Line33.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData2Line33.Priority = 25;
                lineData2Line33.CategoryKey = 1;
                lineData2Line33.Weight = 150;
                lineData2Line33.WeightAdditional = 200;
                lineData2Line33.WeightAdditionalAmount = 0.02;
                lineData2Line33.Color = 15;
                lineData2Line33.ShapeMainLineType = ShapeMainLineType.Class3;
                lineData2Line33.ReferenceKey = new System.Guid("0d4f6935-8e49-4c4f-9a96-05f3a283f0f9");
                lineData2Line33.LineConditionKey = new Key16((ushort)1038);

                // The Priority 183 row here uses condition 1037 instead of the 1036 used by shape
                // 9.
                var lineData2Line44 = lineShape2.AddLineData();
                lineData2Line44.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData2Line44.Priority = 183;
                lineData2Line44.CategoryKey = 3;
                lineData2Line44.Weight = 1;
                lineData2Line44.WeightAdditional = 1000;
                lineData2Line44.WeightAdditionalAmount = 0.02;
                lineData2Line44.Color = 15;
                lineData2Line44.NickKind = 2;
                lineData2Line44.ReferenceKey = new System.Guid("b14a9e79-0fc0-4bdd-881e-da52e1330a5d");
                lineData2Line44.LineConditionKey = new Key16((ushort)1037);

            }
            else
            {
                // Update path for key 16. The element toggling is the same as for key 9: digits 0
                // and 8 are switched off and digit 3 is switched on.
                var lineShape2 = shape.SingleShapes.FirstOrDefault(a => a is ISingleShape && a.MetaData.Key.Key == 16);
                var lineShapeElement2 = lineShape2.AllShapeElements;
                lineShapeElement2.FirstOrDefault(a => (a.Key.Key % 10) == 0).Enabled = false;
                lineShapeElement2.FirstOrDefault(a => (a.Key.Key % 10) == 0).IsAdditionalPriority = false;
                lineShapeElement2.FirstOrDefault(a => (a.Key.Key % 10) == 8).Enabled = false;
                lineShapeElement2.FirstOrDefault(a => (a.Key.Key % 10) == 8).IsAdditionalPriority = false;

                lineShapeElement2.FirstOrDefault(a => (a.Key.Key % 10) == 3).Enabled = true;
                lineShapeElement2.FirstOrDefault(a => (a.Key.Key % 10) == 3).IsAdditionalPriority = true;

                var lineShapeElement3 = lineShape2.MirrorElements;
                lineShapeElement3.FirstOrDefault(b => (b.Key.Key % 10) == 5).Enabled = true;

                // Rows keyed 21, 22 and 23 repeat the values of rows two to four of this shape's
                // creation branch.
                ITableItemRefShapeLine dataSetLine2;
                if (!lineShape2.TableShapeLine.Any(a => a.Key.Key == 21))
                {
                    dataSetLine2 = lineShape2.AddLineData();
                    dataSetLine2.Key = new Key16(21);
                    dataSetLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                    dataSetLine2.Priority = 182;
                    dataSetLine2.CategoryKey = 3;
                    dataSetLine2.Weight = 1;
                    dataSetLine2.WeightAdditional = 1000;
                    dataSetLine2.WeightAdditionalAmount = 0.02;
                    dataSetLine2.Color = 15;
                    dataSetLine2.NickKind = 2;
                    dataSetLine2.ReferenceKey = new System.Guid("9404d4d5-247a-46f2-9d72-475dac6704b6");
                    dataSetLine2.LineConditionKey = new Key16((ushort)1034);
                }
                // Row 22 is the Priority 25 row, with condition 1038.
                if (!lineShape2.TableShapeLine.Any(a => a.Key.Key == 22))
                {
                    dataSetLine2 = lineShape2.AddLineData();
                    dataSetLine2.Key = new Key16(22);
                    dataSetLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                    dataSetLine2.Priority = 25;
                    dataSetLine2.CategoryKey = 1;
                    dataSetLine2.Weight = 150;
                    dataSetLine2.WeightAdditional = 200;
                    dataSetLine2.WeightAdditionalAmount = 0.02;
                    dataSetLine2.Color = 15;
                    dataSetLine2.ShapeMainLineType = ShapeMainLineType.Class3;
                    dataSetLine2.ReferenceKey = new System.Guid("0d4f6935-8e49-4c4f-9a96-05f3a283f0f9");
                    dataSetLine2.LineConditionKey = new Key16((ushort)1038);
                }
                // Row 23 is the Priority 183 row, with condition 1037.
                if (!lineShape2.TableShapeLine.Any(a => a.Key.Key == 23))
                {
                    dataSetLine2 = lineShape2.AddLineData();
                    dataSetLine2.Key = new Key16(23);
                    dataSetLine2.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                    dataSetLine2.Priority = 183;
                    dataSetLine2.CategoryKey = 3;
                    dataSetLine2.Weight = 1;
                    dataSetLine2.WeightAdditional = 1000;
                    dataSetLine2.WeightAdditionalAmount = 0.02;
                    dataSetLine2.Color = 15;
                    dataSetLine2.NickKind = 2;
                    dataSetLine2.ReferenceKey = new System.Guid("b14a9e79-0fc0-4bdd-881e-da52e1330a5d");
                    dataSetLine2.LineConditionKey = new Key16((ushort)1037);
                }

            }

            // Line shape with metadata key 38, from point 7 back to point 5. Its element gets a
            // fourth priority key, 3, after 68, 1 and 2.
            if (!shape.SingleShapes.Any(a => a is ISingleShape && a.MetaData.Key.Key == 38))
            {
                var lineShape3 = shapeData.AddSingleShapeDependendOnSize(shape, (SingleShapeKind.Line));
                lineShape3.FirstPointKey = 7;
                lineShape3.SecondPointKey = 5;
                lineShape3.ShapeInputType = ShapeInputType.First;
                lineShape3.XFormula = new System.Guid("4f75a781-4d77-446b-b014-cec5377950dd");

                var lineShapeElement3 = lineShape3.AddLineElement();
                lineShapeElement3.MirrorType = ShapeMirrorType.Horizontal;
                lineShapeElement3.ApplyKeyAsPriority(new Key16((ushort)68));
                lineShapeElement3.ApplyKeyAsPriority(new Key16((ushort)1));
                lineShapeElement3.ApplyKeyAsPriority(new Key16((ushort)2));
                lineShapeElement3.ApplyKeyAsPriority(new Key16((ushort)3));


                // The first row's condition key here is 1037.
                var lineData3 = lineShape3.AddLineData();
                lineData3.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData3.Priority = 181;
                lineData3.CategoryKey = 443;
                lineData3.Weight = 1;
                lineData3.WeightAdditional = 750;
                lineData3.WeightAdditionalAmount = 0.02;
                lineData3.Color = 10;
                lineData3.NickKind = 14;
                lineData3.ReferenceKey = new System.Guid("b2352f55-6e86-4e06-8868-4ade7572e032");
                lineData3.LineConditionKey = new Key16((ushort)1037);

                // Priority 182 row with condition 1034 and the same reference GUID that shapes 9
                // and 16 use in this position.
                var lineData3Line22 = lineShape3.AddLineData();
                lineData3Line22.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData3Line22.Priority = 182;
                lineData3Line22.CategoryKey = 3;
                lineData3Line22.Weight = 1;
                lineData3Line22.WeightAdditional = 1000;
                lineData3Line22.WeightAdditionalAmount = 0.02;
                lineData3Line22.Color = 15;
                lineData3Line22.NickKind = 2;
                lineData3Line22.ReferenceKey = new System.Guid("9404d4d5-247a-46f2-9d72-475dac6704b6");
                lineData3Line22.LineConditionKey = new Key16((ushort)1034);

                // The Priority 25 row shares condition 1038 and its reference GUID with shape 16.
                var lineData3Line33 = lineShape3.AddLineData();
                lineData3Line33.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData3Line33.Priority = 25;
                lineData3Line33.CategoryKey = 1;
                lineData3Line33.Weight = 150;
                lineData3Line33.WeightAdditional = 200;
                lineData3Line33.WeightAdditionalAmount = 0.02;
                lineData3Line33.Color = 15;
                lineData3Line33.ShapeMainLineType = ShapeMainLineType.Class3;
                lineData3Line33.ReferenceKey = new System.Guid("0d4f6935-8e49-4c4f-9a96-05f3a283f0f9");
                lineData3Line33.LineConditionKey = new Key16((ushort)1038);

                // The Priority 183 row uses condition 1036.
                var lineData3Line44 = lineShape3.AddLineData();
                lineData3Line44.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData3Line44.Priority = 183;
                lineData3Line44.CategoryKey = 3;
                lineData3Line44.Weight = 1;
                lineData3Line44.WeightAdditional = 1000;
                lineData3Line44.WeightAdditionalAmount = 0.02;
                lineData3Line44.Color = 15;
                lineData3Line44.NickKind = 2;
                lineData3Line44.ReferenceKey = new System.Guid("b14a9e79-0fc0-4bdd-881e-da52e1330a5d");
                lineData3Line44.LineConditionKey = new Key16((ushort)1036);

            }
            else
            {
                // Update path for key 38, with the same toggling as keys 9 and 16: digit 3 is
                // enabled.
                var lineShape3 = shape.SingleShapes.FirstOrDefault(a => a is ISingleShape && a.MetaData.Key.Key == 38);

                var lineShapeElement3 = lineShape3.AllShapeElements;
                lineShapeElement3.FirstOrDefault(a => (a.Key.Key % 10) == 0).Enabled = false;
                lineShapeElement3.FirstOrDefault(a => (a.Key.Key % 10) == 0).IsAdditionalPriority = false;
                lineShapeElement3.FirstOrDefault(a => (a.Key.Key % 10) == 8).Enabled = false;
                lineShapeElement3.FirstOrDefault(a => (a.Key.Key % 10) == 8).IsAdditionalPriority = false;

                lineShapeElement3.FirstOrDefault(a => (a.Key.Key % 10) == 3).Enabled = true;
                lineShapeElement3.FirstOrDefault(a => (a.Key.Key % 10) == 3).IsAdditionalPriority = true;


                var lineShapeElement4 = lineShape3.MirrorElements;
                lineShapeElement4.FirstOrDefault(b => (b.Key.Key % 10) == 5).Enabled = true;



                // Rows 31 to 33 repeat this shape's creation rows two to four, with condition keys
                // 1034, 1038 and 1036.
                ITableItemRefShapeLine dataSetLine3;
                if (!lineShape3.TableShapeLine.Any(a => a.Key.Key == 31))
                {
                    dataSetLine3 = lineShape3.AddLineData();
                    dataSetLine3.Key = new Key16(31);
                    dataSetLine3.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                    dataSetLine3.Priority = 182;
                    dataSetLine3.CategoryKey = 3;
                    dataSetLine3.Weight = 1;
                    dataSetLine3.WeightAdditional = 1000;
                    dataSetLine3.WeightAdditionalAmount = 0.02;
                    dataSetLine3.Color = 15;
                    dataSetLine3.NickKind = 2;
                    dataSetLine3.ReferenceKey = new System.Guid("9404d4d5-247a-46f2-9d72-475dac6704b6");
                    dataSetLine3.LineConditionKey = new Key16((ushort)1034);
                }
                // Row 32 is the Priority 25 row with Class3 main line.
                if (!lineShape3.TableShapeLine.Any(a => a.Key.Key == 32))
                {
                    dataSetLine3 = lineShape3.AddLineData();
                    dataSetLine3.Key = new Key16(32);
                    dataSetLine3.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                    dataSetLine3.Priority = 25;
                    dataSetLine3.CategoryKey = 1;
                    dataSetLine3.Weight = 150;
                    dataSetLine3.WeightAdditional = 200;
                    dataSetLine3.WeightAdditionalAmount = 0.02;
                    dataSetLine3.Color = 15;
                    dataSetLine3.ShapeMainLineType = ShapeMainLineType.Class3;
                    dataSetLine3.ReferenceKey = new System.Guid("0d4f6935-8e49-4c4f-9a96-05f3a283f0f9");
                    dataSetLine3.LineConditionKey = new Key16((ushort)1038);
                }
                // Row 33 is the Priority 183 row, with condition 1036.
                if (!lineShape3.TableShapeLine.Any(a => a.Key.Key == 33))
                {
                    dataSetLine3 = lineShape3.AddLineData();
                    dataSetLine3.Key = new Key16(33);
                    dataSetLine3.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                    dataSetLine3.Priority = 183;
                    dataSetLine3.CategoryKey = 3;
                    dataSetLine3.Weight = 1;
                    dataSetLine3.WeightAdditional = 1000;
                    dataSetLine3.WeightAdditionalAmount = 0.02;
                    dataSetLine3.Color = 15;
                    dataSetLine3.NickKind = 2;
                    dataSetLine3.ReferenceKey = new System.Guid("b14a9e79-0fc0-4bdd-881e-da52e1330a5d");
                    dataSetLine3.LineConditionKey = new Key16((ushort)1036);
                }
            }

            // Line shape with metadata key 53, from point 15 to point 6. Its element also receives
            // priority key 0, so the sequence is 68, 0, 1, 2, 3.
            if (!shape.SingleShapes.Any(a => a is ISingleShape && a.MetaData.Key.Key == 53))
            {
                var lineShape4 = shapeData.AddSingleShapeDependendOnSize(shape, (SingleShapeKind.Line));
                lineShape4.FirstPointKey = 15;
                lineShape4.SecondPointKey = 6;
                lineShape4.ShapeInputType = ShapeInputType.First;
                lineShape4.XFormula = new System.Guid("f8260a37-3fc4-4bb7-9982-7b190476ae60");

                var lineShapeElement4 = lineShape4.AddLineElement();
                lineShapeElement4.MirrorType = ShapeMirrorType.Horizontal;
                lineShapeElement4.ApplyKeyAsPriority(new Key16((ushort)68));
                lineShapeElement4.ApplyKeyAsPriority(new Key16((ushort)0));
                lineShapeElement4.ApplyKeyAsPriority(new Key16((ushort)1));
                lineShapeElement4.ApplyKeyAsPriority(new Key16((ushort)2));
                lineShapeElement4.ApplyKeyAsPriority(new Key16((ushort)3));


                // The first row's condition key is 1045, the number also used as the fabric
                // piece's snuggable reference key.
                var lineData4 = lineShape4.AddLineData();
                lineData4.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData4.Priority = 181;
                lineData4.CategoryKey = 443;
                lineData4.Weight = 1;
                lineData4.WeightAdditional = 750;
                lineData4.WeightAdditionalAmount = 0.02;
                lineData4.Color = 10;
                lineData4.NickKind = 14;
                lineData4.ReferenceKey = new System.Guid("8159c2c9-b141-41da-b49b-9c0a62169ec1");
                lineData4.LineConditionKey = new Key16((ushort)1045);

                // Priority 182 row with condition 1034.
                var lineData4Line22 = lineShape4.AddLineData();
                lineData4Line22.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData4Line22.Priority = 182;
                lineData4Line22.CategoryKey = 3;
                lineData4Line22.Weight = 1;
                lineData4Line22.WeightAdditional = 1000;
                lineData4Line22.WeightAdditionalAmount = 0.02;
                lineData4Line22.Color = 15;
                lineData4Line22.NickKind = 2;
                lineData4Line22.ReferenceKey = new System.Guid("9404d4d5-247a-46f2-9d72-475dac6704b6");
                lineData4Line22.LineConditionKey = new Key16((ushort)1034);

                // The Priority 25 row uses condition 1040 with a reference GUID not used by shapes
                // 9, 16 or 38.
                var lineData4Line33 = lineShape4.AddLineData();
                lineData4Line33.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData4Line33.Priority = 25;
                lineData4Line33.CategoryKey = 1;
                lineData4Line33.Weight = 150;
                lineData4Line33.WeightAdditional = 200;
                lineData4Line33.WeightAdditionalAmount = 0.02;
                lineData4Line33.Color = 15;
                lineData4Line33.ShapeMainLineType = ShapeMainLineType.Class3;
                lineData4Line33.ReferenceKey = new System.Guid("2eab154c-0a6f-4c8c-9a8b-8919bd3cffd8");
                lineData4Line33.LineConditionKey = new Key16((ushort)1040);

                // The Priority 183 row uses condition 1037.
                var lineData4Line44 = lineShape4.AddLineData();
                lineData4Line44.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData4Line44.Priority = 183;
                lineData4Line44.CategoryKey = 3;
                lineData4Line44.Weight = 1;
                lineData4Line44.WeightAdditional = 1000;
                lineData4Line44.WeightAdditionalAmount = 0.02;
                lineData4Line44.Color = 15;
                lineData4Line44.NickKind = 2;
                lineData4Line44.ReferenceKey = new System.Guid("b14a9e79-0fc0-4bdd-881e-da52e1330a5d");
                lineData4Line44.LineConditionKey = new Key16((ushort)1037);

            }
            else
            {
                // The update for key 53 enables the element whose key ends in 4 instead of 3; for
                // example, 14 % 10 = 4.
                var lineShape4 = shape.SingleShapes.FirstOrDefault(a => a is ISingleShape && a.MetaData.Key.Key == 53);

                var lineShapeElement4 = lineShape4.AllShapeElements;
                lineShapeElement4.FirstOrDefault(a => (a.Key.Key % 10) == 0).Enabled = false;
                lineShapeElement4.FirstOrDefault(a => (a.Key.Key % 10) == 0).IsAdditionalPriority = false;
                lineShapeElement4.FirstOrDefault(a => (a.Key.Key % 10) == 8).Enabled = false;
                lineShapeElement4.FirstOrDefault(a => (a.Key.Key % 10) == 8).IsAdditionalPriority = false;

                lineShapeElement4.FirstOrDefault(a => (a.Key.Key % 10) == 4).Enabled = true;
                lineShapeElement4.FirstOrDefault(a => (a.Key.Key % 10) == 4).IsAdditionalPriority = true;

                var lineShapeElement5 = lineShape4.MirrorElements;
                lineShapeElement5.FirstOrDefault(b => (b.Key.Key % 10) == 5).Enabled = true;


                // Rows 41 to 43 repeat this shape's creation rows two to four; row 42 carries
                // condition 1040.
                ITableItemRefShapeLine dataSetLine4;
                if (!lineShape4.TableShapeLine.Any(a => a.Key.Key == 41))
                {
                    dataSetLine4 = lineShape4.AddLineData();
                    dataSetLine4.Key = new Key16(41);
                    dataSetLine4.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                    dataSetLine4.Priority = 182;
                    dataSetLine4.CategoryKey = 3;
                    dataSetLine4.Weight = 1;
                    dataSetLine4.WeightAdditional = 1000;
                    dataSetLine4.WeightAdditionalAmount = 0.02;
                    dataSetLine4.Color = 15;
                    dataSetLine4.NickKind = 2;
                    dataSetLine4.ReferenceKey = new System.Guid("9404d4d5-247a-46f2-9d72-475dac6704b6");
                    dataSetLine4.LineConditionKey = new Key16((ushort)1034);
                }
                // Row 42 is the Priority 25 row, with the same reference GUID and condition as its
                // creation counterpart.
                if (!lineShape4.TableShapeLine.Any(a => a.Key.Key == 42))
                {
                    dataSetLine4 = lineShape4.AddLineData();
                    dataSetLine4.Key = new Key16(42);
                    dataSetLine4.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                    dataSetLine4.Priority = 25;
                    dataSetLine4.CategoryKey = 1;
                    dataSetLine4.Weight = 150;
                    dataSetLine4.WeightAdditional = 200;
                    dataSetLine4.WeightAdditionalAmount = 0.02;
                    dataSetLine4.Color = 15;
                    dataSetLine4.ShapeMainLineType = ShapeMainLineType.Class3;
                    dataSetLine4.ReferenceKey = new System.Guid("2eab154c-0a6f-4c8c-9a8b-8919bd3cffd8");
                    dataSetLine4.LineConditionKey = new Key16((ushort)1040);
                }
                // Row 43 is the Priority 183 row, with condition 1037.
                if (!lineShape4.TableShapeLine.Any(a => a.Key.Key == 43))
                {
                    dataSetLine4 = lineShape4.AddLineData();
                    dataSetLine4.Key = new Key16(43);
                    dataSetLine4.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                    dataSetLine4.Priority = 183;
                    dataSetLine4.CategoryKey = 3;
                    dataSetLine4.Weight = 1;
                    dataSetLine4.WeightAdditional = 1000;
                    dataSetLine4.WeightAdditionalAmount = 0.02;
                    dataSetLine4.Color = 15;
                    dataSetLine4.NickKind = 2;
                    dataSetLine4.ReferenceKey = new System.Guid("b14a9e79-0fc0-4bdd-881e-da52e1330a5d");
                    dataSetLine4.LineConditionKey = new Key16((ushort)1037);
                }
            }

            // Line shape with metadata key 64, from point 16 to point 7. It uses the same priority
            // sequence 68, 0, 1, 2, 3 as key 53.
            if (!shape.SingleShapes.Any(a => a is ISingleShape && a.MetaData.Key.Key == 64))
            {
                var lineShape5 = shapeData.AddSingleShapeDependendOnSize(shape, (SingleShapeKind.Line));
                lineShape5.FirstPointKey = 16;
                lineShape5.SecondPointKey = 7;
                lineShape5.ShapeInputType = ShapeInputType.First;
                lineShape5.XFormula = new System.Guid("77b298a5-4dde-43df-a0a4-fcbf141fdba2");

                var lineShapeElement5 = lineShape5.AddLineElement();
                lineShapeElement5.MirrorType = ShapeMirrorType.Horizontal;
                lineShapeElement5.ApplyKeyAsPriority(new Key16((ushort)68));
                lineShapeElement5.ApplyKeyAsPriority(new Key16((ushort)0));
                lineShapeElement5.ApplyKeyAsPriority(new Key16((ushort)1));
                lineShapeElement5.ApplyKeyAsPriority(new Key16((ushort)2));
                lineShapeElement5.ApplyKeyAsPriority(new Key16((ushort)3));


                // The first row's condition key is 1046.
                var lineData5 = lineShape5.AddLineData();
                lineData5.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData5.Priority = 181;
                lineData5.CategoryKey = 443;
                lineData5.Weight = 1;
                lineData5.WeightAdditional = 750;
                lineData5.WeightAdditionalAmount = 0.02;
                lineData5.Color = 10;
                lineData5.NickKind = 14;
                lineData5.ReferenceKey = new System.Guid("06c1c727-0bc8-4d5b-b790-4b7868262cb9");
                lineData5.LineConditionKey = new Key16((ushort)1046);

                // Priority 182 row with condition 1034.
                var lineData5Line22 = lineShape5.AddLineData();
                lineData5Line22.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData5Line22.Priority = 182;
                lineData5Line22.CategoryKey = 3;
                lineData5Line22.Weight = 1;
                lineData5Line22.WeightAdditional = 1000;
                lineData5Line22.WeightAdditionalAmount = 0.02;
                lineData5Line22.Color = 15;
                lineData5Line22.NickKind = 2;
                lineData5Line22.ReferenceKey = new System.Guid("9404d4d5-247a-46f2-9d72-475dac6704b6");
                lineData5Line22.LineConditionKey = new Key16((ushort)1034);

                // The Priority 25 row uses condition 1042.
                var lineData5Line33 = lineShape5.AddLineData();
                lineData5Line33.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData5Line33.Priority = 25;
                lineData5Line33.CategoryKey = 1;
                lineData5Line33.Weight = 150;
                lineData5Line33.WeightAdditional = 200;
                lineData5Line33.WeightAdditionalAmount = 0.02;
                lineData5Line33.Color = 15;
                lineData5Line33.ShapeMainLineType = ShapeMainLineType.Class3;
                lineData5Line33.ReferenceKey = new System.Guid("48a6dbe4-ac56-4f5b-aebc-877258e993e4");
                lineData5Line33.LineConditionKey = new Key16((ushort)1042);

                // The Priority 183 row uses condition 1036.
                var lineData5Line44 = lineShape5.AddLineData();
                lineData5Line44.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData5Line44.Priority = 183;
                lineData5Line44.CategoryKey = 3;
                lineData5Line44.Weight = 1;
                lineData5Line44.WeightAdditional = 1000;
                lineData5Line44.WeightAdditionalAmount = 0.02;
                lineData5Line44.Color = 15;
                lineData5Line44.NickKind = 2;
                lineData5Line44.ReferenceKey = new System.Guid("b14a9e79-0fc0-4bdd-881e-da52e1330a5d");
                lineData5Line44.LineConditionKey = new Key16((ushort)1036);

            }
            else
            {
                // The update for key 64 also enables the element whose key ends in 4.
                var lineShape5 = shape.SingleShapes.FirstOrDefault(a => a is ISingleShape && a.MetaData.Key.Key == 64);
                var lineShapeElement5 = lineShape5.AllShapeElements;
                lineShapeElement5.FirstOrDefault(a => (a.Key.Key % 10) == 0).Enabled = false;
                lineShapeElement5.FirstOrDefault(a => (a.Key.Key % 10) == 0).IsAdditionalPriority = false;
                lineShapeElement5.FirstOrDefault(a => (a.Key.Key % 10) == 8).Enabled = false;
                lineShapeElement5.FirstOrDefault(a => (a.Key.Key % 10) == 8).IsAdditionalPriority = false;

                lineShapeElement5.FirstOrDefault(a => (a.Key.Key % 10) == 4).Enabled = true;
                lineShapeElement5.FirstOrDefault(a => (a.Key.Key % 10) == 4).IsAdditionalPriority = true;

                var lineShapeElement6 = lineShape5.MirrorElements;
                lineShapeElement6.FirstOrDefault(b => (b.Key.Key % 10) == 5).Enabled = true;

                // Rows 51 to 53. The check searches only this shape's TableShapeLine, so data-row
                // key 53 here does not collide with the single shape whose metadata key is 53.
                ITableItemRefShapeLine dataSetLine5;
                if (!lineShape5.TableShapeLine.Any(a => a.Key.Key == 51))
                {
                    dataSetLine5 = lineShape5.AddLineData();
                    dataSetLine5.Key = new Key16(51);
                    dataSetLine5.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                    dataSetLine5.Priority = 182;
                    dataSetLine5.CategoryKey = 3;
                    dataSetLine5.Weight = 1;
                    dataSetLine5.WeightAdditional = 1000;
                    dataSetLine5.WeightAdditionalAmount = 0.02;
                    dataSetLine5.Color = 15;
                    dataSetLine5.NickKind = 2;
                    dataSetLine5.ReferenceKey = new System.Guid("9404d4d5-247a-46f2-9d72-475dac6704b6");
                    dataSetLine5.LineConditionKey = new Key16((ushort)1034);
                }
                // Row 52 is the Priority 25 row, with condition 1042.
                if (!lineShape5.TableShapeLine.Any(a => a.Key.Key == 52))
                {
                    dataSetLine5 = lineShape5.AddLineData();
                    dataSetLine5.Key = new Key16(52);
                    dataSetLine5.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                    dataSetLine5.Priority = 25;
                    dataSetLine5.CategoryKey = 1;
                    dataSetLine5.Weight = 150;
                    dataSetLine5.WeightAdditional = 200;
                    dataSetLine5.WeightAdditionalAmount = 0.02;
                    dataSetLine5.Color = 15;
                    dataSetLine5.ShapeMainLineType = ShapeMainLineType.Class3;
                    dataSetLine5.ReferenceKey = new System.Guid("48a6dbe4-ac56-4f5b-aebc-877258e993e4");
                    dataSetLine5.LineConditionKey = new Key16((ushort)1042);
                }
                // Row 53 is the Priority 183 row, with condition 1036.
                if (!lineShape5.TableShapeLine.Any(a => a.Key.Key == 53))
                {
                    dataSetLine5 = lineShape5.AddLineData();
                    dataSetLine5.Key = new Key16(53);
                    dataSetLine5.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                    dataSetLine5.Priority = 183;
                    dataSetLine5.CategoryKey = 3;
                    dataSetLine5.Weight = 1;
                    dataSetLine5.WeightAdditional = 1000;
                    dataSetLine5.WeightAdditionalAmount = 0.02;
                    dataSetLine5.Color = 15;
                    dataSetLine5.NickKind = 2;
                    dataSetLine5.ReferenceKey = new System.Guid("b14a9e79-0fc0-4bdd-881e-da52e1330a5d");
                    dataSetLine5.LineConditionKey = new Key16((ushort)1036);
                }
            }

            // Line shape with metadata key 70, from point 6 to point 16, with priority keys 68, 1,
            // 2, 3.
            if(!shape.SingleShapes.Any(a => a is ISingleShape && a.MetaData.Key.Key == 70))
            {
                var lineShape6 = shapeData.AddSingleShapeDependendOnSize(shape, (SingleShapeKind.Line));
                lineShape6.FirstPointKey = 6;
                lineShape6.SecondPointKey = 16;
                lineShape6.ShapeInputType = ShapeInputType.First;
                lineShape6.XFormula = new System.Guid("c0ee238d-dcfb-4b82-af8f-0f97cb9950b9");

                var lineShapeElement6 = lineShape6.AddLineElement();
                lineShapeElement6.MirrorType = ShapeMirrorType.Horizontal;
                lineShapeElement6.ApplyKeyAsPriority(new Key16((ushort)68));
                lineShapeElement6.ApplyKeyAsPriority(new Key16((ushort)1));
                lineShapeElement6.ApplyKeyAsPriority(new Key16((ushort)2));
                lineShapeElement6.ApplyKeyAsPriority(new Key16((ushort)3));


                // The first row's condition key is 1045, the same as shape 53's.
                var lineData6 = lineShape6.AddLineData();
                lineData6.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData6.Priority = 181;
                lineData6.CategoryKey = 443;
                lineData6.Weight = 1;
                lineData6.WeightAdditional = 750;
                lineData6.WeightAdditionalAmount = 0.02;
                lineData6.Color = 10;
                lineData6.NickKind = 14;
                lineData6.ReferenceKey = new System.Guid("3219b39e-b98a-4e85-9f6b-51bf044f871f");
                lineData6.LineConditionKey = new Key16((ushort)1045);

                // Unlike the other created shapes, row two here uses the reference GUID and
                // condition 1036 that others put in their Priority 183 row.
                var lineData6Line22 = lineShape6.AddLineData();
                lineData6Line22.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData6Line22.Priority = 182;
                lineData6Line22.CategoryKey = 3;
                lineData6Line22.Weight = 1;
                lineData6Line22.WeightAdditional = 1000;
                lineData6Line22.WeightAdditionalAmount = 0.02;
                lineData6Line22.Color = 15;
                lineData6Line22.NickKind = 2;
                lineData6Line22.ReferenceKey = new System.Guid("b14a9e79-0fc0-4bdd-881e-da52e1330a5d");
                lineData6Line22.LineConditionKey = new Key16((ushort)1036);

                // The Priority 25 row uses condition 1044, a number that appears in no other row.
                var lineData6Line33 = lineShape6.AddLineData();
                lineData6Line33.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData6Line33.Priority = 25;
                lineData6Line33.CategoryKey = 1;
                lineData6Line33.Weight = 150;
                lineData6Line33.WeightAdditional = 200;
                lineData6Line33.WeightAdditionalAmount = 0.02;
                lineData6Line33.Color = 15;
                lineData6Line33.ShapeMainLineType = ShapeMainLineType.Class3;
                lineData6Line33.ReferenceKey = new System.Guid("06c1c727-0bc8-4d5b-b790-4b7868262cb9");
                lineData6Line33.LineConditionKey = new Key16((ushort)1044);

                // The Priority 183 row uses condition 1042 and the reference GUID that shape 64
                // uses for its Priority 25 row.
                var lineData6Line44 = lineShape6.AddLineData();
                lineData6Line44.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData6Line44.Priority = 183;
                lineData6Line44.CategoryKey = 3;
                lineData6Line44.Weight = 1;
                lineData6Line44.WeightAdditional = 1000;
                lineData6Line44.WeightAdditionalAmount = 0.02;
                lineData6Line44.Color = 15;
                lineData6Line44.NickKind = 2;
                lineData6Line44.ReferenceKey = new System.Guid("48a6dbe4-ac56-4f5b-aebc-877258e993e4");
                lineData6Line44.LineConditionKey = new Key16((ushort)1042);

            }
            else
            {
                // The update for key 70 enables the element ending in 3, like keys 9, 16 and 38.
                var lineShape6 = shape.SingleShapes.FirstOrDefault(a => a is ISingleShape && a.MetaData.Key.Key == 70);
                var lineShapeElement6 = lineShape6.AllShapeElements;
                lineShapeElement6.FirstOrDefault(a => (a.Key.Key % 10) == 0).Enabled = false;
                lineShapeElement6.FirstOrDefault(a => (a.Key.Key % 10) == 0).IsAdditionalPriority = false;
                lineShapeElement6.FirstOrDefault(a => (a.Key.Key % 10) == 8).Enabled = false;
                lineShapeElement6.FirstOrDefault(a => (a.Key.Key % 10) == 8).IsAdditionalPriority = false;

                lineShapeElement6.FirstOrDefault(a => (a.Key.Key % 10) == 3).Enabled = true;
                lineShapeElement6.FirstOrDefault(a => (a.Key.Key % 10) == 3).IsAdditionalPriority = true;

                var lineShapeElement7 = lineShape6.MirrorElements;
                lineShapeElement7.FirstOrDefault(b => (b.Key.Key % 10) == 5).Enabled = true;

                // Rows 61 to 63 take the values set here. Rows 62 and 63 differ from this shape's
                // creation rows: 62 uses condition 1042 where the created Priority 25 row uses
                // 1044, and 63 uses 1037 where the created Priority 183 row uses 1042. The final
                // data of shape 70 therefore depends on which branch ran.
                ITableItemRefShapeLine dataSetLine6;
                if (!lineShape6.TableShapeLine.Any(a => a.Key.Key == 61))
                {
                    dataSetLine6 = lineShape6.AddLineData();
                    dataSetLine6.Key = new Key16(61);
                    dataSetLine6.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                    dataSetLine6.Priority = 182;
                    dataSetLine6.CategoryKey = 3;
                    dataSetLine6.Weight = 1;
                    dataSetLine6.WeightAdditional = 1000;
                    dataSetLine6.WeightAdditionalAmount = 0.02;
                    dataSetLine6.Color = 15;
                    dataSetLine6.NickKind = 2;
                    dataSetLine6.ReferenceKey = new System.Guid("b14a9e79-0fc0-4bdd-881e-da52e1330a5d");
                    dataSetLine6.LineConditionKey = new Key16((ushort)1036);
                }
                if (!lineShape6.TableShapeLine.Any(a => a.Key.Key == 62))
                {
                    dataSetLine6 = lineShape6.AddLineData();
                    dataSetLine6.Key = new Key16(62);
                    dataSetLine6.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                    dataSetLine6.Priority = 25;
                    dataSetLine6.CategoryKey = 1;
                    dataSetLine6.Weight = 150;
                    dataSetLine6.WeightAdditional = 200;
                    dataSetLine6.WeightAdditionalAmount = 0.02;
                    dataSetLine6.Color = 15;
                    dataSetLine6.ShapeMainLineType = ShapeMainLineType.Class3;
                    dataSetLine6.ReferenceKey = new System.Guid("48a6dbe4-ac56-4f5b-aebc-877258e993e4");
                    dataSetLine6.LineConditionKey = new Key16((ushort)1042);
                }
                if (!lineShape6.TableShapeLine.Any(a => a.Key.Key == 63))
                {
                    dataSetLine6 = lineShape6.AddLineData();
                    dataSetLine6.Key = new Key16(63);
                    dataSetLine6.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                    dataSetLine6.Priority = 183;
                    dataSetLine6.CategoryKey = 3;
                    dataSetLine6.Weight = 1;
                    dataSetLine6.WeightAdditional = 1000;
                    dataSetLine6.WeightAdditionalAmount = 0.02;
                    dataSetLine6.Color = 15;
                    dataSetLine6.NickKind = 2;
                    dataSetLine6.ReferenceKey = new System.Guid("b14a9e79-0fc0-4bdd-881e-da52e1330a5d");
                    dataSetLine6.LineConditionKey = new Key16((ushort)1037);
                }
            }

            // Line shape with metadata key 84, from point 16 to point 15. It has the longest
            // priority sequence, 68, 0, 1, 2, 3, 4, and this branch also creates a mark shape.
            if(!shape.SingleShapes.Any(a => a is ISingleShape && a.MetaData.Key.Key == 84))
            {
                var lineShape7 = shapeData.AddSingleShapeDependendOnSize(shape, (SingleShapeKind.Line));
                lineShape7.FirstPointKey = 16;
                lineShape7.SecondPointKey = 15;
                lineShape7.ShapeInputType = ShapeInputType.First;
                lineShape7.XFormula = new System.Guid("48f61a8d-fe92-48b0-bf45-6fa13ed9009f");

                var lineShapeElement7 = lineShape7.AddLineElement();
                lineShapeElement7.MirrorType = ShapeMirrorType.Horizontal;
                lineShapeElement7.ApplyKeyAsPriority(new Key16((ushort)68));
                lineShapeElement7.ApplyKeyAsPriority(new Key16((ushort)0));
                lineShapeElement7.ApplyKeyAsPriority(new Key16((ushort)1));
                lineShapeElement7.ApplyKeyAsPriority(new Key16((ushort)2));
                lineShapeElement7.ApplyKeyAsPriority(new Key16((ushort)3));
                lineShapeElement7.ApplyKeyAsPriority(new Key16((ushort)4));


                // The first row's condition key is 1043, and the Priority 25 row below uses the
                // same condition.
                var lineData7 = lineShape7.AddLineData();
                lineData7.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData7.Priority = 181;
                lineData7.CategoryKey = 443;
                lineData7.Weight = 1;
                lineData7.WeightAdditional = 750;
                lineData7.WeightAdditionalAmount = 0.02;
                lineData7.Color = 10;
                lineData7.NickKind = 14;
                lineData7.ReferenceKey = new System.Guid("d8dd923c-d465-4bcf-b585-196d30f6a695");
                lineData7.LineConditionKey = new Key16((ushort)1043);

                // Priority 182 row with condition 1034.
                var lineData7Line22 = lineShape7.AddLineData();
                lineData7Line22.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData7Line22.Priority = 182;
                lineData7Line22.CategoryKey = 3;
                lineData7Line22.Weight = 1;
                lineData7Line22.WeightAdditional = 1000;
                lineData7Line22.WeightAdditionalAmount = 0.02;
                lineData7Line22.Color = 15;
                lineData7Line22.NickKind = 2;
                lineData7Line22.ReferenceKey = new System.Guid("9404d4d5-247a-46f2-9d72-475dac6704b6");
                lineData7Line22.LineConditionKey = new Key16((ushort)1034);

                var lineData7Line33 = lineShape7.AddLineData();
                lineData7Line33.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData7Line33.Priority = 25;
                lineData7Line33.CategoryKey = 1;
                lineData7Line33.Weight = 150;
                lineData7Line33.WeightAdditional = 200;
                lineData7Line33.WeightAdditionalAmount = 0.02;
                lineData7Line33.Color = 15;
                lineData7Line33.ShapeMainLineType = ShapeMainLineType.Class3;
                lineData7Line33.ReferenceKey = new System.Guid("4683d1b1-19b7-4cf3-98e7-75565c9535b3");
                lineData7Line33.LineConditionKey = new Key16((ushort)1043);

                // The Priority 183 row uses condition 1036.
                var lineData7Line44 = lineShape7.AddLineData();
                lineData7Line44.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lineData7Line44.Priority = 183;
                lineData7Line44.CategoryKey = 3;
                lineData7Line44.Weight = 1;
                lineData7Line44.WeightAdditional = 1000;
                lineData7Line44.WeightAdditionalAmount = 0.02;
                lineData7Line44.Color = 15;
                lineData7Line44.NickKind = 2;
                lineData7Line44.ReferenceKey = new System.Guid("b14a9e79-0fc0-4bdd-881e-da52e1330a5d");
                lineData7Line44.LineConditionKey = new Key16((ushort)1036);

                // A separate single shape of kind TelrozoShapeMark is created on the base size
                // with FirstItem 10, and two mark entries are added to it.
                var markShape1 = shapeData.AddSingleShapeDependendOnSize(shape, SingleShapeKind.TelrozoShapeMark);
                markShape1.FirstItem = 10;

                // The first mark holds standard text: the string 125.0 paired with a GUID, aligned
                // left, orientation 110, line condition 1034.
                var dataSetMark1 = markShape1.AddMarkData();
                dataSetMark1.KnittingElementAlignment = ShapeSide.Left;
                dataSetMark1.Orientation = 110;
                dataSetMark1.ConditionReferenceKey = new System.Guid("fffb44f4-ec99-46bf-ad4a-ffe59034e860");
                dataSetMark1.MarkContentKind = MarkContentKind.StandardText;
                dataSetMark1.Text = new TranslatedValue("125.0", new System.Guid("e229da8d-a39a-49dd-a0d1-61eed62f79ac"));
                dataSetMark1.LineConditionKey = new Key16((ushort)1034);

                // The second mark is centred at the left-top-centre position of the line. It shows
                // referenced text via MarkRefKey (160, 39), with relative position (0, 0),
                // orientation 83 and line condition 1035.
                var dataSetMark2 = markShape1.AddMarkData();
                dataSetMark2.ShapeMarkKind = ShapeMarkKind.MarkCentre;
                dataSetMark2.PositionAtShapeLine = ShapeMarkLinePos.LeftTopCenter;
                dataSetMark2.BeginReferenceKey = new System.Guid("8eb617e9-0a9c-4ca2-9b7d-dda2b9448836");
                dataSetMark2.KnittingElementAlignment = ShapeSide.Left;
                dataSetMark2.Orientation = 83;
                dataSetMark2.RelativePosition = new Position<double>(0, 0);
                dataSetMark2.ConditionReferenceKey = new System.Guid("42b4d80d-6498-4df9-9f49-bf4f132f1724");
                dataSetMark2.MarkContentKind = MarkContentKind.ReferencedText;
                dataSetMark2.MarkRefKey = new Position<int>(160, 39);
                dataSetMark2.LineConditionKey = new Key16((ushort)1035);

            }
            else
            {
                // The update for key 84 enables the element ending in 4, like keys 53 and 64.
                var lineShape7 = shape.SingleShapes.FirstOrDefault(a => a is ISingleShape && a.MetaData.Key.Key == 84);
                var lineShapeElement7 = lineShape7.AllShapeElements;
                lineShapeElement7.FirstOrDefault(a => (a.Key.Key % 10) == 0).Enabled = false;
                lineShapeElement7.FirstOrDefault(a => (a.Key.Key % 10) == 0).IsAdditionalPriority = false;
                lineShapeElement7.FirstOrDefault(a => (a.Key.Key % 10) == 8).Enabled = false;
                lineShapeElement7.FirstOrDefault(a => (a.Key.Key % 10) == 8).IsAdditionalPriority = false;

                lineShapeElement7.FirstOrDefault(a => (a.Key.Key % 10) == 4).Enabled = true;
                lineShapeElement7.FirstOrDefault(a => (a.Key.Key % 10) == 4).IsAdditionalPriority = true;

                var lineShapeElement8 = lineShape7.MirrorElements;
                lineShapeElement8.FirstOrDefault(b => (b.Key.Key % 10) == 5).Enabled = true;


                // Rows 71 to 73 repeat this shape's creation rows two to four.
                ITableItemRefShapeLine dataSetLine7;
                if (!lineShape7.TableShapeLine.Any(a => a.Key.Key == 71))
                {
                    dataSetLine7 = lineShape7.AddLineData();
                    dataSetLine7.Key = new Key16(71);
                    dataSetLine7.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                    dataSetLine7.Priority = 182;
                    dataSetLine7.CategoryKey = 3;
                    dataSetLine7.Weight = 1;
                    dataSetLine7.WeightAdditional = 1000;
                    dataSetLine7.WeightAdditionalAmount = 0.02;
                    dataSetLine7.Color = 15;
                    dataSetLine7.NickKind = 2;
                    dataSetLine7.ReferenceKey = new System.Guid("9404d4d5-247a-46f2-9d72-475dac6704b6");
                    dataSetLine7.LineConditionKey = new Key16((ushort)1034);
                }
                // Row 72 is the Priority 25 row, with condition 1043.
                if (!lineShape7.TableShapeLine.Any(a => a.Key.Key == 72))
                {
                    dataSetLine7 = lineShape7.AddLineData();
                    dataSetLine7.Key = new Key16(72);
                    dataSetLine7.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                    dataSetLine7.Priority = 25;
                    dataSetLine7.CategoryKey = 1;
                    dataSetLine7.Weight = 150;
                    dataSetLine7.WeightAdditional = 200;
                    dataSetLine7.WeightAdditionalAmount = 0.02;
                    dataSetLine7.Color = 15;
                    dataSetLine7.ShapeMainLineType = ShapeMainLineType.Class3;
                    dataSetLine7.ReferenceKey = new System.Guid("4683d1b1-19b7-4cf3-98e7-75565c9535b3");
                    dataSetLine7.LineConditionKey = new Key16((ushort)1043);
                }
                // Row 73 is the Priority 183 row, with condition 1036.
                if (!lineShape7.TableShapeLine.Any(a => a.Key.Key == 73))
                {
                    dataSetLine7 = lineShape7.AddLineData();
                    dataSetLine7.Key = new Key16(73);
                    dataSetLine7.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                    dataSetLine7.Priority = 183;
                    dataSetLine7.CategoryKey = 3;
                    dataSetLine7.Weight = 1;
                    dataSetLine7.WeightAdditional = 1000;
                    dataSetLine7.WeightAdditionalAmount = 0.02;
                    dataSetLine7.Color = 15;
                    dataSetLine7.NickKind = 2;
                    dataSetLine7.ReferenceKey = new System.Guid("b14a9e79-0fc0-4bdd-881e-da52e1330a5d");
                    dataSetLine7.LineConditionKey = new Key16((ushort)1036);
                }


                // On this path the mark data go onto the single shape found under key 84, the same
                // object as lineShape7, not onto a separate mark shape. AddMarkData is given
                // explicit keys 10 and 11, and no existence check precedes these calls.
                var markShape1 = shape.SingleShapes.FirstOrDefault(a => a is ISingleShape && a.MetaData.Key.Key == 84);
                markShape1.FirstItem = 10;

                // The mark values repeat the creation branch; only the explicit keys 10 and 11 are
                // added.
                var dataSetMark1 = markShape1.AddMarkData(new Key16((ushort)10));
                dataSetMark1.KnittingElementAlignment = ShapeSide.Left;
                dataSetMark1.Orientation = 110;
                dataSetMark1.ConditionReferenceKey = new System.Guid("fffb44f4-ec99-46bf-ad4a-ffe59034e860");
                dataSetMark1.MarkContentKind = MarkContentKind.StandardText;
                dataSetMark1.Text = new TranslatedValue("125.0", new System.Guid("e229da8d-a39a-49dd-a0d1-61eed62f79ac"));
                dataSetMark1.LineConditionKey = new Key16((ushort)1034);

                var dataSetMark2 = markShape1.AddMarkData(new Key16((ushort)11));
                dataSetMark2.ShapeMarkKind = ShapeMarkKind.MarkCentre;
                dataSetMark2.PositionAtShapeLine = ShapeMarkLinePos.LeftTopCenter;
                dataSetMark2.BeginReferenceKey = new System.Guid("8eb617e9-0a9c-4ca2-9b7d-dda2b9448836");
                dataSetMark2.KnittingElementAlignment = ShapeSide.Left;
                dataSetMark2.Orientation = 83;
                dataSetMark2.RelativePosition = new Position<double>(0, 0);
                dataSetMark2.ConditionReferenceKey = new System.Guid("42b4d80d-6498-4df9-9f49-bf4f132f1724");
                dataSetMark2.MarkContentKind = MarkContentKind.ReferencedText;
                dataSetMark2.MarkRefKey = new Position<int>(160, 39);
                dataSetMark2.LineConditionKey = new Key16((ushort)1035);

            }
            #endregion ms_tblSingleShape_Line
        }
    }
}
