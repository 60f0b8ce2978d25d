namespace Lanvemex.Components.Data.PatternData.Shape;

/// <summary>
/// An entry of a shape's modification history.
/// </summary>
public interface IShapeModificationHistoryItem : IModificationHistoryItem
{
}
