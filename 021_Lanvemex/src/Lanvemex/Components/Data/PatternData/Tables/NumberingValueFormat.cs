namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The format of a shape line's numbering, as the segment template 60 sets it: the text put
    /// before the number.
    /// </summary>
    public sealed class NumberingValueFormat
    {
        public string Prefix { get; set; }
    }
}
