/*
 * Holds a multi-step widening: a nullable filling plus an enumerable collection of step items.
 * Items are made with CreateMultiStepWideningItem and then added or deleted through the methods
 * below. Changed reports property changes, while ItemsCollectionChanged carries a change type and
 * the item concerned.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface IMultiStepWideningRef : IDataContractRef 
    {
        void CopyTo([NotNull] IMultiStepWideningRef target);

        UnionKeyOrId? FillingUnionKeyOrId { get; set; }
        
        [NotNull]
        IEnumerable<IMultiStepWideningItemRef> MultiStepWideningItems { get; }

        [NotNull]
        IMultiStepWideningItemRef CreateMultiStepWideningItem();

        void AddMultiStepWideningItem([NotNull] IMultiStepWideningItemRef item);

        void DeleteMultiStepWideningItem([NotNull] IMultiStepWideningItemRef item);
        event EventHandler<EventArgs<MultiStepWideningRefProperties>> Changed;
        event EventHandler<EventArgs<MultiStepWideningItemsChangeType, IMultiStepWideningItemRef>> ItemsCollectionChanged;
    }
}
