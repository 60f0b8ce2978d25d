namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Properties of a stepping preset.
    /// </summary>
    public enum SteppingPresetRefProperties
    {
        /// <summary>
        /// Narrowing and widening each have their own width and height identifiers.
        /// </summary>
        StepWidthNarrowing = 0,
        StepHeightNarrowing = 1,
        StepWidthWidening = 2,
        StepHeightWidening = 3,
    }
}
