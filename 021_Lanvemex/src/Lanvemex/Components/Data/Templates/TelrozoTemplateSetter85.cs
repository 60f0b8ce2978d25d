using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// TelrozoTemplateSetter85
    /// 
    /// Template zur automatischen Ermittlung der Länge und Breite von T-Shirts 
    /// auf der Basis von Maßen bzw. weiteren Berechnungswerten.
    /// </summary>
    [Guid("578113d9-f756-493b-b246-6e97a0bd3cc6")]
    public sealed class TelrozoTemplateSetter85 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Funktion zum Setzen des Templates auf ein Schnitteil.
        /// </summary>
        /// <param name="shapeData">Das Schnitteil, auf das das Template angewendet werden soll.</param>
        public void SetTemplateData(IShapeData shapeData)
        {
            // Sicherstellen, dass nun auch benötigte IDs im Schnitteil eindeutig sind.
            shapeData.GuaranteeUniqueIds("79B2FC5E-EAD2-4660-8E3E-AE587C2635CD");

            #region TELROZO_Berechnung_Laenge

            #region Neue MESS-Zeile in Messtabelle S_R_MESS definieren

            // The measurement row is built before the formula rows and uses the same name,
            // TELROZO_Laenge_ZD. The length formula further down reads [TELROZO_Laenge_ZD], so this row
            // supplies the value that formula divides.
            ITableRefMeasurement measurementTableReference_0 = shapeData.Grading.TableMeasurement;                  // Referenz auf die Messtabelle ermitteln (ggf. erstellen falls dieses im Schnitteil noch nicht vorhanden).

            // AddNewItem only hands back a row object to fill in. The row reaches the table only
            // through AddItem at the end of this block, so every property is set before that call.
            ITableItemRefMeasurement measurementTableLine_0 = measurementTableReference_0.CreateItem();                           // Neue Zeile in dieser Messtabelle anlegen.
            // Because the tag is user-defined, the measurement name comes from VariableName and
            // Identifier below rather than from the table reference in the pattern drawing.
            measurementTableLine_0.IsUserDefinedTag = true;                                                                       // Namen des zu erstellenden Maßes wurde nicht aus der Tabellenreferenzierung in der Musterzeichnung übernommen, daher: Anlegen des notwendigen Schlüsselwerts.
            measurementTableLine_0.IsUsed = true;                                                                                 // Maßzeile aktivieren.
            measurementTableLine_0.Description = "TELROZO_Laenge_ZD";                                                                // Namen des Maßes setzen.
            measurementTableLine_0.Identifier = "TELROZO_Laenge_ZD";                                                                  // Bezeichnung des Maßes setzen.
            // A size-specific entry has to exist before BaseSize and Value can be assigned. Here
            // exactly one entry is created, for the base size only.
            ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurement_0 = measurementTableLine_0.CreateSizeSpecificMeasurementOrFormulaData(); measurementTableLine_0.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurement_0); // Anlegen des Maßes
            // Every template in this group uses this same base-size Guid. If one row used a
            // different Guid, its start value would belong to another size.
            sizeSpecificMeasurement_0.ShapeSizeId = new Guid("579F1864-94DA-48b6-AFE9-549F3F5B8431");                                // Referenz auf die Basisgröße im Datenmodel erstellen und Guid der Basisgröße setzen.
            // The start value is zero. The real measurement is entered later for the base size.
            sizeSpecificMeasurement_0.LengthInCm = 0;                                                                                  // Wert der Anlage setzen.
            measurementTableReference_0.AddItem(measurementTableLine_0);                                                          // Fertige Zeile in Messtabelle S_R_MESS aufnehmen.
            #endregion Neue MESS-Zeile in Messtabelle S_R_MESS definieren

            // Formula rows go into the formula table, which is separate from the measurement table
            // used above.
            ITableRefFormula formulaTableReferenz0 = shapeData.Grading.TableFormula;                                // Referenz auf die Berchnungstabelle ermitteln (ggf. erstellen falls dieses im Schnitteil noch nicht vorhanden).
            #region Neue AUS-Zeile in Berechnungstabelle S_RE_AUS definieren

            // As with the measurement row, nothing is added to the table until AddItem at the end
            // of this block.
            ITableItemRefFormula formulaTableLine_0 = formulaTableReferenz0.CreateItem();                                        // Neue Zeile in dieser Medingsliste anlegen.
            formulaTableLine_0.Description = "TELROZO_Laenge_ZD";                                                                   // Namen des zu erstellenden Maßes setzen.
            // ################################## Referenzen anlegen                                                                 // Zwischenüberschrift, ohne direkte Auswirkung auf die Datenstruktur!
            formulaTableLine_0.UsedMeasurementOrFormula = new[]                                                            // Referenzen auf verwendete Messungen/Berechnungen in der Formel (wie im NCalc-Ausdruck definiert) setzen.
            {
                new UsedMeasurementOrFormulaReference(true, new Key16(321)),                                                     // Hardkodierte Referenz auf "Breite_oben"
                new UsedMeasurementOrFormulaReference(true, new Key16(356))                                                      // Hardkodierte Referenz auf "Halsbruch_oben"
            };

            // This is an NCalc expression, and names in square brackets resolve to rows of the
            // shape piece. Example: a value of 94.25 for [TELROZO_Laenge_ZD] gives 94.25 / 3.14159 ≈
            // 30.0. With the start value of zero the result is 0.
            formulaTableLine_0.FormulaExpression = "[TELROZO_Laenge_ZD] / PI()";                                                               // Formel auf die oben referenzierten Messungen/Berchnungen setzen.

            // ################################## Wert für die Basisgröße als Laufvariable definieren                                // Zwischenüberschrift, ohne direkte Auswirkung auf die Datenstruktur!
            formulaTableLine_0.MarkerForMarkerLines = true;                                                                      // Namen des zu erstellenden Maßes nicht in der Tabellenreferenz in der Musterzeichnung wiederholen; daher Anlegen des notwendigen Schlüsselwerts.
            // Only rows marked active are meant to take part in the calculation. Setting this to
            // false would keep the row but switch it off.
            formulaTableLine_0.IsUsed = true;                                                                                    // Formelzeile als Aktiv markieren.
            formulaTableLine_0.Identifier = "TELROZO_Laenge_ZD";                                                                     // Bezeichnung der Berchnung setzen.
            // This entry holds the per-size value of the calculation, separately from the formula
            // text.
            ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurement_1 = formulaTableLine_0.CreateSizeSpecificMeasurementOrFormulaData(); formulaTableLine_0.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurement_1); // Anlegen der Berechnung.
            // The base-size Guid must match the one on the measurement row above so that both
            // values refer to the same size.
            sizeSpecificMeasurement_1.ShapeSizeId = new Guid("579F1864-94DA-48b6-AFE9-549F3F5B8431");                               // Referenz auf die Basisgröße im Datenmodel erstellen und Guid der Basisgröße setzen.
            // Zero is only the initial stored value. It is meant to be replaced once the formula
            // is evaluated.
            sizeSpecificMeasurement_1.LengthInCm = 0;                                                                                 // Den Wert der Berchnung auf 0 setzen.
            // The finished row is appended here, after all its properties have been set.
            formulaTableReferenz0.AddItem(formulaTableLine_0);                                                                   // Fertige Zeile in Berechnungstabelle S_RE_AUS aufnehmen.
            #endregion Neue AUS-Zeile in Berechnungstabelle S_RE_AUS definieren
            #endregion TELROZO_Berechnung_Laenge 

            #region TELROZO_Berechnung_Breite

            #region Neue AUS-Zeile in Berechnungstabelle S_R_AUS definieren

            // The formula table reference is fetched again for the width block. A second call of
            // the same method is not meant to create a second table.
            ITableRefFormula formulaTableReferenz1 = shapeData.Grading.TableFormula;                                // Referenz auf die Berchnungstabelle ermitteln (ggf. erstellen falls dieses im Schnitteil noch nicht vorhanden).

            // This is a second formula row in the same table. Its variable name differs from the
            // length row so the two entries do not collide.
            ITableItemRefFormula formulaTableLine_1 = formulaTableReferenz1.CreateItem();                                        // Neue Zeile in dieser Berechnungstabelle anlegen.
            formulaTableLine_1.Description = "TELROZO_Breite_ZD";                                                                   // Namen des zu erstellenden Maßes setzen.

            // ################################## Referenzen anlegen                                                                 // Zwischenüberschrift, ohne direkte Auswirkung auf die Datenstruktur!         
            formulaTableLine_1.UsedMeasurementOrFormula = new[]                                                            // Referenzen auf verwendete Messungen/Berechnungen in der Formel (wie im NCalc-Ausdruck definiert) setzen.
            {
                new UsedMeasurementOrFormulaReference(true, new Key16(342)),                                                     // Hardkodierte Referenz auf "Taille"
                new UsedMeasurementOrFormulaReference(true, new Key16(313)),                                                     // Hardkodierte Referenz auf "Brustweite"
                new UsedMeasurementOrFormulaReference(true, new Key16(336))                                                      // Hardkodierte Referenz auf "FBrustbogen_ZD"
            };

            // Worked example: TELROZO_Breite_ZD = 100, Brustweite_ZD_Zuschlag = 8 and FBrustbogen_ZD =
            // 40 give (100 - (8 + 40) / 4) / 2 = (100 - 12) / 2 = 44. In NCalc the division by 4
            // binds tighter than the subtraction, so only the sum in brackets is quartered.
            formulaTableLine_1.FormulaExpression = "([TELROZO_Breite_ZD] - ([Brustweite_ZD_Zuschlag] + [FBrustbogen_ZD]) / 4) / 2";           // Formel auf die oben referenzierten Messungen/Berchnungen setzen. 

            // ################################## Wert für die Basisgröße als Laufvariable definieren                                // Zwischenüberschrift, ohne direkte Auswirkung auf die Datenstruktur!
            formulaTableLine_1.MarkerForMarkerLines = true;                                                                      // Namen des zu erstellenden Maßes nicht in der Tabellenreferenz in der Musterzeichnung wiederholen; daher Anlegen des notwendigen Schlüsselwerts.
            // The row is activated in the same way as the length row.
            formulaTableLine_1.IsUsed = true;                                                                                    // Formelzeile als Aktiv markieren.
            // The identifier matches the variable name, just as the other rows of this template
            // do.
            formulaTableLine_1.Identifier = "TELROZO_Breite_ZD";                                                                     // Bezeichnung der Berchnung setzen.
            // The per-size value of the width calculation is created here.
            ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurement_2 = formulaTableLine_1.CreateSizeSpecificMeasurementOrFormulaData(); formulaTableLine_1.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurement_2); // Anlegen der Berechnung.
            // The same base-size Guid is used as for all other rows of this template.
            sizeSpecificMeasurement_2.ShapeSizeId = new Guid("579F1864-94DA-48b6-AFE9-549F3F5B8431");                               // Referenz auf die Basisgröße im Datenmodel erstellen und Guid der Basisgröße setzen.
            // The start value is zero, as for the length row.
            sizeSpecificMeasurement_2.LengthInCm = 0;                                                                                 // Den Wert der Berchnung auf 0 setzen.
            // The width row is appended last, so it ends up after the length row in the formula
            // table.
            formulaTableReferenz1.AddItem(formulaTableLine_1);                                                                   // Fertige Zeile in Berechnungstabelle S_RE_AUS aufnehmen.
            #endregion Neue AUS-Zeile in Berechnungstabelle S_R_AUS definieren
            #endregion TELROZO_Berechnung_Breite
        }
    }
}
