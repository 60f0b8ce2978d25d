/*
 * Declares a keyed store of knitting elements, addressed by FKey16 keys or by UnionKeyOrId, in
 * which elements are added, replaced, looked up, found and removed. Every member except the event
 * is marked ThreadSafe. A collection-changed event reports each change as Added, Removed or
 * Exchanged, together with the element concerned.
 */
using System;
using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.KnittingElement
{
    public interface IKnittingElementsDataPresenter : IModifyEnqueue
    {
        [ThreadSafe]
        IEnumerable<IKnittingElementHost> KnittingElementHosts { get; }

        [ThreadSafe]
        IEnumerable<FKey16> KnittingElementIndexes { get; }

        [ThreadSafe]
        bool AddKnittingElement(IKnittingElementData element);

        [ThreadSafe]
        bool ReplaceKnittingElement(IKnittingElementData element);

        /// <summary>
        /// When updateThumbnail is omitted, it is true.
        /// </summary>
        [ThreadSafe]
        IRegionizedKnittingElementData GetRegionizedKnittingElement(FKey16 key, bool updateThumbnail = true);

        [ThreadSafe]
        IKnittingElementHost GetKnittingElementHost(FKey16 key);

        /// <summary>
        /// This overload looks the host up by a UnionKeyOrId instead of a bare FKey16 key.
        /// </summary>
        [ThreadSafe]
        IKnittingElementHost GetKnittingElementHost(UnionKeyOrId uki);

        [ThreadSafe]
        void RemoveKnittingElement(IKnittingElementData element);

        [ThreadSafe]
        void RemoveKnittingElement(FKey16 key);

        [ThreadSafe]
        FKey16 FindKnittingElement(IKnittingElementData element);

        event EventHandler<EventArgs<KnittingElementsCollectionChangeType, IKnittingElementData>> KnittingElementsCollectionChanged;
    }
}
