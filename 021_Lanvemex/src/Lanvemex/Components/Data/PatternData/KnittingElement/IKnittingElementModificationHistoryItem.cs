namespace Lanvemex.Components.Data.PatternData.KnittingElement;

/// <summary>
/// An entry of a knitting element's modification history.
/// </summary>
public interface IKnittingElementModificationHistoryItem : IModificationHistoryItem
{
}
