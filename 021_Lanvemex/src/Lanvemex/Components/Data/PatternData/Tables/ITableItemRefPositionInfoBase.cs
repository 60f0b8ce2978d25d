using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.State;
using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.Tables;

/*
 * Do not add or modify members of this interface
 * Each incompatible change will break all objects implementing this interface outside of this application
 * If you really need to add or modify a member you should create a new interface and extend this one
 */

public interface ITableItemRefPositionInfoBase : ITableItemRefBase, ILanvemexCloneable<ITableItemRefBase>
{
    #pragma warning disable 1591

    #region Methods

    /// <summary>
    /// Creates placement data; the contract does not say it is added, so pass it to
    /// AddKnittingRangePlacementData to put it in KnittingRangePlacementCollection.
    /// </summary>
    [NotNull]
    IKnittingRangePlacementData CreateKnittingRangePlacementData();

    #endregion

    #region Properties

    /// <summary>
    /// Key of the grading point that this position info refers to.
    /// </summary>
    Key16 GradingPointKey { get; set; }

    /// <summary>
    /// The cm position has separate internal, last and target variants; keep them separate when
    /// updating.
    /// </summary>
    Position<double> AbsolutePositionInCm { get; set; }

    Position<double> AbsolutePositionInternalInCm { get; set; }

    Position<double> LastAbsolutePositionInCm { get; set; }

    Position<double> TargetPositionInCm { get; set; }

    /// <summary>
    /// Read-only sequence; change it through the Add, Remove and Clear methods below.
    /// </summary>
    [NotNull]
    IEnumerable<IKnittingRangePlacementData> KnittingRangePlacementCollection { get; }

    /// <summary>
    /// Each axis is fixed separately, for all sizes and within a group, so X and Y can be locked
    /// apart.
    /// </summary>
    bool IsAbsolutePositionXFixedAllSizes { get; set; }

    bool IsAbsolutePositionYFixedAllSizes { get; set; }

    bool IsAbsolutePositionXMovedInternal { get; set; }

    bool IsAbsolutePositionYMovedInternal { get; set; }

    bool IsRelativeMovingInsideGroupFixedX { get; set; }

    bool IsRelativeMovingInsideGroupFixedY { get; set; }

    /// <summary>
    /// Group position is given as a percentage per axis, not in cm.
    /// </summary>
    Position<double> GroupPositionInPercentage { get; set; }

    /// <summary>
    /// The rasterization and update-calculation state that the position extensions keep
    /// (Business/Extensions/PositionInfoBaseExtension): the target as the calculation began, the
    /// target saved before a rasterization, the position after it on X, and whether the
    /// rasterization set the position on each axis.
    /// </summary>
    Position<double> InitialTarget { get; set; }

    Position<double> TargetBefoteRasterization { get; set; }

    Position<double> PostPositionX { get; set; }

    bool SetHorizontalByRasterization { get; set; }

    bool SetVerticalByRasterization { get; set; }

    void AddKnittingRangePlacementData([NotNull]IKnittingRangePlacementData knittingRangePlacementData);
    /// <summary>
    /// Adds several placements in one call; the array itself must not be null.
    /// </summary>
    void AddKnittingRangePlacementDataRange([NotNull]IKnittingRangePlacementData[] knittingRangePlacementData);
    /// <summary>
    /// Returns a bool, so callers can tell whether the placement was present.
    /// </summary>
    bool RemoveKnittingRangePlacementData([NotNull]IKnittingRangePlacementData knittingRangePlacementData);
    void ClearAllKnittingRangePlacementData();

    #endregion

    #pragma warning restore 1591
    event EventHandler<EventArgs<KnittingRangePlacementCollectionChangeType, IKnittingRangePlacementData>> KnittingRangePlacementCollectionChanged;
}
