namespace Lanvemex.Components.Technic
{
    /// <summary>Die enumerierte Bedingungen Exemple.</summary>
    public enum PreConditions
    {
        /// <summary>Das Flag, um zu aktivieren die Überprüfung, ob Yarn Carrier out of the shape ist. </summary>
        DoCheckIfYarnCarrierOutOfShape,

        /// <summary>Das Flag, um zu aktivieren die Überprüfung, ob die Nadel without yarn carrier ist. </summary>
        DoCheckIfKnittingNeedleIsWithoutYarnCarrier,

        /// <summary>Das Flag, um zu aktivieren die Überprüfung, ob ein nicht erwünschte Farben vorhanden ist. </summary>
        DoCheckForNotAllowedColors,

        /// <summary>Das Flag, um zu aktivieren die Überprüfung, ob Kreuzungszyklen existieren. </summary>
        DoCheckForOverlappingCycles,

        /// <summary>Das Flag, um zu aktivieren die Doppel Überprüfung von der Wagenrichtung im Strickungssystem. </summary>
        DoCheckForCarriageDirectionAndKnittingSystemError,

        /// <summary>Check, ob die Initialposition des Yarn Carrier falsch für Wagenrichtung ist. </summary>
        DoCheckIfInitialYCPosWrongForCarriageDirection,

        /// <summary>Check, ob die Nadel actions mit dem Racking in Konflikt stehen. </summary>
        DoCheckIfNeedleActionsConfictWithRacking,

        /// <summary>Check, ob die Musterung im Konflikt mit der Nadelbett Breite steht </summary>
        DoCheckIfPatternConflictsWithNeedleBedWidth,

        /// <summary>Check, ob alle Nadelaktionen eine Farbe haben </summary>
        DoCheckIfAllNeedleActionsHaveColor,

        /// <summary>Check für die Konfiguration der Clamps. </summary>
        DoCheckClampConfiguration,

        /// <summary>Check Verhältnis von ADF Position und Wagenrichtung. </summary>
        DoCheckADFSystemAndCarriageDir,

        /// <summary>Check die NA count im System. </summary>
        DoCheckSystemCount,

        /// <summary>Check die NA in einen systemlosen Raum. </summary>
        DoCheckNeedleActionInSystem,

        /// <summary>Check die Aux needle Bett für die NA in den Mustereinträgen. >/summary> </summary>
        DoCheckAuxNeedleBeds,

        /// <summary>Pruefung 2. Maschenlänge und Reclaiming</summary>
        DoCheckSecondStichLengthAndReclaiming,

        /// <summary>Pruefung SymbolId</summary>
        DoCheckSymbolId,

        /// <summary>Prüfung der Zeilen, die eine Klemme aktivieren und deaktivieren.</summary>
        DoCheckClampInPattern,

        /// <summary>Prüfung, daß für jeden Yarn-Carrier nur ein Main-Color und genau ein Sub-Color spezifiziert ist.</summary>
        DoCheckYcMainAndSubColors,

        /// <summary>Prüfung, ob nicht genutzte Farben in der Farben-Tabelle existieren.</summary>
        DoCheckIfAllColorsHaveNeedleActions,

        /// <summary> Prüfung, ob die Yarn-Carrier-Typen das Stricken verbieten </summary>
        DoCheckYcTypeCompatibility,

        /// <summary> Prüfung, ob bestimmte Kombinationen von Nadelaktionen verboten sind /summary>
        DoCheckCombinationsOfNeedleActions,

        /// <summary>Prüfung der Kompatibilität in Hinblick auf die nicht erlaubten Farben mit der Zeilenverschönerung</summary>
        DoCheckForNotAllowedColorsWithBeautifyRows,

        /// <summary>Prüfung Klemmen deaktiviert nach KNIN-Zeilen</summary>
        DoCheckForClampDisabledAfterKnitIn,

        /// <summary>Prüfung Duplikate in Indizes</summary>
        DoCheckForDuplicateIndexesInTables,

        /// <summary>Prüfung fehlende Indizes (Syncfehler bei Subind)</summary>
        DoCheckForMissingIndexesInTables,      
    }
}
