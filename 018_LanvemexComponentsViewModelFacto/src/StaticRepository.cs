/*
 * A repository whose items derived classes build from constructor values; cleanup hands the
 * internal collection to Factory.ClearSyncToUiThread.
 */
namespace Lanvemex.Components.ViewModelFactory
{
   using System.Collections.Generic;
   using System.Linq;
   using Lanvemex.Components.Data.PatternData;
   using Lanvemex.Components.Infrastructure;

   public abstract class StaticRepository<TItem, TConstructorValue> : Repository<TItem>, IStaticRepository<TItem>
      where TItem : IStaticRepositoryItem<TConstructorValue>
   {
      internal abstract TItem CreateNewItem(TConstructorValue value);

      public override void Cleanup()
      {
         Factory.ClearSyncToUiThread(InternalItems);
      }

      public IEnumerable<TItem> GetEditAbleItems()
      {
         // ToList copies the items, so callers get a snapshot that later collection changes do not
         // affect; a null InternalItems throws ArgumentNullException.
         return (from TItem itm in InternalItems
            select itm).ToList();
      }
   }
}
