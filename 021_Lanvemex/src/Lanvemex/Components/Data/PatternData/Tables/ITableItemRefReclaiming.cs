using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Data.PatternData.Tables;

/*
 * Do not add or modify members of this interface
 * Each incompatible change will break all objects implementing this interface outside of this application
 * If you really need to add or modify a member you should create a new interface and extend this one
 */

public interface ITableItemRefReclaiming : ITableItemRefParameterBase<ITableItemRefNodeReclaiming>, IModifyEnqueue
{
    #pragma warning disable 1591

    #region Methods

    /// <summary>
    /// Returns the clone typed as this interface rather than as ITableItemRefBase.
    /// </summary>
    [NotNull]
    ITableItemRefReclaiming LanvemexClone();

    #endregion

    #region Properties

    TableItemReclaimingType ItemType { get; set; }

    /// <summary>
    /// Nullable, so an item may have no index set.
    /// </summary>
    ushort? PnpIndex { get; set; }
    
    /// <summary>
    /// No nullness annotation, so callers should be ready for a null main node.
    /// </summary>
    ITableItemRefNodeReclaiming MainNode { get; }

    #endregion

    #region Methods

    string GetDescription([NotNull] IDesignRegionData region);

    /// <summary>
    /// Returns a non-nullable short, while node values are nullable, so each region always gets a
    /// value.
    /// </summary>
    short GetValue([NotNull] IDesignRegionData region);
    #endregion

    #pragma warning restore 1591
    event EventHandler<EventArgs<TableItemRefReclaimingProperties>> TableItemChanged;
}
