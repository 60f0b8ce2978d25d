using System;
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace System.Collections.ObjectModel
{
    /// <summary>
    /// Provides a hash set with notification when elements are added or removed.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <seealso cref="System.Collections.Generic.HashSet{T}" />
    public sealed class ObservableHashSet<T> : HashSet<T>
    {
        /// <summary>
        /// Occurs when [changed].
        /// </summary>
        public event EventHandler<ObservableEventArgs> Changed;

        #region HashSet<T> implementation

        /// <summary>
        /// Initializes a new instance of the <see cref="ObservableHashSet{T}"/> class that
        /// is empty and uses the default equality comparer for the set type.
        /// </summary>
        public ObservableHashSet()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObservableHashSet{T}"/> class that uses
        /// the default equality comparer for the set type, contains elements copied from the specified collection, and
        /// has sufficient capacity to accommodate the number of elements copied.
        /// </summary>
        /// <param name="collection">The collection whose elements are copied to the new set.</param>
        public ObservableHashSet(IEnumerable<T> collection) : base(collection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ObservableHashSet{T}"/> class that is
        /// empty and uses the specified equality comparer for the set type.
        /// </summary>
        /// <param name="comparer">The comparer.</param>
        public ObservableHashSet(IEqualityComparer<T> comparer) : base(comparer)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ObservableHashSet{T}"/> class that uses
        /// the specified equality comparer for the set type, contains elements copied from the specified collection,
        /// and has sufficient capacity to accommodate the number of elements copied.
        /// </summary>
        /// <param name="collection">The collection.</param>
        /// <param name="comparer">The comparer.</param>
        public ObservableHashSet(IEnumerable<T> collection, IEqualityComparer<T> comparer) : base(collection, comparer)
        {
        }

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The element to add to the set.</param>
        /// <returns>
        /// true if the element is added to the <see cref="ObservableHashSet{T}"/> object; false if the
        /// element is already present.
        /// </returns>
        public new bool Add(T item)
        {
            // Changed fires only when the element was really inserted, so adding an item already
            // present stays silent. These members hide the base members with "new" rather than
            // overriding them, so a call through a HashSet<T> reference or an ISet<T> interface
            // skips the event.
            if (base.Add(item))
            {
                // The event args carry only the kind of change and never the item, so handlers
                // must re-read the set to see what differs.
                Changed?.Invoke(this, new ObservableEventArgs(ObservableEventArgs.ObservableChangeType.Added));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the specified item.
        /// </summary>
        /// <param name="item">The element to remove.</param>
        /// <returns>
        /// true if the element is successfully removed; otherwise, false. This method also returns
        /// false if <paramref name="item" /> is not in the <see cref="ObservableHashSet{T}" />.
        /// </returns>
        public new bool Remove(T item)
        {
            // An item that is not present returns false with no notification, and so does a second
            // removal of the same item.
            if (base.Remove(item))
            {
                Changed?.Invoke(this, new ObservableEventArgs(ObservableEventArgs.ObservableChangeType.Removed));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes all items that match the conditions.
        /// </summary>
        /// <param name="match">The condition of the elements to remove.</param>
        /// <returns>
        /// The number of elements that were removed from the <see cref="ObservableHashSet{T}" /> collection.
        /// </returns>
        public new int RemoveWhere(Predicate<T> match)
        {
            // A bulk removal raises a single Removed event no matter how many elements matched.
            // For example, removing 5 matches gives one event and returns 5, and zero matches give
            // no event.
            int removed = base.RemoveWhere(match);
            if (removed > 0)
            {
                Changed?.Invoke(this, new ObservableEventArgs(ObservableEventArgs.ObservableChangeType.Removed));
            }

            return removed;
        }
        #endregion
    }
}
