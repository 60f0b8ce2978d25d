/*
 * Message ids for the critical messages, each set explicitly to the number its name ends with.
 */
namespace Lanvemex.Vision.Language
{
    /// <summary>
    /// The faults the critical messages report (their message ids); each number is the one the
    /// member's name ends with.
    /// </summary>
    public enum ErrorCodes
    {
        /// <summary>
        /// Because the values are explicit, reordering or inserting members changes no id. There is
        /// no member for 0, so default(ErrorCodes) has no name.
        /// </summary>
        M1PlusModuleNotSupportedCompatibilityVAL333 = 333,
        KnittingElementCameInCombthreadInterferenceVAL358 = 358,
        MiddlePatternInAndOffKnittingElementVAL360 = 360,
        NoKnittingElementForCombThreadInPPFilesVAL364 = 364,
        /// <summary>
        /// Shares its name stem with the VAL333 member but has its own id, as
        /// MiddlePatternInAndOffKnittingElement has both 360 and 680. Every value is distinct, so
        /// each id maps back to exactly one name.
        /// </summary>
        M1PlusModuleNotSupportedCompatibilityVAL365 = 365,
        KnittingElementWithConnectionPointsCheckCannotBeDoneARUVAL383 = 383,
        KnittingElementWithConnectionPointsNotFullyCoveredVAL426 = 426,
        YarnCarrierTypeMismatchesVAL574 = 574,
        YarncarrierSlotAvailableVAL575 = 575,
        UpdateAreaNotFoundCListSizVAL576 = 576,
        /// <summary>
        /// A zero after VAL in a name, as in VAL0588, VAL0592 and VAL0660, does not change the
        /// value, so this member is 588.
        /// </summary>
        ShapePartsNotValidVAL0588 = 588,
        ShapePartsNotUniqueVAL589 = 589,
        WrongLayerSymbolVAL0592 = 592,
        KnitAndWearNotYetSupportedVAL593 = 593,
        RowRangeMarksCountDoesntMatchVAL621 = 621,
        UpdateAreaNotFoundIntChangeVAL0660 = 660,
        NeedlesNotCorrectIntChangeVAL0661 = 661,
        TableHasNoFreeIndexesVAL672 = 672,
        PatternToWideVAL679 = 679,
        MiddlePatternInAndOffKnittingElementVAL680 = 680,
        NoTechnicYarnYarncarrierForTechnicYarnVAL721 = 721,
        NoJacRowsFoundInPpFilesVAL789 = 789,
        JacRowIdNotFoundFor1x1StitchDesignVAL801 = 801,
        JacRowIdNotFoundForAllNeedlesStitchDesignVAL803 = 803,
        CanNotAddBorderingVAL901 = 901,
        IntarsiaKnittingElementNotFoundRowChangeVAL1260 = 1260,
        M1PlusModuleNotSupportedIntarsiaChangeVAL1261 = 1261,
        NoPartChangeForAddingPrePostCourseFoundRowChangeVAL1270 = 1270,
        ReferenceRowValidationFailsVAL1627 = 1627,
        NoInProcessColorsMatchedVAL2260 = 2260,
        InvalidActualColorVAL2263 = 2263,
    }
}
