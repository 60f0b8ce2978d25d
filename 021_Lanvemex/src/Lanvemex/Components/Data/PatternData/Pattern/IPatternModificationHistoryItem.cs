namespace Lanvemex.Components.Data.PatternData.Pattern;

/// <summary>
/// An entry of a pattern's modification history.
/// </summary>
public interface IPatternModificationHistoryItem : IModificationHistoryItem
{
    /// <summary>
    /// The comment of the entry (the pattern document's meta block shows the last one).
    /// </summary>
    string Comment { get; }
}
