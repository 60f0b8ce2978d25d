using System;
using JetBrains.Annotations;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Data.PatternData.Tables;

/*
 * Do not add or modify members of this interface
 * Each incompatible change will break all objects implementing this interface outside of this application
 * If you really need to add or modify a member you should create a new interface and extend this one
 */

public interface ITableItemRefParameterBase : ITableItemRefBase, ILanvemexCloneable<ITableItemRefBase>
{
#pragma warning disable 1591

    #region Properties

    /// <summary>
    /// Settings shared by all parameter tables whose values are held as per-region nodes.
    /// </summary>
    [NotNull]
    DataColor ItemColor { get; set; }
    bool IsFavorite { get; set; }
    bool IsOverwritable { get; set; }
    bool IsInSetup { get; set; }
    bool IsUsedInSintralFunction { get; set; }
    ushort SortIndex { get; set; }
    /// <summary>
    /// Read-only, so it is set by the implementation and callers cannot switch an item to or from a
    /// direct value.
    /// </summary>
    bool IsDirectValue { get; }
    #endregion

#pragma warning restore 1591
}

/// <summary>
/// TItem ties the table to one node type, so a racking correction table holds only racking
/// correction nodes.
/// </summary>
public interface ITableItemRefParameterBase<TItem> : ITableItemRefParameterBase where TItem : ITableItemRefNodeBase
{
    #pragma warning disable 1591

    #region Properties

    /// <summary>
    /// Read-only sequence; nodes change only through AddNode and RemoveNode.
    /// </summary>
    [NotNull]
    IEnumerable<TItem> Nodes { get; }

    /// <summary>
    /// Creates a node for a region; the contract does not say it is added, so pass it to AddNode to
    /// put it in Nodes. Marked thread safe, like the other node methods.
    /// </summary>
    [ThreadSafe]
    [NotNull]
    TItem CreateNode(Key16 designRegionKey);
    [ThreadSafe]
    [NotNull]
    TItem CreateNode([NotNull] IDesignRegionData designRegionData);
    [ThreadSafe]
    void AddNode([NotNull] TItem node);
    [ThreadSafe]
    void RemoveNode([NotNull] TItem node);
    /// <summary>
    /// Removes the node of this region, matched by region data; the overload below matches by
    /// region key.
    /// </summary>
    [ThreadSafe]
    void RemoveNode([NotNull] IDesignRegionData region);
    /// <summary>
    ///     Removes an item node.
    /// </summary>
    /// <param name="designRegionKey">The key of the area from which all item values are removed.</param>
    [ThreadSafe]
    void RemoveNode(Key16 designRegionKey);
    #endregion
#pragma warning restore 1591
    event EventHandler<EventArgs<TableItemRefNodesChangeType, TItem>> NodesCollectionChanged;
}
