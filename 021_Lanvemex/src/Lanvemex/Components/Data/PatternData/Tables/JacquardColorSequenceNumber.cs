namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Jacquard color sequence number.
    /// </summary>
    public enum JacquardColorSequenceNumber
    {
        /// <summary>
        /// Numbering starts at 1, so default(JacquardColorSequenceNumber) is 0 and matches no named
        /// member. Code reading an unset field sees an unnamed value, not First.
        /// </summary>
        First = 1,
        Second = 2,
    }
}
