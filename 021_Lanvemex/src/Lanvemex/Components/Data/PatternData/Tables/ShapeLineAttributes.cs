namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The attributes of a shape line segment, as the segment template 38 sets them: the key of
    /// its table reference, whether and by how much it is folded (rabat), and whether it is locked
    /// against shifting. Each keeps what is set.
    /// </summary>
    public sealed class ShapeLineAttributes
    {
        public int TableRefKey_SI { get; set; }

        public bool RabatType { get; set; }

        public int RabatValue { get; set; }

        public bool ShiftLock { get; set; }
    }

    /// <summary>
    /// The token list of a shape line, as the segment template 34 sets it: the line's thickness
    /// related to the circumference. It keeps what is set.
    /// </summary>
    public sealed class ShapeLineTokenList
    {
        public int LineThicknessRelatedToCircumference { get; set; }
    }
}
