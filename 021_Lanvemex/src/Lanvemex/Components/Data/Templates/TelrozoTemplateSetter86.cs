using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// TelrozoTemplateSetter86
    /// 
    /// Template zur automatischen Ermittlung der Länge und Breite von T-Shirts 
    /// auf der Basis von Maßen, bei der die Breite einer bestimmten Berechnung angepasst wird.  
    /// </summary>
    [Guid("59e31d3d-cbb5-4df7-9a8e-69bd1b383cf7")]
    public sealed class TelrozoTemplateSetter86 : ITelrozoTemplateSetter
    {
        /// <summary>
        /// Funktion zum Setzen des Templates auf ein Schnitteil.
        /// </summary>
        /// <param name="shapeData">Das Schnitteil, auf das das Template angewendet werden soll.</param>
        public void SetTemplateData(IShapeData shapeData)
        {
            // Sicherstellen, dass nun auch benötigte IDs im Schittteil eindeutig sind.
            shapeData.GuaranteeUniqueIds("79B2FC5E-EAD2-4660-8E3E-AE587C2635CD");

            #region Vorgehen für bestimmtes Musterteil
            #region Neue AUS-Zeile in Berechnungstabelle S_RE_AUS definieren

            // This template adds only a single formula row and no measurement row. [TELROZO_Breite_ZD]
            // is therefore expected to already exist in the shape piece.
            ITableRefFormula formulaTableReferenz = shapeData.Grading.TableFormula;                                // Referenz auf die Berchnungstabelle ermitteln (ggf. erstellen falls dieses im Schnitteil noch nicht vorhanden).

            // The row is filled in completely before AddItem adds it to the table.
            ITableItemRefFormula formulaTableLine_0 = formulaTableReferenz.CreateItem();                                         // Neue Zeile in dieser Berechnungstabelle anlegen.
            // The variable name differs from TELROZO_Breite_ZD, so this row sits beside the width row
            // instead of overwriting it.
            formulaTableLine_0.Description = "TELROZO_Breit2_ZD";                                                                   // Namen des zu erstellenden Maßes setzen.

            // ################################## Referenzen anlegen                                                                 // Zwischenüberschrift, ohne direkte Auswirkung auf die Datenstruktur!
            formulaTableLine_0.UsedMeasurementOrFormula = new[]                                                            // Referenzen auf verwendete Messungen/Berechnungen in der Formel (wie im NCalc-Ausdruck definiert) setzen.
            {
                new UsedMeasurementOrFormulaReference(true, new Key16(354)),                                                     // Hardkodierte Referenz auf "Brustweite_ZD_Zuschlag"
                new UsedMeasurementOrFormulaReference(true, new Key16(336))                                                      // Hardkodierte Referenz auf "FBrustbogen_ZD"
            };

            // The divisor is 2.5 instead of 2. Example: (100 - (8 + 40) / 4) / 2.5 = 88 / 2.5 =
            // 35.2.
            formulaTableLine_0.FormulaExpression = "([TELROZO_Breite_ZD] - ([Brustweite_ZD_Zuschlag] + [FBrustbogen_ZD]) / 4) / 2.5";         // Formel auf die oben referenzierten Messungen/Berchnungen setzen. 

            // ################################## Wert für die Basisgröße als Laufvariable definieren                                // Zwischenüberschrift, ohne direkte Auswirkung auf die Datenstruktur!
            formulaTableLine_0.MarkerForMarkerLines = true;                                                                      // Namen des zu erstellenden Maßes nicht in der Tabellenreferenz in der Musterzeichnung wiederholen; daher Anlegen des notwendigen Schlüsselwerts.
            // Without this flag the row stays in the table but is inactive.
            formulaTableLine_0.IsUsed = true;                                                                                    // Formelzeile als Aktiv markieren.
            // The identifier is set independently of VariableName.
            formulaTableLine_0.Identifier = "TELROZO_Breit2_ZD";                                                                     // Bezeichnung der Berchnung setzen.
            // One value is created per size, here only for the base size.
            ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurement_0 = formulaTableLine_0.CreateSizeSpecificMeasurementOrFormulaData(); formulaTableLine_0.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurement_0); // Anlegen der Berechnung.
            // This is the same base-size Guid as in the other templates of the group.
            sizeSpecificMeasurement_0.ShapeSizeId = new Guid("579F1864-94DA-48b6-AFE9-549F3F5B8431");                               // Referenz auf die Basisgröße im Datenmodel erstellen und Guid der Basisgröße setzen.
            // The start value is zero until the calculation produces a result.
            sizeSpecificMeasurement_0.LengthInCm = 0;                                                                                 // Den Wert der Berchnung auf 0 setzen.
            // The row becomes part of the table only with this call.
            formulaTableReferenz.AddItem(formulaTableLine_0);                                                                    // Fertige Zeile in Berechnungstabelle S_RE_AUS aufnehmen.
            #endregion Neue AUS-Zeile in Berechnungstabelle S_RE_AUS definieren
            #endregion Vorgehen für bestimmtes Musterteil
        }
    }
}
