namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The consecutive shift values of a shape line (IConsecutiveShift, which no class implemented):
    /// each keeps the value set.
    /// </summary>
    internal sealed class ConsecutiveShift : IConsecutiveShift
    {
        public int FlatCoursesBeforeShift { get; set; }

        public int FlatCoursesAfterShift { get; set; }

        public int ShiftAmountStart { get; set; }

        public int ShiftAmountEnd { get; set; }
    }
}
