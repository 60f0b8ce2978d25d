/*
 * Declares a main take-down parameter item: a typed, optionally indexed entry with a main node and
 * primary and secondary flags. Its take-down type, value limits, needle range, impulse, turn-back
 * and control bytes are all read per design region.
 */
using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface ITableItemRefTakeDownMain : ITableItemRefParameterBase<ITableItemRefNodeTakeDownMain>, IModifyEnqueue
    {
        [NotNull]
        new ITableItemRefTakeDownMain LanvemexClone();

        TableItemTakeDownMainType ItemType { get; set; }

        UInt16? WMFIndex { get; set; }

        ITableItemRefNodeTakeDownMain MainNode { get; }

        /// <summary>
        /// Whether the item is a primary or a secondary take-down mask; TdMaskStruct writes the masks
        /// of those items only.
        /// </summary>
        bool IsPrimary { get; }

        bool IsSecondary { get; }

        string GetDescription([NotNull]IDesignRegionData region);

        /// <summary>
        /// This overload takes a region, so it stands beside object.GetType() rather than replacing
        /// it.
        /// </summary>
        WMNType GetType([NotNull]IDesignRegionData region);

        /// <summary>
        /// The nullable return allows a region to yield no value, and the getters below follow the
        /// same pattern.
        /// </summary>
        UInt16? GetValue([NotNull]IDesignRegionData region);

        UInt16? GetMinValue([NotNull]IDesignRegionData region);

        UInt16? GetMaxValue([NotNull]IDesignRegionData region);

        UInt16? GetMinNeedles([NotNull]IDesignRegionData region);

        UInt16? GetMaxNeedles([NotNull]IDesignRegionData region);

        Byte? GetImpulse([NotNull]IDesignRegionData region);

        UInt16? GetTurnBack([NotNull]IDesignRegionData region);

        Byte? GetStopMotionControl([NotNull]IDesignRegionData region);

        Byte? GetBlockingControl([NotNull]IDesignRegionData region);

        Byte? GetCombControl([NotNull]IDesignRegionData region);
        event EventHandler<EventArgs<TableItemRefTakeDownMainProperties>> TableItemChanged;
    }
}
