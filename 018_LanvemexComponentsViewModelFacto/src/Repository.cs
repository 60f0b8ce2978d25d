/*
 * Holds a repository's items in an internal collection and exposes a read-only wrapper over it.
 * Language changes are forwarded to each item that derives from RepositoryItem before the base
 * refresh.
 */
namespace Lanvemex.Components.ViewModelFactory
{
   using System.Collections.ObjectModel;
   using Lanvemex.Components.UI;
   using Lanvemex.ExtensionMethods;
   using System.Linq;

   public abstract class Repository<TItem> : RepositoryBase, IRepository<TItem> 
      where TItem : IRepositoryItem
   {
      private AsyncObservableCollection<TItem> internalItems;
      public ReadOnlyObservableCollection<TItem> Items
      {
         get;
         private set;
      }


      internal AsyncObservableCollection<TItem> InternalItems
      {
         get { return internalItems; }
         set
         {
            if (InternalItems != value)
            {
               internalItems = value;
               // The wrapper views exactly one collection, so it is rebuilt whenever another is
               // assigned; Items stays null until the first assignment, and null must not be
               // assigned because the wrapper's constructor rejects it.
               Items = new ReadOnlyObservableCollection<TItem>(InternalItems);
            }
         }
      }
      
             
      public override void OnLanguageChanged()
      {
         InternalItems?.OfType<RepositoryItem>().ForEach(itm => itm.OnLanguageChanged());
         base.OnLanguageChanged();
      }
   }
}
