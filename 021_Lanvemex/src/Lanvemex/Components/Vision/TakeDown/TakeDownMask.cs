using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Vision.TakeDown
{
    /// <summary>
    /// A take-down mask structure that writes what it gathered into a pattern's take-down tables
    /// for the given design regions (<see cref="TdMaskStruct"/> overrides it).
    /// </summary>
    abstract class TakeDownMask
    {
        /// <summary>
        /// Writes the structure into the pattern; true when done.
        /// </summary>
        public abstract bool Edit_Struct_To_Pattern(IPatternData pattern, IDesignRegionData[] regions);
    }

    /// <summary>
    /// The pattern id that a secondary take-down mask refers to: 0x8000, above the pattern ids of
    /// primary masks.
    /// </summary>
    static class TdMaskender
    {
        public const int SEC_MARK_BASE_CODE = 0x8000;
    }
}
