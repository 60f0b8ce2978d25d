namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Properties of the rasterize information.
    /// </summary>
    public enum RasterizeInformationProperties
    {
        /// <summary>
        /// Here SteppingsInStitches is 0 and SteppingsInCm is 1, the reverse of
        /// KnittingRangePlacementRasterDataProperties. Compare by name, not by number.
        /// </summary>
        SteppingsInStitches = 0,
        SteppingsInCm = 1,
        ShapeLineKeys = 2,
        EndPosInStitches = 3,

        // Names the grading view uses beside the members above.
        DeflectionInCm = 4
    }
}
