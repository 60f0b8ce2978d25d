using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Stitch length table item whose values may differ per design region through nodes; MainNode
    /// holds the defaults.
    /// </summary>
    public interface ITableItemRefStitchLength : ITableItemRefParameterBase<ITableItemRefNodeStitchLength>, IModifyEnqueue
    {
        /// <summary>
        /// Hides the base clone so callers get a stitch length item back without a cast.
        /// </summary>
        [NotNull]
        new ITableItemRefStitchLength LanvemexClone();
        /// <summary>
        /// The kind of stitch length item.
        /// </summary>
        TableItemStitchLengthType ItemType { get; set; }

        /// <summary>
        /// If not null the "Np" value of this item is locked. Valid only if <see cref="ITableItemStitchLength.NpMmPairs"/> is not empty.
        /// </summary>
        UInt16? NpIndex { get; set; }

        /// <summary>
        /// Clears all pairs except the ones for specified gauge. MMS V9.
        /// </summary>
        void ClearNpMmPairsExcept(byte gaugeId);

        /// <summary>
        /// Clears all pairs. I.e. this item has no Mm/Np pair. MMS V8.
        /// </summary>
        void ClearNpMmPairs();

        /// <summary>
        /// Makes the np/mm pair of the given gauge the actual one.
        /// </summary>
        void MakeActual(byte gaugeId);

        /// <summary>
        /// Node holding the item's main values, as opposed to per-region ones.
        /// </summary>
        ITableItemRefNodeStitchLength MainNode { get; }

        /// <summary>
        /// The region must not be null; each getter below resolves its value for that region.
        /// </summary>
        string GetDescription([NotNull]IDesignRegionData region);

        /// <summary>
        /// Power tension mode as resolved for the region.
        /// </summary>
        PowerTensionSettingsMode GetPowerTensionSettings([NotNull]IDesignRegionData region);

        /// <summary>
        /// Signed, so the correction can go in either direction.
        /// </summary>
        Int16 GetCorrectionRightCarriage([NotNull]IDesignRegionData region);

        /// <summary>
        /// Np value for the region; NpIndex locks this value when set.
        /// </summary>
        UInt16 GetNpValue([NotNull]IDesignRegionData region);

        /// <summary>
        /// Mm value for the region, paired with the Np value.
        /// </summary>
        UInt16 GetMmValue([NotNull]IDesignRegionData region);
        event EventHandler<EventArgs<TableItemRefStitchLengthProperties>> TableItemChanged;
    }
} // ns
