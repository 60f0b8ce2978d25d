namespace A
{
    /// <summary>
    /// The shape line item's offsets on its offset curve and size transfer flags (the size line
    /// correction's); each keeps what is set, a reset sets an offset to 0.
    /// </summary>
    internal sealed partial class UYD
    {
        public double OffsetBegin { get; set; }

        public double OffsetEnd { get; set; }

        public double SegOffset { get; set; }

        public bool GroessenuebertragungByPatternDeviation { get; set; }

        public bool GroessenuebertragungOnPatternGeneration { get; set; }

        public void ResetOffsetBegin()
        {
            OffsetBegin = 0.0;
        }

        public void ResetOffsetEnd()
        {
            OffsetEnd = 0.0;
        }
    }
}
