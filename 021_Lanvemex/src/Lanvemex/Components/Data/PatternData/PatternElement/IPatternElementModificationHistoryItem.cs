namespace Lanvemex.Components.Data.PatternData.PatternElement;

/// <summary>
/// An entry of a pattern element's modification history.
/// </summary>
public interface IPatternElementModificationHistoryItem : IModificationHistoryItem
{
}
