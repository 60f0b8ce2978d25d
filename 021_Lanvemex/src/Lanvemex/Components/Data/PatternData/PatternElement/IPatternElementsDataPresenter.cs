using System;
using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.PatternElement;

/// <summary>
/// Presenter for pattern element.
/// </summary>
public interface IPatternElementsDataPresenter : IModifyEnqueue
{
    /// <summary>
    /// Gets the PatternElements.
    /// </summary>
    [ThreadSafe]
    IEnumerable<IPatternElementData> PatternElements { get; }
    
    /// <summary>
    /// Gets the PatternElementContainerIndexes.
    /// </summary>
    [ThreadSafe]
    IEnumerable<Key16> PatternElementContainerIndexes { get; }

    /// <summary>
    /// Adds an IPatternElement element to IPatternElements.
    /// </summary>
    /// <param name="element">The IPatternElement element.</param>
    [ThreadSafe]
    bool AddPatternElement(IPatternElementData element);

    /// <summary>
    /// Gets a pattern element by its index.
    /// </summary>
    /// <param name="index">The index.</param>
    [ThreadSafe]
    IPatternElementData GetPatternElement(Key16 index);

    /// <summary>
    /// Removes the pattern element by its index.
    /// </summary>
    /// <param name="element">The element.</param>
    [ThreadSafe]
    void RemovePatternElement(IPatternElementData element);

    /// <summary>
    /// Removes the pattern element by its Id.
    /// </summary>
    /// <param name="index">The element.</param>
    [ThreadSafe]
    bool RemovePatternElement(Key16 index);
    event EventHandler<EventArgs<PatternElementsCollectionChangeType, IPatternElementData>> PatternElementsCollectionChanged;
}
