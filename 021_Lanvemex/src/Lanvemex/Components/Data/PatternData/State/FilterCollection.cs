/*
 * Filters an array through an ordered list of include and exclude predicates and caches the
 * result. AddFilter and ResetFilter change the list, drop the cache and raise
 * FilterCollectionChanged unless suppression is on. FilteredItems builds the cache on its first
 * call after a drop. After that it returns copies of the cache whatever array is passed, so
 * callers must call Update when the source items change.
 */
using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.State
{
	public class FilterCollection<T>
	{
		private System.EventHandler filterCollectionChanged;

		private List<T> filteredItems;

		private List<Filter<T>> currentFilter;

		private bool doSuppressFilterCollectionChangeEvent;

		public bool DoSuppressFilterCollectionChangeEvent
		{
			get
			{
				return doSuppressFilterCollectionChangeEvent;
			}
			set
			{
				doSuppressFilterCollectionChangeEvent = value;
			}
		}

		/// <summary>
		/// Subscription uses a compare-exchange retry loop so that concurrent add or remove calls
		/// cannot lose a handler.
		/// </summary>
		public event System.EventHandler FilterCollectionChanged
		{
			add
			{
				System.EventHandler eventHandler = filterCollectionChanged;
				System.EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler value2 = (System.EventHandler)System.Delegate.Combine(eventHandler2, value);
					eventHandler = global::System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref filterCollectionChanged, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				System.EventHandler eventHandler = filterCollectionChanged;
				System.EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					System.EventHandler value2 = (System.EventHandler)System.Delegate.Remove(eventHandler2, value);
					eventHandler = global::System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref filterCollectionChanged, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		public void ResetFilter()
		{
			if (currentFilter != null)
			{
				currentFilter.Clear();
				currentFilter = null;
			}
			Reset();
			if (!DoSuppressFilterCollectionChangeEvent)
			{
				FireFilterCollectionChange();
			}
		}

		public void AddFilter(Filter<T> filter)
		{
			if (currentFilter == null)
			{
				currentFilter = new List<Filter<T>>();
			}
			currentFilter.Add(filter);
			Reset();
			if (!DoSuppressFilterCollectionChangeEvent)
			{
				FireFilterCollectionChange();
			}
		}

		/// <summary>
		/// Returns 0 before any AddFilter and after ResetFilter, which nulls the list.
		/// </summary>
		public int CountOfCurrentFilters
		{
			get
			{
				List<Filter<T>> list;
				if ((list = currentFilter) == null)
				{
					return 0;
				}

				return list.Count;
			}
		}

		/// <summary>
		/// Counts only the cached result, so it reads 0 until FilteredItems has run since the last
		/// reset.
		/// </summary>
		public int NrOfFilteredItems
		{
			get
			{
				if (filteredItems != null && filteredItems.Count > 0)
				{
					return filteredItems.Count;
				}
				return 0;
			}
		}

		/// <summary>
		/// Include adds matching items to the selection and Exclude removes matching items already
		/// selected, so order matters. For 1,2,3,4, including x&gt;1 and then excluding even
		/// numbers yields 3, while excluding first and then including yields 2,3,4. Modes other
		/// than Include or Exclude are skipped.
		/// </summary>
		public T[] FilteredItems(T[] itemsToFilter)
		{
			if (filteredItems == null)
			{
				filteredItems = new List<T>();
				if (currentFilter != null && currentFilter.Count > 0)
				{
					HashSet<T> selectedItems = new HashSet<T>();
					foreach (Filter<T> item in currentFilter)
					{
						if (item.Mode == FilterMode.Include)
						{
							T[] array = itemsToFilter;
							foreach (T candidate in array)
							{
								if (item.FilteredFunc(candidate) && !selectedItems.Contains(candidate))
								{
									_ = selectedItems.Add(candidate);
								}
							}
						}
						else
						{
							if (item.Mode != FilterMode.Exclude)
							{
								continue;
							}
							T[] array = itemsToFilter;
							foreach (T candidate in array)
							{
								if (item.FilteredFunc(candidate) && selectedItems.Contains(candidate))
								{
									_ = selectedItems.Remove(candidate);
								}
							}
						}
					}
					// Walks the input rather than the set, so the result keeps input order and a
					// repeated input item appears each time it occurs.
					T[] array2 = itemsToFilter;
					foreach (T candidate in array2)
					{
						if (selectedItems.Contains(candidate))
						{
							filteredItems.Add(candidate);
						}
					}
				}
				else
				{
					// With no filters, every item passes unchanged.
					foreach (T item2 in itemsToFilter)
					{
						filteredItems.Add(item2);
					}
				}
			}
			// Returns a fresh array so callers cannot alter the cache.
			return filteredItems.ToArray();
		}

		public void FireFilterCollectionChange()
		{
			if (filterCollectionChanged != null)
			{
				System.EventHandler handler = filterCollectionChanged;
				if (handler != null)
				{
					handler(this, System.EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Drops only the cache and raises no event; the next FilteredItems call recomputes from
		/// the array it is given.
		/// </summary>
		public void Update()
		{
			Reset();
		}

		private void Reset()
		{
			if (filteredItems != null)
			{
				filteredItems.Clear();
				filteredItems = null;
			}
		}
	}
}
