using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Ypi item resolved per design region; MainNode holds the defaults.
    /// </summary>
    public interface ITableItemRefYpi : ITableItemRefParameterBase<ITableItemRefNodeYpi>, IModifyEnqueue
    {
        /// <summary>
        /// Hides the base clone so callers get this item back without a cast.
        /// </summary>
        [NotNull]
        new ITableItemRefYpi LanvemexClone();

        /// <summary>
        /// The kind of Ypi item.
        /// </summary>
        TableItemYpiType ItemType { get; set; }

        /// <summary>
        /// Null when no index is set.
        /// </summary>
        UInt16? YpiIndex { get; set; }

        /// <summary>
        /// Node holding the item's main values.
        /// </summary>
        ITableItemRefNodeYpi MainNode { get; }

        /// <summary>
        /// The design region the item was read for: an M1 .spf import gives its values to the table's item of the same region.
        /// </summary>
        Key16 DesignRegionDataKey { get; }

        /// <summary>
        /// The item's shift key; an item whose key is <c>SpfTableKeys.InvalidShift</c> or <c>Unknown</c> gets no per-region values from an import.
        /// </summary>
        Key16 NodeYarnPathInputShiftKey { get; }

        /// <summary>
        /// The region must not be null for this getter or any below it.
        /// </summary>
        string GetDescription([NotNull]IDesignRegionData region);

        /// <summary>
        /// Engaging widths are signed per side.
        /// </summary>
        Int16 GetEngagingWidthLeft([NotNull]IDesignRegionData region);

        Int16 GetEngagingWidthRight([NotNull]IDesignRegionData region);

        /// <summary>
        /// Height offsets are signed bytes, so each lies in -128 to 127.
        /// </summary>
        SByte GetHeightOffsetToLeft([NotNull]IDesignRegionData region);

        SByte GetHeightOffsetToRight([NotNull]IDesignRegionData region);
        event EventHandler<EventArgs<TableItemRefYpiProperties>> TableItemChanged;
    }
}
