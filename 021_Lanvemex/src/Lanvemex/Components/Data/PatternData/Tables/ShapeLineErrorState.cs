namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Error state of a shape line.
    /// </summary>
    public enum ShapeLineErrorState
    {
        /// <summary>
        /// None is 0, so an unset error state means no error.
        /// </summary>
        None = 0,
        LineCrossing = 1,
        StartDataInconsitent = 2,
        StitchDensitiyTransitionNotSupportedForLineFunction = 3,
        EndLineDeviation = 4,
        // A line given correction sub lines where its stitch density changes (the single shape business's).
        Corrected = 5,
    }
}
