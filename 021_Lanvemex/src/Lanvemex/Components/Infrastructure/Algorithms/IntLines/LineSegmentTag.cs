namespace Lanvemex.Components.Infrastructure.Algorithms.IntLines
{
    /// <summary>
    /// The end tags the big-rational sweep gives the segments it makes itself (its sentinels and the
    /// rest of an overlapping segment): none.
    /// </summary>
    internal static class LineSegmentTag
    {
        public const float None = 0f;
    }
}
