namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The grading point tables a fabric piece's points are graded in: with or without the seam,
    /// and the default one.
    /// </summary>
    public enum GradingPointTable
    {
        ZeroDefault = 0,
        ZeroSeam = 1,
        Seam = 2,
    }
}
