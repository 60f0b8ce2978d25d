namespace Lanvemex.Components.Data.PatternData.Pattern;

/// <summary>
/// An entry of a pattern's modification history.
/// </summary>
public interface IPatternModificationHistoryItem : IModificationHistoryItem
{
}
