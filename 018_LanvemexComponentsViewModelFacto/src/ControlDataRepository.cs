/*
 * Abstract repository for control-data items: derived classes create an item from a control-data
 * object and supply the editable items, and cleanup does nothing here.
 */
using System.Collections.Generic;

namespace Lanvemex.Components.ViewModelFactory
{
   using Lanvemex.Components.Data.PatternData.State;

   public abstract class ControlDataRepository<TItem, TControlData> : RepositoryBase, IControlDataRepository<TItem, TControlData>
      where TItem : IControlDataRepositoryItem<TControlData>
      where TControlData : IControlDataBaseRw
   {
      public abstract TItem CreateNewItem(TControlData cdItem);

      public abstract IEnumerable<TItem> GetEditAbleItems();

      public override void Cleanup()
      {
      }
      protected ControlDataRepository()
      {
      }
   }
}
