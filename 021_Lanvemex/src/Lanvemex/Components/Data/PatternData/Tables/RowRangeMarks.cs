namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Row range marks.
    /// </summary>
    public static class RowRangeMarks
    {
        /// <summary>
        /// Key ranges of the row range marks.
        /// </summary>
        [M1PlusRelevant]
        public enum RowRangeMarksRanges : ushort
        {
            /// <summary>
            /// Several names share one number: FirstDalranixFixed and FirstKnittingInBeforeStart
            /// are both 30100. Enum.ToString and switch statements therefore cannot tell them
            /// apart.
            /// </summary>
            Undefined = 0,
            /// <summary>
            /// 30100-39999 is the outer range. The sub-ranges below are each 100 wide (for example
            /// 30200-30299) and fall inside it.
            /// </summary>
            FirstDalranixFixed = 30100,
            LastDalranixFixed = 39999,
            /// <summary>
            /// Each sub-range is inclusive at both ends, so a key k belongs to it when First &lt;=
            /// k &amp;&amp; k &lt;= Last.
            /// </summary>
            FirstKnittingInBeforeStart = 30100,
            LastKnittingInBeforeStart = 30199,
            FirstBindingOff = 30200,
            LastBindingOff = 30299,
            FirstKwStart = 30300,
            LastKwStart = 30399,
        }
    }
}
