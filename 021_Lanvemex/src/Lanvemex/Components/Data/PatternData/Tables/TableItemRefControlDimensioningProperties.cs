namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Properties of a control dimensioning table item.
    /// </summary>
    public enum TableItemRefControlDimensioningProperties
    {
        /// <summary>
        /// The start and end grading point keys give the two ends of the control dimensioning.
        /// </summary>
        Key = 0,
        IsUsed = 1,
        IsUsedForSave = 2,
        StartGradingPointKey = 3,
        EndGradingPointKey = 4,
        Offset = 5,
        IsHorizontal = 6,
    }
}
