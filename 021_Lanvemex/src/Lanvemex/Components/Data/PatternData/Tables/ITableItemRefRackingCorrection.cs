using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Data.PatternData.Tables;

/*
 * Do not add or modify members of this interface
 * Each incompatible change will break all objects implementing this interface outside of this application
 * If you really need to add or modify a member you should create a new interface and extend this one
 */

public interface ITableItemRefRackingCorrection : ITableItemRefParameterBase<ITableItemRefNodeRackingCorrection>, IModifyEnqueue
{
    #pragma warning disable 1591

    #region Methods

    /// <summary>
    /// Returns the clone typed as this interface rather than as ITableItemRefBase.
    /// </summary>
    [NotNull]
    ITableItemRefRackingCorrection LanvemexClone();

    #endregion

    #region Properties

    TableItemRackingCorrectionType ItemType { get; set; }

    /// <summary>
    /// Nullable, so an item may have no index set.
    /// </summary>
    ushort? VciIndex { get; set; }

    /// <summary>
    /// No nullness annotation, so callers should be ready for a null main node.
    /// </summary>
    ITableItemRefNodeRackingCorrection MainNode { get; }

    /// <summary>
    /// The design region the item was read for: an M1 .spf import gives its values to the table's item of the same region.
    /// </summary>
    Key16 DesignRegionDataKey { get; }

    /// <summary>
    /// The item's shift key; an item whose key is <c>SpfTableKeys.InvalidShift</c> or <c>Unknown</c> gets no per-region values from an import.
    /// </summary>
    Key16 RackingCorrectionShiftKey { get; }

    #endregion

    #region Methods

    /// <summary>
    /// The Get methods resolve a value for one region and take region data that must not be null.
    /// </summary>
    string GetDescription([NotNull] IDesignRegionData region);

    /// <summary>
    /// Corrections, speeds and overracking stay nullable when resolved, so a region can still yield
    /// no value.
    /// </summary>
    sbyte? GetCorrectionNeedleBedRear([NotNull] IDesignRegionData region);

    sbyte? GetCorrectionAdditionalBedRear([NotNull] IDesignRegionData region);

    sbyte? GetCorrectionAdditionalBedFront([NotNull] IDesignRegionData region);

    sbyte? GetCorrectionAdditionalBedLeft([NotNull] IDesignRegionData region);

    sbyte? GetCorrectionAdditionalBedRight([NotNull] IDesignRegionData region);

    /// <summary>
    /// Direction getters return a non-nullable DirectionType, so every region always gets a
    /// direction even where the node leaves it unset.
    /// </summary>
    DirectionType GetDirectionNeedleBedRear([NotNull] IDesignRegionData region);

    DirectionType GetDirectionAdditionalBedRear([NotNull] IDesignRegionData region);

    DirectionType GetDirectionAdditionalBedFront([NotNull] IDesignRegionData region);

    DirectionType GetDirectionAdditionalBedLeft([NotNull] IDesignRegionData region);

    DirectionType GetDirectionAdditionalBedRight([NotNull] IDesignRegionData region);

    byte? GetSpeedNeedleBedRear([NotNull] IDesignRegionData region);

    byte? GetSpeedAdditionalBedRear([NotNull] IDesignRegionData region);

    byte? GetSpeedAdditionalBedFront([NotNull] IDesignRegionData region);

    byte? GetSpeedAdditionalBedDivided([NotNull] IDesignRegionData region);

    sbyte? GetOverrackingNeedleBedRear([NotNull] IDesignRegionData region);

    sbyte? GetOverrackingAdditionalBedRear([NotNull] IDesignRegionData region);

    sbyte? GetOverrackingAdditionalBedFront([NotNull] IDesignRegionData region);

    sbyte? GetOverrackingAdditionalBedLeft([NotNull] IDesignRegionData region);

    sbyte? GetOverrackingAdditionalBedRight([NotNull] IDesignRegionData region);
    #endregion

    #pragma warning restore 1591
    event EventHandler<EventArgs<TableItemRefRackingCorrectionProperties>> TableItemChanged;
}
