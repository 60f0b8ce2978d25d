namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The size of a knitting range placement on the stitch grid: its length in rows and the length
    /// (cm) those rows span.
    /// </summary>
    public sealed class GridFormulaSize
    {
        public int Length { get; set; }

        public double KnittingRangeStitchDimension { get; set; }
    }
}
