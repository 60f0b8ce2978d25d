namespace DL_ControlUnitKnitterWpfControlAdapter
{
    /// <summary>
    /// The faults the carriage direction messages report (their message ids).
    /// </summary>
    public enum CarriageDirectionEvidenceMessages
    {
        CarriageDirectionMismatch = 1,
        CarriageDirectionMismatchInElement,
        IncorrectCarriageDirectionProcessUnit,
        MissingYarnCarrierColorInKnittingRow,
        NoMatchingYarnCarrierFoundError,
        NoYarnCarrierDefinedForTechYarnColor,
        NoYarnCarrierForPatternColorDefined,
        YarnCarrierColorIsNotDefinedInTable,
        YarnCarrierNotFound,
    }

    /// <summary>
    /// The faults the cast-off messages of the control unit adapter report (their message ids).
    /// </summary>
    public enum ControlUnitKnitterWpfAdapterEvidenceMessages
    {
        CarriageConvertWidthMustAlignWithModuleWdith = 1,
        EmptyCarriageConvertKnitRow,
        EmptyCarriageConvertPitchRow,
    }

    /// <summary>
    /// The faults and results the track assignment messages report (their message ids).
    /// </summary>
    public enum TrackAssignmentEvidenceMessages
    {
        MagazinColorSerialized = 1,
        MultisystemColorReferencesMagazinColor,
        MultisystemColorReferencesYarnColor,
        PlatingColorReferencesMagazinColor,
        PlatingColorReferencesYarnColor,
        TechnicalColorHasNoYarnCarrierAssigned,
        TechnicalColorSerialized,
        TrackAssignmentIsOk,
        YarnCarrierPassesOutsideArea,
    }
}
