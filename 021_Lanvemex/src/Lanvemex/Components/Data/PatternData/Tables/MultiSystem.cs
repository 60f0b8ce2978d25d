namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Multi system mode.
    /// </summary>
    [M1PlusRelevant]
    public enum MultiSystem : byte
    {
        /// <summary>
        /// Even is 0 and is the default mode.
        /// </summary>
        Even = 0,
        Optimized = 1,
        // The mixed multi system colour, whose swatch BrushMapping marks (at a free value).
        Mixed = 2,
    }
}
