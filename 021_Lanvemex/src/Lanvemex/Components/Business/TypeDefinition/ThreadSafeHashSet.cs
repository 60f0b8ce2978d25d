/*
 * Wraps a HashSet<T> so that every access to it goes through one private lock object. Single-item
 * operations and in-place set operations run inside the lock. Enumeration and the read-only set
 * queries work on a copy taken under the lock, so they never see later changes, and callers may
 * change the set while enumerating it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Lanvemex.Components.Business.TypeDefinition
{
    public class ThreadSafeHashSet<T> : ISet<T>
    {
        private readonly HashSet<T> hashSet;
        private readonly object syncRoot;

        public ThreadSafeHashSet()
        {
            syncRoot = new object();
            hashSet = new HashSet<T>();
        }

        public ThreadSafeHashSet(IEnumerable<T> collection)
        {
            syncRoot = new object();
            hashSet = new HashSet<T>(collection);
        }

        /// <summary>
        /// The enumerator walks a copy, so adds or removes made by other threads do not invalidate
        /// it.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            HashSet<T> hashSetCopy;
            lock(syncRoot)
            {
                hashSetCopy = new HashSet<T>(hashSet);
            }
            return hashSetCopy.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public bool Add(T item)
        {
            lock(syncRoot)
            {
                return hashSet.Add(item);
            }
        }

        public bool Remove(T item)
        {
            lock(syncRoot)
            {
                return hashSet.Remove(item);
            }
        }

        /// <summary>
        /// The other sequence is enumerated while the lock is held.
        /// </summary>
        public void ExceptWith(IEnumerable<T> other)
        {
            lock(syncRoot)
            {
                hashSet.ExceptWith(other);
            }
        }

        public void IntersectWith(IEnumerable<T> other)
        {
            lock(syncRoot)
            {
                hashSet.IntersectWith(other);
            }
        }

        /// <summary>
        /// The copy keeps the wrapped set's comparer, so queries match items the same way the set
        /// does.
        /// </summary>
        private HashSet<T> Snapshot()
        {
            lock(syncRoot)
            {
                return new HashSet<T>(hashSet, hashSet.Comparer);
            }
        }

        /// <summary>
        /// These queries work on a copy of the set taken under syncRoot.
        /// </summary>
        public bool IsProperSubsetOf(IEnumerable<T> other)
        {
            return Snapshot().IsProperSubsetOf(other);
        }

        public bool IsProperSupersetOf(IEnumerable<T> other)
        {
            return Snapshot().IsProperSupersetOf(other);
        }

        public bool IsSubsetOf(IEnumerable<T> other)
        {
            return Snapshot().IsSubsetOf(other);
        }

        public bool IsSupersetOf(IEnumerable<T> other)
        {
            return Snapshot().IsSupersetOf(other);
        }

        public bool Overlaps(IEnumerable<T> other)
        {
            return Snapshot().Overlaps(other);
        }

        public bool SetEquals(IEnumerable<T> other)
        {
            return Snapshot().SetEquals(other);
        }

        public void SymmetricExceptWith(IEnumerable<T> other)
        {
            lock(syncRoot)
            {
                hashSet.SymmetricExceptWith(other);
            }
        }

        public void UnionWith(IEnumerable<T> other)
        {
            lock(syncRoot)
            {
                hashSet.UnionWith(other);
            }
        }

        /// <summary>
        /// ICollection&lt;T&gt;.Add returns nothing, so the bool from Add is dropped.
        /// </summary>
        void ICollection<T>.Add(T item)
        {
            this.Add(item);
        }

        public void Clear()
        {
            lock(syncRoot)
            {
                hashSet.Clear();
            }
        }

        public bool Contains(T item)
        {
            lock(syncRoot)
            {
                return hashSet.Contains(item);
            }
        }

        /// <summary>
        /// Items are copied from a snapshot; array needs room from arrayIndex for every item in it.
        /// </summary>
        public void CopyTo(T[] array, Int32 arrayIndex)
        {
            var count = 0;
            using (var e = GetEnumerator())
            {
                while (e.MoveNext())
                {
                    var item = e.Current;
                    array[arrayIndex + count] = item;
                    count++;
                }
            }
        }

        public Int32 Count { get { lock(syncRoot) { return hashSet.Count; } } }

        /// <summary>
        /// HashSet&lt;T&gt; reports false here, so the set is writable through
        /// ICollection&lt;T&gt;.
        /// </summary>
        public bool IsReadOnly { get { return ((ICollection<T>)hashSet).IsReadOnly; } }

        /// <summary>
        /// Works in two phases: the predicate runs on a snapshot outside the lock, then the matches
        /// are removed under the lock. An item removed by another thread between the phases is not
        /// counted, because Remove returns false for it, and an item added in between is never
        /// tested.
        /// </summary>
        public Int32 RemoveWhere(Predicate<T> predicate)
        {
            var toRemove = new HashSet<T>();
            var removedElemnts = 0;
            using (var e = GetEnumerator())
            {
                while (e.MoveNext())
                {
                    var item = e.Current;
                    if (predicate(item))
                    {
                        toRemove.Add(item);
                    }
                }
            }

            lock(syncRoot)
            {
                foreach (var element in toRemove)
                {
                    if (hashSet.Remove(element))
                    {
                        removedElemnts++;
                    }
                }
            }

            return removedElemnts;
        }
    }
}
