namespace Lanvemex.Vision.Business
{
    /// <summary>
    /// One area of a knitting range, as the single shape business's
    /// knitting range group (SingleShapeBusiness.KnittingRangeGroup), which pairs each area with its range and
    /// reads its start, end, validity and index: each keeps the value set.
    /// </summary>
    internal sealed class KnittingRangeArea
    {
        public double Start { get; set; }

        public double End { get; set; }

        public bool IsValid { get; set; }

        public int Index { get; set; }
    }
}
