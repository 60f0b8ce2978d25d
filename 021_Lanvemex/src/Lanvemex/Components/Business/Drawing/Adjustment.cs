namespace Lanvemex.Components.Business.Drawing
{
    /// <summary>
    /// CenteredOutward has the same value 0 as Centered, so the two cannot be told apart and
    /// converting 0 to text gives one name only.
    /// </summary>
    public enum Adjustment
    {
        Centered = 0,
        Inward = 1,
        Outward = 2,
        CenteredInward = 3,
        CenteredOutward = 0, // same as Centered = 0
        /// <summary>The thickness laid to the left of the line, and to its right (the drawing options' alignment buttons).</summary>
        Left = 4,
        Right = 5,
    }
}
