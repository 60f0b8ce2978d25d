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
        Odd
    }
}
