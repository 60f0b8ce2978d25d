namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The shape line's offsets on its offset curve and the size transfer flags that the size line
    /// correction reads and writes (CorrectPointOnOffsetCurve); each kept as set.
    /// </summary>
    public partial interface ITableItemRefShapeLine
    {
        double OffsetBegin { get; set; }

        double OffsetEnd { get; set; }

        double SegOffset { get; set; }

        bool GroessenuebertragungByPatternDeviation { get; set; }

        bool GroessenuebertragungOnPatternGeneration { get; set; }

        void ResetOffsetBegin();

        void ResetOffsetEnd();
    }
}
