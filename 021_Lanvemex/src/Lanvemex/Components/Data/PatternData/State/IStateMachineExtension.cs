namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// Limits of the pattern state for the colours an image brings in.
    /// </summary>
    public static class IStateMachineExtension
    {
        /// <summary>
        /// The most colours an image converted to a pattern element may use, the limit the image
        /// dialog sets.
        /// </summary>
        public const int MaxColorCount = 32;
    }
}
