namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// The state of a design region's pattern as the template manager loads templates for it: plain,
    /// or delivered with the machine's templates applied.
    /// </summary>
    public enum PatternState : byte
    {
        plain = 0,
        delivered = 1,
    }
}
