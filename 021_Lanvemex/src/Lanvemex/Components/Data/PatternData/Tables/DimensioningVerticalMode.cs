namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Where a dimensioning stands vertically; the grading shape templates measure it downward from
    /// the top of the row.
    /// </summary>
    public enum DimensioningVerticalMode
    {
        BelowTopOfRow
    }
}
