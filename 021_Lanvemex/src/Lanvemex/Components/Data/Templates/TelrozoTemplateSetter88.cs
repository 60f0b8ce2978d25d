using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// TelrozoTemplateSetter88
    /// 
    /// Template zur automatischen Ermittlung der Länge und Breite von T-Shirts 
    /// auf der Basis von Maßen, bei der die Breite einer bestimmten Berechnung angepasst wird.  
    /// </summary>
    [Guid("e41ebfe6-b72b-40dd-90d8-366def4919cc")]
    public sealed class TelrozoTemplateSetter88 : ITelrozoTemplateSetter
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

            // This template adds only a single formula row. [TELROZO_Breite_ZD] is expected to already
            // exist in the shape piece.
            ITableRefFormula formulaTableReferenz = shapeData.Grading.TableFormula;                                // Referenz auf die Berchnungstabelle ermitteln (ggf. erstellen falls dieses im Schnitteil noch nicht vorhanden).

            // The row is filled in completely before AddItem.
            ITableItemRefFormula formulaTableLine_0 = formulaTableReferenz.CreateItem();                                         // Neue Zeile in dieser Berechnungstabelle anlegen.
            // This variable name is distinct from TELROZO_Breite_ZD and from TELROZO_Breit2_ZD.
            formulaTableLine_0.Description = "TELROZO_Breit4_ZD";                                                                   // Namen des zu erstellenden Maßes setzen.

            // ################################## Referenzen anlegen                                                                 // Zwischenüberschrift, ohne direkte Auswirkung auf die Datenstruktur!
            formulaTableLine_0.UsedMeasurementOrFormula = new[]                                                            // Referenzen auf verwendete Messungen/Berechnungen in der Formel (wie im NCalc-Ausdruck definiert) setzen.
            {
                new UsedMeasurementOrFormulaReference(true, new Key16(354)),                                                     // Hardkodierte Referenz auf "Brustweite_ZD_Zuschlag"
                new UsedMeasurementOrFormulaReference(true, new Key16(342)),                                                     // Hardkodierte Referenz auf "Taille_ZD_Zuschlag"
                new UsedMeasurementOrFormulaReference(true, new Key16(354)),                                                     // Hardkodierte Referenz auf "Brustweite_ZD_Zuschlag"
                new UsedMeasurementOrFormulaReference(true, new Key16(342)),                                                     // Hardkodierte Referenz auf "Taille_ZD_Zuschlag"
                new UsedMeasurementOrFormulaReference(true, new Key16(354)),                                                     // Hardkodierte Referenz auf "Brustweite_ZD_Zuschlag"
                new UsedMeasurementOrFormulaReference(true, new Key16(354))                                                      // Hardkodierte Referenz auf "Brustweite_ZD_Zuschlag"
            };

            // The sum holds 4 Brustweite terms and 2 Taille terms, is quartered, and the result is
            // divided by 3.6. Example: with Brustweite_ZD_Zuschlag = 3 and Taille_ZD_Zuschlag = 2
            // the sum is 16, and 16 / 4 = 4. Then (100 - 4) / 3.6 ≈ 26.67.
            formulaTableLine_0.FormulaExpression = "([TELROZO_Breite_ZD] - ([Brustweite_ZD_Zuschlag] + [Taille_ZD_Zuschlag] + [Brustweite_ZD_Zuschlag] + [Taille_ZD_Zuschlag] + [Brustweite_ZD_Zuschlag] + [Brustweite_ZD_Zuschlag]) / 4) / 3.6";  // Formel auf die oben referenzierten Messungen/Berchnungen setzen. 

            // ################################## Wert für die Basisgröße als Laufvariable definieren                                // Zwischenüberschrift, ohne direkte Auswirkung auf die Datenstruktur!
            formulaTableLine_0.MarkerForMarkerLines = true;                                                                      // Namen des zu erstellenden Maßes nicht in der Tabellenreferenz in der Musterzeichnung wiederholen; daher Anlegen des notwendigen Schlüsselwerts.
            // Without this flag the row stays inactive.
            formulaTableLine_0.IsUsed = true;                                                                                    // Formelzeile als Aktiv markieren.
            // The identifier is set independently of VariableName.
            formulaTableLine_0.Identifier = "TELROZO_Breite_ZD";                                                                     // Bezeichnung der Berchnung setzen.
            // One value is created for the base size.
            ISizeSpecificMeasurementOrFormulaData sizeSpecificMeasurement_0 = formulaTableLine_0.CreateSizeSpecificMeasurementOrFormulaData(); formulaTableLine_0.AddSizeSpecificMeasurementOrFormulaData(sizeSpecificMeasurement_0); // Anlegen der Berechnung.
            // This is the same base-size Guid as in the other templates.
            sizeSpecificMeasurement_0.ShapeSizeId = new Guid("579F1864-94DA-48b6-AFE9-549F3F5B8431");                               // Referenz auf die Basisgröße im Datenmodel erstellen und Guid der Basisgröße setzen.
            // The start value is zero.
            sizeSpecificMeasurement_0.LengthInCm = 0;                                                                                 // Den Wert der Berchnung auf 0 setzen.
            // The row enters the table only with this call.
            formulaTableReferenz.AddItem(formulaTableLine_0);                                                                    // Fertige Zeile in Berechnungstabelle S_RE_AUS aufnehmen.
            #endregion Neue AUS-Zeile in Berechnungstabelle S_RE_AUS definieren
            #endregion Vorgehen für bestimmtes Musterteil
        }
    }
}
