/*
 * Generic repository contract: CreateNewItem builds a TItem from a read-write control data object,
 * and GetEditAbleItems lists the items that can be edited.
 */
using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface IControlDataRepository<TItem, TControlData> : IRepositoryBase, IRepositoryDisplayName
        where TItem : IRepositoryItem where TControlData : IControlDataBaseRw
    {
        TItem CreateNewItem(TControlData cdItem);

        IEnumerable<TItem> GetEditAbleItems();
    }
}
