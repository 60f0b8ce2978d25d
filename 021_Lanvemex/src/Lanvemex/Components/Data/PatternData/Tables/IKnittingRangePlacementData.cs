using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface IKnittingRangePlacementData : IDataContractRef, ILanvemexCloneable<IKnittingRangePlacementData>
    {
        Guid Id { get; set; }

        Key16 ShapeMarkKey { get; set; }

        Key16 KnittingRangeTableItemKey { get; set; }

        bool IsInside { get; set; }

        bool IsRoundedOnTours { get; set; }

        double OffsetToReferencePoint { get; set; }

        int OffsetStitchesToReferencePoint { get; set; }

        double CalculatedOffsetInCm { get; set; }

        int ZIndex { get; set; }

        KnittingHeight Height { get; set; }

        bool IsHeightNegativeError { get; set; }
        /// <summary>
        /// A new placement starts active.
        /// </summary>
        bool IsActive { get; set; }
        /// <summary>
        /// The placement length (cm), a whole number of rows of the fabric piece.
        /// </summary>
        double Length { get; set; }
        /// <summary>
        /// The placement length in rows and the length (cm) those rows span.
        /// </summary>
        GridFormulaSize GridFormulaSize { get; }

        /// <summary>
        /// Never null; heights are changed only through the add and remove methods.
        /// </summary>
        [NotNull]
        IEnumerable<KnittingHeight> SubKnittingRangeTypeHeightsNew { get; }

        /// <summary>
        /// Returns whether the height was added; false may mean it was already present.
        /// </summary>
        bool AddSubKnittingRangeTypeHeight(KnittingHeight newHeight);

        /// <summary>
        /// Returns whether the height was found and removed.
        /// </summary>
        bool RemoveSubKnittingRangeTypeHeight(KnittingHeight existingHeight);

        /// <summary>
        /// Never null; the raster data belongs to this placement.
        /// </summary>
        [NotNull]
        IKnittingRangePlacementRasterData KnittingRangePlacementRasterData { get; }

        void CopyTo([NotNull] IKnittingRangePlacementData item);
        event EventHandler<EventArgs<KnittingRangePlacementDataProperties>> Changed;
    }
}
