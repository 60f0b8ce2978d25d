namespace Lanvemex.Components.Data.PatternData.Translation
{
    /// <summary>
    /// The bend of a shape line: the two that the size line correction forces to a curve before it
    /// shifts a line's location (only the members called).
    /// </summary>
    public enum BendType
    {
        MinMid,
        MinMax,
    }
}
