namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The shape line's values that the single shape business's line placement
    /// (SingleShapeBusiness.LinePlacement.cs: a line inserted beside a main line, the start line's check) reads and writes: the
    /// segment it belongs to, its least and most stitches, its start and end stitch, whether it must
    /// lie outside, the next mark, its flag, whether it is laid out, and its start and end positions;
    /// each kept as set.
    /// </summary>
    public partial interface ITableItemRefShapeLine
    {
        Key16 BelongSeg { get; set; }

        int MinStitchNum { get; set; }

        int MaxStitchNum { get; set; }

        int StartStitch { get; set; }

        int EndStitch { get; set; }

        bool IsMustOutside { get; set; }

        Key16 NextMark { get; set; }

        bool Flag { get; set; }

        bool IsNice { get; set; }

        double StartPosRef { get; set; }

        double EndPosRef { get; set; }
    }
}
