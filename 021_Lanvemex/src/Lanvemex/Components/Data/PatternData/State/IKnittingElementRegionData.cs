using System;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// Region of a knitting element, with a display Color of its own.
    /// </summary>
    public interface IKnittingElementRegionData : IRegionDataBase, IDataContractRef
    {
        /// <summary>
        /// Returns an IKnittingElementRegionData clone.
        /// </summary>
        IKnittingElementRegionData LanvemexClone();
        /// <summary>
        /// Knitting element state this region belongs to.
        /// </summary>
        IKnittingElementStateData SourceState { get; }
        /// <summary>
        /// Region name, given as a SourceRegion value rather than a string.
        /// </summary>
        SourceRegion RegionName { get; }

        /// <summary>
        /// The id of the region's kind (<see cref="KnittingElement.KnittingElementRegions"/>), as the
        /// pattern element mirroring reads and sets it.
        /// </summary>
        Guid RegionGuid { get; set; }

        /// <summary>
        /// Must not be null.
        /// </summary>
        [NotNull]
        DataColor Color { get; set; } //don't use the name "DisplayBrush", to enforce the use of the PatternDataColors->PaletteSky
        event EventHandler<EventArgs<KnittingElementRegionDataProperties>> Changed;
    }
}
