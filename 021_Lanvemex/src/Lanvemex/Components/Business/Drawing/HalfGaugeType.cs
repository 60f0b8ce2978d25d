namespace Lanvemex.Components.Business.Drawing
{
    /// <summary>
    /// None is 0; Even and Odd restrict to every second column or row.
    /// </summary>
    public enum HalfGaugeType
    {
        None,
        Variable,
        Even,
        Odd,
        /// <summary>Every second column or row, as the drawing options name it (which of the two is left to the tool).</summary>
        Fill1_2
    }
}
