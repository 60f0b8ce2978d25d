namespace Lanvemex.Vision.Services.PatternEngineering.EvidenceMessages
{
    /// <summary>
    /// The faults the Sintral table messages report (their message ids).
    /// </summary>
    public enum SintralMessageType
    {
        TakedownValueOutOfRange = 1,
        CycleIndexOutOfRange,
        CycleValueOutOfRange,
        MultipleSeparationSymbols,
        NpKeyNotFound,
        MsecKeyNotFound,
        WmfKeyNotFound,
        CycleKeyNotFound,
        EqualSignRequired,
        MultipleKeyDefinitions,
        InvalidTrackNumber,
        NoSintralFunction,
    }

    /// <summary>
    /// The faults the knitting element messages report (their message ids).
    /// </summary>
    public enum KnitElementMessageType
    {
        MissingOneByOneRegion = 1,
        MissingAllNeedlesRegion,
    }

    /// <summary>
    /// The faults the yarn carrier messages report (their message ids).
    /// </summary>
    public enum YarnCarrierMessageType
    {
        InvalidYarnCarrierPositions = 1,
    }
}
