namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Properties of the size specific measurement or formula data.
    /// </summary>
    public enum SizeSpecificMeasurementOrFormulaDataProperties
    {
        /// <summary>
        /// Each size has a length in centimetres only; there is no stitch member.
        /// </summary>
        ShapeSizeId = 0,
        LengthInCm = 1,
    }
}
