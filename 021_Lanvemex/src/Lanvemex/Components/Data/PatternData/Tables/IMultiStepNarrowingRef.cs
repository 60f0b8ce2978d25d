using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface IMultiStepNarrowingRef : IDataContractRef
    {
        void CopyTo([NotNull] IMultiStepNarrowingRef target);

        UnionKeyOrId? FillingUnionKeyOrId { get; set; }
        /// <summary>
        /// Changing to nullable was not possible due to lack of time, will lead to problems in the future.
        /// </summary>
        ShapeMultiStepSpikeType SpikeType { get; set; }

        ushort SpikeRibWidth { get; set; }

        ushort SpikeDistance { get; set; }

        /// <summary>
        /// Distance for innerspikes in axial center else it becomes the "width"
        /// </summary>
        ushort SpikeDistanceToCenter { get; set; }

        ushort PleatOverlap { get; set; }

        ushort PleatDistance { get; set; }

        ushort PleatNumber { get; set; }

        /// <summary>
        /// Never null; an empty sequence means no steps.
        /// </summary>
        [NotNull]
        IEnumerable<IMultiStepNarrowingItemRef> MultiStepNarrowingItems { get; }

        /// <summary>
        /// Only creates the item; it is added to the list by AddMultiStepNarrowingItem.
        /// </summary>
        [NotNull]
        IMultiStepNarrowingItemRef CreateMultiStepNarrowingItem();

        void AddMultiStepNarrowingItem([NotNull] IMultiStepNarrowingItemRef item);

        void DeleteMultiStepNarrowingItem([NotNull] IMultiStepNarrowingItemRef item);
        event EventHandler<EventArgs<MultiStepNarrowingRefProperties>> Changed;
        event EventHandler<EventArgs<MultiStepNarrowingItemsChangeType, IMultiStepNarrowingItemRef>> ItemsCollectionChanged;
    }
}
