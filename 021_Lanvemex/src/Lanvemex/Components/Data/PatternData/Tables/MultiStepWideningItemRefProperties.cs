namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Properties of a multi step widening item.
    /// </summary>
    public enum MultiStepWideningItemRefProperties
    {
        /// <summary>
        /// Mirrors MultiStepNarrowingItemRefProperties but has no look member, so Index and Side
        /// have different numbers here (2 and 3, against 3 and 4). Do not cast between the two
        /// enums.
        /// </summary>
        Distance = 0,
        ShapeOverlapWidthWidening = 1,
        Index = 2,
        Side = 3,
    }
}
