using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// TelrozoTemplateSetter87
    /// 
    /// Template zur automatischen Ermittlung der Länge und Breite von T-Shirts 
    /// auf der Basis von Maßen bzw. weiteren Berechnungswerten.
    /// </summary>
    [Guid("b0211b6e-4fb1-4927-aa18-ad7e6c9c7093")]
    public sealed class TelrozoTemplateSetter87 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Funktion zum Setzen des Templates auf ein Schnitteil.
        /// </summary>
        /// <param name="shapeData">Das Schnitteil, auf das das Template angewendet werden soll.</param>
        public void SetTemplateData(IShapeData shapeData)
        {
            // Sicherstellen, dass nun auch benötigte IDs im Schnitteil eindeutig sind.
            shapeData.GuaranteeUniqueIds("79B2FC5E-EAD2-4660-8E3E-AE587C2635CD");

            #region TELROZO_Berechnung_Länge

            #region Neue MESS-Zeile in Messtabelle S_R_MESS definieren

            // As in the first template, a measurement row named TELROZO_Laenge_ZD is created first,
            // and the length formula below reads it.
            ITableRefMeasurement measurementTableReference_0 = shapeData.Grading.TableMeasurement;                  // Referenz auf die Messtabelle ermitteln (ggf. erstellen falls dieses im Schnitteil noch nicht vorhanden).

            // The row is not part of the table until AddItem at the end of this block.
            ITableItemRefMeasurement measurementTableLine_0 = measurementTableReference_0.CreateItem();                           // Neue Zeile in dieser Messtabelle anlegen.
            // Because the tag is user-defined, the measurement name is taken from VariableName and
            // Identifier.
            measurementTableLine_0.IsUserDefinedTag = true;                                                                       // Namen des zu erstellenden Maßes wurde nicht aus der Tabellenreferenzierung in der Musterzeichnung übernommen, daher: Anlegen des notwendigen Schlüsselwerts.
            measurementTableLine_0.IsUsed = true;                                                                                 // Maßzeile aktivieren.
            measurementTableLine_0.Description = "TELROZO_Laenge_ZD";                                                                // Namen des Maßes setzen.
            measurementTableLine_0.Identifier = "TELROZO_Laenge_ZD";                                                                  // Bezeichnung des Maßes setzen.
            // A size-specific entry must exist before BaseSize and Value are set.
            ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurement_0 = measurementTableLine_0.CreateSizeSpecificMeasurementOrFormulaData(); measurementTableLine_0.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurement_0); // Anlegen des Maßes
            // All rows of this template use this base-size Guid.
            sizeSpecificMeasurement_0.ShapeSizeId = new Guid("579F1864-94DA-48b6-AFE9-549F3F5B8431");                                // Referenz auf die Basisgröße im Datenmodel erstellen und Guid der Basisgröße setzen.
            // The start value is zero.
            sizeSpecificMeasurement_0.LengthInCm = 0;                                                                                  // Wert der Anlage setzen.
            // The measurement row is added only after it has been completely filled in.
            measurementTableReference_0.AddItem(measurementTableLine_0);                                                          // Fertige Zeile in Messtabelle S_R_MESS aufnehmen.
            #endregion Neue MESS-Zeile in Messtabelle S_R_MESS definieren

            // Formula rows go into the separate formula table.
            ITableRefFormula formulaTableReferenz0 = shapeData.Grading.TableFormula;                                // Referenz auf die Berchnungstabelle ermitteln (ggf. erstellen falls dieses im Schnitteil noch nicht vorhanden).
            #region Neue AUS-Zeile in Berechnungstabelle S_RE_AUS definieren

            // The row is filled in before AddItem adds it.
            ITableItemRefFormula formulaTableLine_0 = formulaTableReferenz0.CreateItem();                                        // Neue Zeile in dieser Medingsliste anlegen.
            formulaTableLine_0.Description = "TELROZO_Laenge_ZD";                                                                   // Namen des zu erstellenden Maßes setzen.

            // ################################## Referenzen anlegen                                                                 // Zwischenüberschrift, ohne direkte Auswirkung auf die Datenstruktur!
            formulaTableLine_0.UsedMeasurementOrFormula = new[]                                                            // Referenzen auf verwendete Messungen/Berechnungen in der Formel (wie im NCalc-Ausdruck definiert) setzen.
            {
                new UsedMeasurementOrFormulaReference(true, new Key16(321)),                                                     // Hardkodierte Referenz auf "Breite_oben"
                new UsedMeasurementOrFormulaReference(true, new Key16(356))                                                      // Hardkodierte Referenz auf "Halsbruch_oben"
            };

            // Example: 94.25 / PI() ≈ 30.0. With the start value of zero the result stays 0.
            formulaTableLine_0.FormulaExpression = "[TELROZO_Laenge_ZD] / PI()";                                                               // Formel auf die oben referenzierten Messungen/Berchnungen setzen.

            // ################################## Wert für die Basisgröße als Laufvariable definieren                                // Zwischenüberschrift, ohne direkte Auswirkung auf die Datenstruktur!
            formulaTableLine_0.MarkerForMarkerLines = true;                                                                      // Namen des zu erstellenden Maßes nicht in der Tabellenreferenz in der Musterzeichnung wiederholen; daher Anlegen des notwendigen Schlüsselwerts.
            // Only active rows are meant to be used in the calculation.
            formulaTableLine_0.IsUsed = true;                                                                                    // Formelzeile als Aktiv markieren.
            // The identifier matches the variable name.
            formulaTableLine_0.Identifier = "TELROZO_Laenge_ZD";                                                                     // Bezeichnung der Berchnung setzen.
            // This entry holds the per-size value of the length calculation.
            ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurement_1 = formulaTableLine_0.CreateSizeSpecificMeasurementOrFormulaData(); formulaTableLine_0.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurement_1); // Anlegen der Berechnung.
            // The same base-size Guid is used as on the measurement row.
            sizeSpecificMeasurement_1.ShapeSizeId = new Guid("579F1864-94DA-48b6-AFE9-549F3F5B8431");                               // Referenz auf die Basisgröße im Datenmodel erstellen und Guid der Basisgröße setzen.
            // The start value is zero.
            sizeSpecificMeasurement_1.LengthInCm = 0;                                                                                 // Den Wert der Berchnung auf 0 setzen.
            // The length row is appended before the width row.
            formulaTableReferenz0.AddItem(formulaTableLine_0);                                                                   // Fertige Zeile in Berechnungstabelle S_RE_AUS aufnehmen.
            #endregion Neue AUS-Zeile in Berechnungstabelle S_RE_AUS definieren
            #endregion TELROZO_Berechnung_Länge 

            #region TELROZO_Berechnung_Breite

            #region Neue AUS-Zeile in Berechnungstabelle S_R_AUS definieren

            // The formula table reference is fetched again for the width block.
            ITableRefFormula formulaTableReferenz1 = shapeData.Grading.TableFormula;                                // Referenz auf die Berchnungstabelle ermitteln (ggf. erstellen falls dieses im Schnitteil noch nicht vorhanden).

            // This second formula row has its own variable name, TELROZO_Breite_ZD.
            ITableItemRefFormula formulaTableLine_1 = formulaTableReferenz1.CreateItem();                                        // Neue Zeile in dieser Berechnungstabelle anlegen.
            // The length and width rows must keep different variable names.
            formulaTableLine_1.Description = "TELROZO_Breite_ZD";                                                                   // Namen des zu erstellenden Maßes setzen.

            // ################################## Referenzen anlegen                                                                 // Zwischenüberschrift, ohne direkte Auswirkung auf die Datenstruktur!         
            formulaTableLine_1.UsedMeasurementOrFormula = new[]                                                            // Referenzen auf verwendete Messungen/Berechnungen in der Formel (wie im NCalc-Ausdruck definiert) setzen.
            {
                new UsedMeasurementOrFormulaReference(true, new Key16(342)),                                                     // Hardkodierte Referenz auf "Taille"
                new UsedMeasurementOrFormulaReference(true, new Key16(313)),                                                     // Hardkodierte Referenz auf "Brustweite"
                new UsedMeasurementOrFormulaReference(true, new Key16(336)),                                                     // Hardkodierte Referenz auf "FBrustbogen_ZD"
                new UsedMeasurementOrFormulaReference(true, new Key16(354)),                                                     // Hardkodierte Referenz auf "Taille_ZD_Zuschlag"
                new UsedMeasurementOrFormulaReference(true, new Key16(354)),                                                     // Hardkodierte Referenz auf "Taille_ZD_Zuschlag"
                new UsedMeasurementOrFormulaReference(true, new Key16(354)),                                                     // Hardkodierte Referenz auf "Taille_ZD_Zuschlag"
                new UsedMeasurementOrFormulaReference(true, new Key16(354)),                                                     // Hardkodierte Referenz auf "Taille_ZD_Zuschlag"
                new UsedMeasurementOrFormulaReference(true, new Key16(354))                                                      // Hardkodierte Referenz auf "Taille_ZD_Zuschlag"
            };

            // The bracketed sum holds 2 Taille terms and 6 Brustweite terms, is quartered, and the
            // result is divided by 4. Example: TELROZO_Breite_ZD = 100, Taille_ZD_Zuschlag = 2 and
            // Brustweite_ZD_Zuschlag = 3 give a sum of 4 + 18 = 22, and 22 / 4 = 5.5. Then (100 -
            // 5.5) / 4 = 23.625.
            formulaTableLine_1.FormulaExpression = "([TELROZO_Breite_ZD] - ([Taille_ZD_Zuschlag] + [Brustweite_ZD_Zuschlag] + [Brustweite_ZD_Zuschlag] + [Brustweite_ZD_Zuschlag] + [Brustweite_ZD_Zuschlag] + [Taille_ZD_Zuschlag] + [Brustweite_ZD_Zuschlag] + [Brustweite_ZD_Zuschlag]) / 4) / 4";           // Formel auf die oben referenzierten Messungen/Berchnungen setzen. 

            // ################################## Wert für die Basisgröße als Laufvariable definieren                                // Zwischenüberschrift, ohne direkte Auswirkung auf die Datenstruktur!
            formulaTableLine_1.MarkerForMarkerLines = true;                                                                      // Namen des zu erstellenden Maßes nicht in der Tabellenreferenz in der Musterzeichnung wiederholen; daher Anlegen des notwendigen Schlüsselwerts.
            // The width row is activated in the same way as the length row.
            formulaTableLine_1.IsUsed = true;                                                                                    // Formelzeile als Aktiv markieren.
            // The identifier is set to match this row's variable name.
            formulaTableLine_1.Identifier = "TELROZO_Breite_ZD";                                                                     // Bezeichnung der Berchnung setzen.
            // The per-size value of the width calculation is created here.
            ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurement_2 = formulaTableLine_1.CreateSizeSpecificMeasurementOrFormulaData(); formulaTableLine_1.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurement_2); // Anlegen der Berechnung.
            // The same base-size Guid is used throughout.
            sizeSpecificMeasurement_2.ShapeSizeId = new Guid("579F1864-94DA-48b6-AFE9-549F3F5B8431");                               // Referenz auf die Basisgröße im Datenmodel erstellen und Guid der Basisgröße setzen.
            // The start value is zero.
            sizeSpecificMeasurement_2.LengthInCm = 0;                                                                                 // Den Wert der Berchnung auf 0 setzen.
            // The width row is appended last.
            formulaTableReferenz1.AddItem(formulaTableLine_1);                                                                   // Fertige Zeile in Berechnungstabelle S_RE_AUS aufnehmen.
            #endregion Neue AUS-Zeile in Berechnungstabelle S_R_AUS definieren
            #endregion TELROZO_Berechnung_Breite
        }
    }
}
