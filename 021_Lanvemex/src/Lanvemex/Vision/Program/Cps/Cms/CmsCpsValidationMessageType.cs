namespace Lanvemex.Vision.Program.Cps.Cms
{
    /// <summary>
    /// The message group (short sign) of the CMS/CPS validation messages; the value is its name.
    /// </summary>
    public static class CmsCpsValidationMessageKeys
    {
        public const string StaticEvidence = nameof(StaticEvidence);
    }

    /// <summary>
    /// The faults the CMS/CPS validation reports (the message ids of its messages).
    /// </summary>
    public enum CmsCpsValidationMessageType
    {
        YarnCarrierNotDefinedYarnCarrierRun = 1,
        OnlyOneFloatBySystemIndependentYarnCarrierRun,
        YarnCarrierCanNotBeClampedBecauseOfBedRackingRearBed,
        RowWithoutClampsInRespectiveDirection,
        ClampsWithInvalidHeight,
        YarnCarrierCanNotBeTakenFromTheClampBecauseOfBedRackingRearBed,
        YarnCarrierCanNotBeClampedRepeatedly,
        KnittingSystemNotAvailable,
        InvalidClampingPointsForDoubleBowYarnFeeder,
        CarriageDirectionRequired,
        DifferentKnittingFeederBeSameDirectionEvidenceMessage,
        KnittingSystemCannotBeUsedInRowEvidenceMessage,
        YarnCarrierCannotBeReachedInRowEvidenceMessage,
        RowHasInvalidCombinationOfNeedleActions,
        InternalErrorEvidenceMessage,
        RowHasItsKnittingSystemBeInSameDirectionEvidenceMessage,
    }
}
