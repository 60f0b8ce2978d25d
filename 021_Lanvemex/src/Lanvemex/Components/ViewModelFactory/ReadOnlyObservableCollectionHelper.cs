/*
 * Lets callers subscribe to a ReadOnlyObservableCollection's changes, whose CollectionChanged
 * event is protected, by going through its INotifyCollectionChanged interface.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Lanvemex.Components.ViewModelFactory
{
    public static class ReadOnlyObservableCollectionHelper
    {
        /// <summary>
        /// Removing before adding keeps at most one subscription of the handler, so calling this
        /// twice still runs it once per change.
        /// </summary>
        public static void AddCollectionChanged<T>(
          this ReadOnlyObservableCollection<T> collection,
          NotifyCollectionChangedEventHandler eventHandler)
        {
            ((INotifyCollectionChanged)collection).CollectionChanged -= eventHandler;
            ((INotifyCollectionChanged)collection).CollectionChanged += eventHandler;
        }

        public static void RemoveCollectionChanged<T>(
          this ReadOnlyObservableCollection<T> collection,
          NotifyCollectionChangedEventHandler eventHandler)
        {
            ((INotifyCollectionChanged)collection).CollectionChanged -= eventHandler;
        }
    }
}
