namespace Dalranix.Cps.Lanvemex.Vision.CALCULATION.PATTERN_DATA_CHECKER
{
    /// <summary>
    /// The faults the pattern data checker reports, one for each kind of its messages (the message id).
    /// </summary>
    public enum EDataCheckerSubMessage
    {
        BindOffWithoutElement = 1,
        WrongElementTypeForBindOff,
        WrongElementVariantForFadeOut,
        WrongElementTypeForFadeOut,
        UnknownElementInShapeMark,
        InconsistentLinesNotSupported,
        MindermarkOutOfRange,
        MultinarrowingWithoutHardTarget,
        M1PlusSubstitute,
        WrongElementTypeForMultiNarrowing,
        MultiNarrowingLinesNotInRange,
        WrongElementTypeForNarrowing,
        NonExistingElementInRange,
        ShapeLineWithoutReference,
        DifferentPositions,
        WrongElementForMark,
        ElementNotInRange,
        WrongElementTypeForStart,
        WrongElementTypeForWidening,
    }
}
