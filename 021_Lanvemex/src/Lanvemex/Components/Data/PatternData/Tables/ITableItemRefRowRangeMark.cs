using System;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables;

/*
 * Do not add or modify members of this interface
 * Each incompatible change will break all objects implementing this interface outside of this application
 * If you really need to add or modify a member you should create a new interface and extend this one
 */

public interface ITableItemRefRowRangeMark : ITableItemRefBase, ILanvemexCloneable<ITableItemRefBase>
{
    #pragma warning disable 1591
    #region Methods

    /// <summary>
    /// Returns the clone typed as this interface rather than as ITableItemRefBase.
    /// </summary>
    [NotNull]
    ITableItemRefRowRangeMark LanvemexClone();
    #endregion

    #region Properties

    /// <summary>
    /// Type, indices and the value-kind flags are read-only, so they are set by the implementation.
    /// </summary>
    TableItemRowRangeMarkType ItemType { get; }
    ushort MainIndex { get; }
    ushort SubIndex { get; }
    bool IsSubItem { get; }
    bool IsStartElementValue { get; }
    bool IsFixedValue { get; }
    bool IsGroupHeadValue { get; }
    bool IsGroupItemValue { get; }

    /// <summary>
    /// Settable, unlike the flags above, so callers may allow or forbid an empty item.
    /// </summary>
    bool IsEmptyItemPossible { get; set; }

    [NotNull]
    DataColor ItemColor { get; set; }

    [NotNull]
    string Description { get; set; }
    #endregion

    #pragma warning restore 1591
    event EventHandler<EventArgs<TableItemRefRowRangeMarkProperties>> TableItemChanged;
}
