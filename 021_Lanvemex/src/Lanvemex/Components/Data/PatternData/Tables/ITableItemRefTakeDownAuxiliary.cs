using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Auxiliary take-down item resolved per design region; MainNode holds the defaults.
    /// </summary>
    public interface ITableItemRefTakeDownAuxiliary : ITableItemRefParameterBase<ITableItemRefNodeTakeDownAuxiliary>, IModifyEnqueue
    {
        /// <summary>
        /// Hides the base clone so callers get this item back without a cast.
        /// </summary>
        [NotNull]
        new ITableItemRefTakeDownAuxiliary LanvemexClone();

        /// <summary>
        /// The kind of auxiliary take-down item.
        /// </summary>
        TableItemTakeDownAuxiliaryType ItemType { get; set; }

        /// <summary>
        /// Null when no index is set.
        /// </summary>
        UInt16? WPFIndex { get; set; }

        /// <summary>
        /// Node holding the item's main values.
        /// </summary>
        ITableItemRefNodeTakeDownAuxiliary MainNode { get; }

        /// <summary>
        /// The design region the item was read for: an M1 .spf import gives its values to the table's item of the same region.
        /// </summary>
        Key16 DesignRegionDataKey { get; }

        /// <summary>
        /// The item's shift key; an item whose key is <c>SpfTableKeys.InvalidShift</c> or <c>Unknown</c> gets no per-region values from an import.
        /// </summary>
        Key16 RackingCorrectionShiftKey { get; }

        /// <summary>
        /// The region must not be null for this getter or any below it.
        /// </summary>
        string GetDescription([NotNull]IDesignRegionData region);

        /// <summary>
        /// Null when the region defines no open instruction.
        /// </summary>
        TakeDownAuxiliaryOpenInstruction? GetTakeDownAuxiliaryOpenInstruction([NotNull]IDesignRegionData region);

        /// <summary>
        /// The nullable getters below return null when the region sets no value.
        /// </summary>
        byte? GetRotationSpeed([NotNull]IDesignRegionData region);

        /// <summary>
        /// Null when the region sets no pressure.
        /// </summary>
        byte? GetPressure([NotNull]IDesignRegionData region);

        /// <summary>
        /// Null when the region sets no system number.
        /// </summary>
        byte? GetSystemNumber([NotNull]IDesignRegionData region);
        event EventHandler<EventArgs<TableItemRefTakeDownAuxiliaryProperties>> TableItemChanged;
    }
}
