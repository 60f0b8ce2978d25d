namespace Lanvemex.Vision.Messages
{
    /// <summary>
    /// The faults and results the protection row messages report (their message ids).
    /// </summary>
    public enum EsrExceptionCode
    {
        ExcErrorNoProtRowsKnDT = 1,
        ExcErroreeIQ_MoreThanOneDesGenerated,
    }

    /// <summary>
    /// The faults and results the yarn carrier allocation messages report (their message ids).
    /// </summary>
    public enum YcaExceptionCode
    {
        ExcErrorYCACollisionBetweenSimple = 1,
        ExcErrorYCADiffCarrierSettingsPerTrack,
        ExcErrorYCAHasCircles,
        ExcErrorYCALayersPerTrackExceeded,
        ExcErrorYCANoCoverage,
        ExcErrorYCANoZOrder,
        ExcErrorYCANumTracksNotSupported,
        ExcErrorYCAOnlyCircles,
        ExcErrorYCASimpleStackOverflow,
        ExcErrorYCAStackOverflow,
        ExcErrorYCAVorbelegungNichtMoeglich,
        ExcErrorYCAYCNotSupported,
        ExcErrorYCAYarnPos,
        ExcInfoBksNumberOfYarnCarriers,
        ExcInfoBksYCASucess,
        ExcInfoYCAForceSuccess,
        ExcInfoYCAIngoreUserInput,
    }

    /// <summary>
    /// The faults and results the knitting system split messages report (their message ids).
    /// </summary>
    public enum KssExceptionCode
    {
        ExcErrorKSSGenericExc = 1,
        ExcErrorKSSIndeterminateExceeded,
        ExcErrorKSSPointOverlap,
        ExcErrorKSSTooManyAreas,
        ExcErrorKSSUnexpectedMulltisystem,
        ExcErrorKSSUnexpectedPlating,
        ExcInfoKSSDone,
        ExcInfoKSSSucess,
    }

    /// <summary>
    /// The faults the sinker messages report (their message ids).
    /// </summary>
    public enum SinkerExceptionCode
    {
        ExcSinkerFloatTooLong = 1,
    }

    /// <summary>
    /// The faults the pattern repeat messages report (their message ids).
    /// </summary>
    public enum RapportExceptionCode
    {
        ExcErrorInvalidRapports = 1,
        ExcErrorInvalidRapportsEoRCarrieffect,
        ExcErrorInvalidRapportsEoRNPos,
        ExcErrorInvalidRapportsEoRYcalign,
    }
}
