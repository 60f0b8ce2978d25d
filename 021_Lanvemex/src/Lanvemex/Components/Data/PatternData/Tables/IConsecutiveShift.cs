namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The consecutive shift of a shape line (ITableItemRefShapeLine.ConsecutiveShift): the flat
    /// courses knitted before and after the shift and the shift amount at its start and end. The
    /// shape file import sets these four values.
    /// </summary>
    public interface IConsecutiveShift
    {
        int FlatCoursesBeforeShift { get; set; }

        int FlatCoursesAfterShift { get; set; }

        int ShiftAmountStart { get; set; }

        int ShiftAmountEnd { get; set; }
    }
}
