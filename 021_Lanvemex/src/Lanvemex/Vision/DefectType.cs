/*
 * Message ids for the Vision component's evidence messages, numbered upward from 1.
 */
namespace Lanvemex.Vision
{
    /// <summary>
    /// The faults the Vision component's evidence messages report (their message ids).
    /// </summary>
    public enum DefectType
    {
        /// <summary>
        /// Only this member has an explicit value, and each following member is one more, so
        /// YarnCarrierCollision is 5 and MissingProperyArrayElements is 17. Inserting a member
        /// shifts every id after it, and no member is 0.
        /// </summary>
        YarnCarrierPassesThroughOutsideForm = 1,
        TooManyColorsAreAssgined,
        ColorAssgined,
        MagazinColorAssigned,
        YarnCarrierCollision,
        YarnCarrierColliesInSlave,
        YarnCarrierColliesInMaster,
        YarnCarrierOutsideYarnCarriersRange,
        PlatingColorIsEmpty,
        MutlicoloarColourIsEmpty,
        ReferenceToUndefinedYarnCarrierInPlateBrasarel,
        ReferenceToUndefinedYarnCarrierInMultColorBrasarel,
        UndoableYarnCarrierCollision,
        CouldNotFindElement,
        NotSolvableYarnCarrierCollision,
        NumberOfRunsExceedsXTimes,
        MissingProperyArrayElements,
    }
}
