namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The tag the position info of marks reports an unknown stored version under (only the
    /// member called).
    /// </summary>
    internal enum UnexpectedKnitAttributeViolation
    {
        UnexpectedProjectError,
    }
}
