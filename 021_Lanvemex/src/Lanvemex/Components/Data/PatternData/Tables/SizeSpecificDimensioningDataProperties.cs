namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Properties of the size specific dimensioning data.
    /// </summary>
    public enum SizeSpecificDimensioningDataProperties
    {
        /// <summary>
        /// The correction is held both in centimetres and in stitches, and each has its own
        /// property identifier.
        /// </summary>
        ShapeSizeId = 0,
        CorrectionInCm = 1,
        CorrectionInStitches = 2,
    }
}
