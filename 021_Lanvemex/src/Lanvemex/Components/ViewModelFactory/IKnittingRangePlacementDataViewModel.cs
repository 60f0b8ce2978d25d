using System;
using System.Collections.Generic;
using System.ComponentModel;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Places one knitting range relative to a shape mark. The offset is given both in stitches and
    /// as a distance, with CalculatedOffsetInCm derived from it.
    /// </summary>
    public interface IKnittingRangePlacementDataViewModel : IRepositoryItem, IRepositoryBindingBase, INotifyPropertyChanged
    {
        double CalculatedOffsetInCm { get; set; }
        KnittingHeight Height { get; set; }
        Guid Id { get; set; }
        bool IsInside { get; set; }
        bool IsRoundedOnTours { get; set; }
        Key16 KnittingRangeTableItemKey { get; set; }
        ITableItemKnittingRangeViewModel KnittingRangeViewModel { get; }
        int OffsetStitchesToReferencePoint { get; set; }
        double OffsetToReferencePoint { get; set; }
        Key16 ShapeMarkKey { get; set; }
        ITableItemShapeMarkViewModel ShapeMarkViewModel { get; }
        /// <summary>
        /// Heights of sub knitting-range types. Add and Remove return whether the set changed, for
        /// example false when adding a duplicate height.
        /// </summary>
        IEnumerable<KnittingHeight> SubKnittingRangeTypeHeightsNew { get; }
        int ZIndex { get; set; }
        IKnittingRangePlacementData KnittingRangePlacementData { get; }
        ITableItemRefPositionInfoBaseViewModel TableItemPositionInfoBaseViewModel { get; }
        IKnittingRangePlacementRasterDataViewModel KnittingRangePlacementRasterDataViewModel { get; }

        /// <summary>
        /// Flags a negative height so the view can mark the input as invalid.
        /// </summary>
        bool IsHeightNegativeError { get; set; }
        bool AddSubKnittingRangeTypeHeight(KnittingHeight knittingHeight);
        bool RemoveSubKnittingRangeTypeHeight(KnittingHeight knittingHeight);
        /// <summary>
        /// Adds a sub knitting-range type height when the destination models are not updated.
        /// </summary>
        bool AddKnittingHeightLocally(KnittingHeight knittingHeight);

        event EventHandler<EventArgs<KnittingRangePlacementDataProperties>> ItemChanged;

        /// <summary>Where the placement stands: following the shape (at its mark) or at a stored position, with the line or mark it was placed at.</summary>
        KnittingRangePlacementPosition Placement { get; }

        /// <summary>The side of the shape the placement knits on (kept as set).</summary>
        Lanvemex.Components.Data.PatternData.Shape.ShapeSide Side { get; set; }

        /// <summary>Whether the placement hangs above its anchor instead of below it (kept as set).</summary>
        bool IsReversed { get; set; }
    }
}
