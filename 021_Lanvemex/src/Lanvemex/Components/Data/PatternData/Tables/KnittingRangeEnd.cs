namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Knitting range end.
    /// </summary>
    public enum KnittingRangeEnd
    {
        /// <summary>
        /// CompleteRow is 0, so an unset knitting range end means CompleteRow rather than "none".
        /// </summary>
        CompleteRow = 0,
        CompleteSubRow = 1,
        Cut = 2,
        RemoveRow = 3,
        RemoveSubRow = 4,
        Literal = 5,
        Pattern = 6,
        StroqeNumbers = 7,
        StroqeRows = 8,

        // The ends an intarsia knitting range of an old file names (its legacy load keeps Static and
        // reads Dynamic and Sleeve as Dynamic).
        Static = 9,
        Dynamic = 10,
        Sleeve = 11,

        // The end the knitting range business gives a bind-off range with sub items that has none.
        End = 12
    }
}
