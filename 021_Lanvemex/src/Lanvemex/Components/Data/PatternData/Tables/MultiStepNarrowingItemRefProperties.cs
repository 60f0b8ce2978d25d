namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Properties of a multi step narrowing item.
    /// </summary>
    public enum MultiStepNarrowingItemRefProperties
    {
        /// <summary>
        /// Property identifiers for one step of a multi step narrowing. Index and Side place the
        /// step; Side uses MultiStepSide.
        /// </summary>
        Distance = 0,
        ShapeNarrowingLook = 1,
        ShapeOverlapWidthNarrowing = 2,
        Index = 3,
        Side = 4,
    }
}
