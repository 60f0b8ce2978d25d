namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Properties of a multi step narrowing.
    /// </summary>
    public enum MultiStepNarrowingRefProperties
    {
        /// <summary>
        /// Property identifiers of the narrowing as a whole. The spike and pleat members are
        /// separate groups of settings.
        /// </summary>
        FillingUnionKeyOrId = 0,
        SpikeType = 1,
        SpikeRibWidth = 2,
        SpikeDistance = 3,
        SpikeDistanceToCenter = 4,
        PleatOverlap = 5,
        PleatDistance = 6,
        PleatNumber = 7,
    }
}
