namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Properties of the size specific control dimensioning data.
    /// </summary>
    public enum SizeSpecificControlDimensioningDataProperties
    {
        /// <summary>
        /// Identifies the size a control dimensioning value belongs to, together with the length in
        /// stitches for that size.
        /// </summary>
        ShapeSizeId = 0,
        LengthInStitches = 1,
    }
}
