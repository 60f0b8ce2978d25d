namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Properties of the stitch length gauge NP / mm value.
    /// </summary>
    public enum StitchLengthGaugeNpMmValueProperties
    {
        /// <summary>
        /// Identifiers for the two sides of one mm-to-NP value pair.
        /// </summary>
        MmValue = 0,
        NpValue = 1,
    }
}
