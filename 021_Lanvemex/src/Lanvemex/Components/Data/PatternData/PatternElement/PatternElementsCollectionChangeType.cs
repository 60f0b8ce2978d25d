/*
 * Kinds of change the PatternElementsCollectionChanged event reports: an element added or removed.
 */
namespace Lanvemex.Components.Data.PatternData.PatternElement;

public enum PatternElementsCollectionChangeType
{
    Added,

    Removed,
}
