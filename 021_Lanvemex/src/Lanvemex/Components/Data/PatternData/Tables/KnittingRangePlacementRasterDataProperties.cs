namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Properties of the knitting range placement raster data.
    /// </summary>
    public enum KnittingRangePlacementRasterDataProperties
    {
        /// <summary>
        /// Property identifiers for raster data. The centimetre and stitch members come in pairs
        /// (SteppingsInCm/SteppingsInStitches, YPositionInCm/YPositionInStitches) and are separate
        /// identifiers.
        /// </summary>
        KnittingRangeTableItemKeys = 0,
        SteppingsInCm = 1,
        SteppingsInStitches = 2,
        YPositionInCm = 3,
        YPositionInStitches = 4,
        WholeContent = 5
    }
}
