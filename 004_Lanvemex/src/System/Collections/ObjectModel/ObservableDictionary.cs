using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Xml.Serialization;

namespace System.Collections.ObjectModel
{
	/// <summary>
	/// A provider for the change notification.
	/// </summary>
	public sealed class ObservableEventArgs : EventArgs
	{
		/// <summary>
		/// Kind of change.
		/// </summary>
		public enum ObservableChangeType
		{
			/// <summary>
			/// Add or Replace a item.
			/// </summary>
			Added = 0,

			/// <summary>
			/// Remove a item.
			/// </summary>
			Removed = 1
		}

		private readonly ObservableChangeType _changeType = default(ObservableChangeType);

		/// <summary>
		/// The type of change.
		/// </summary>
		public ObservableChangeType ChangeType
		{
			get
			{
				return _changeType;
			}
		}

		internal ObservableEventArgs(ObservableChangeType changeType)
		{
			_changeType = changeType;
		}
	}

	/// <summary>
	/// An augmented implementation of the Dictionary data structure that fires events when collection changes have been made.
	/// </summary>
	[DebuggerDisplay("Count = {Count}")]
	public sealed class ObservableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
	{
		/// <summary>
		/// The handler list is updated only through CompareExchange in the add and remove
		/// accessors.
		/// </summary>
		private EventHandler<ObservableEventArgs> _observableChanged = null;

		/// <summary>
		/// Occurs when added or replaced a item, removed a item or cleared all item.
		/// </summary>
		public event EventHandler<ObservableEventArgs> Changed
		{
			// Lock-free subscribe: the new handler list is built from a snapshot and stored only
			// if no other thread replaced the field meanwhile; otherwise the loop starts again
			// from the new value.
			add
			{
				EventHandler<ObservableEventArgs> comparand;
				EventHandler<ObservableEventArgs> value2;
				do
				{
					comparand = _observableChanged;
					EventHandler<ObservableEventArgs> value3 = (EventHandler<ObservableEventArgs>)Delegate.Combine(comparand, value);
					value2 = Interlocked.CompareExchange(ref _observableChanged, value3, comparand);
				}
				while (value2 != comparand);
			}
			remove
			{
				EventHandler<ObservableEventArgs> comparand;
				EventHandler<ObservableEventArgs> value2;
				do
				{
					comparand = _observableChanged;
					EventHandler<ObservableEventArgs> value3 = (EventHandler<ObservableEventArgs>)Delegate.Remove(comparand, value);
					value2 = Interlocked.CompareExchange(ref _observableChanged, value3, comparand);
				}
				while (value2 != comparand);
			}
		}

		/// <summary>
		/// The getter indexer and setter of the value.
		/// </summary>
		public new TValue this[TKey key]
		{
			// Only members declared with new here raise Changed. Calls made through
			// Dictionary<TKey, TValue> or through its interfaces go to the base members and raise
			// nothing.
			get
			{
				return base[key];
			}
			set
			{
				// Adding a new key and replacing an existing one both report Added; the event
				// arguments carry no key or value.
				base[key] = value;

				// The field is read twice, once here and once in the call, so a handler removed on
				// another thread in between can leave the call running on null.
				if (_observableChanged != null)
					_observableChanged(this, new ObservableEventArgs(ObservableEventArgs.ObservableChangeType.Added));
			}
		}

		/// <summary>
		/// Constructs a dictionary.
		/// </summary>
		public ObservableDictionary() { }

		/// <summary>
		/// Constructs a dictionary containing key/value pairs copied from another one.
		/// </summary>
		public ObservableDictionary(IDictionary<TKey, TValue> dictionary) : base(dictionary) { }

		/// <summary>
		/// Constructs an empty dictionary that will use the given comparer for key equality. Please consider using Dictionary<TKey, TValue> if profiling reveals this is a hotspot.
		/// </summary>
		public ObservableDictionary(IEqualityComparer<TKey> comparer) : base(comparer) { }

		/// <summary>
		/// Constructs an empty dictionary that will reserve space for the given number of items. Please consider using Dictionary<TKey, TValue> if profiling reveals this is a hotspot.
		/// </summary>
		public ObservableDictionary(int capacity) : base(capacity) { }

		/// <summary>
		/// Constructs a dictionary with keys and values copied from another one, using the given equality comparer for the keys.
		/// </summary>
		public ObservableDictionary(IDictionary<TKey, TValue> dictionary, IEqualityComparer<TKey> comparer) : base(dictionary, comparer) { }

		/// <summary>
		/// Constructs an empty dictionary that will use the given comparer for key equality and will reserve space for the given number of items. Please consider using Dictionary<TKey, TValue> if profiling reveals this is a hotspot.
		/// </summary>
		public ObservableDictionary(int capacity, IEqualityComparer<TKey> comparer) : base(capacity, comparer) { }

		/// <summary>
		/// Adds the provided key/value pair to the Dictionary.
		/// </summary>
		/// <param name="key">The key of the value to add.</param>
		/// <param name="value">The value to add.</param>
		public new void Add(TKey key, TValue value)
		{
			// A duplicate key throws before the event fires, so subscribers only hear about
			// successful adds.
			base.Add(key, value);

			if (_observableChanged != null)
				_observableChanged(this, new ObservableEventArgs(ObservableEventArgs.ObservableChangeType.Added));
		}

		/// <summary>
		/// Removes all items in the Dictionary.
		/// </summary>
		public new void Clear()
		{
			// Removed is raised even when the dictionary was already empty.
			base.Clear();

			if (_observableChanged != null)
				_observableChanged(this, new ObservableEventArgs(ObservableEventArgs.ObservableChangeType.Removed));
		}

		/// <summary>
		/// Completes deserialization and raises the change notification.
		/// </summary>
		public override void OnDeserialization(object sender)
		{
			base.OnDeserialization(sender);

			// After deserialization, the change is reported as Removed, the same kind used for
			// Clear.
			if (_observableChanged != null)
				_observableChanged(this, new ObservableEventArgs(ObservableEventArgs.ObservableChangeType.Removed));
		}

		/// <summary>
		/// Removes the element with the provided key.
		/// </summary>
		public new bool Remove(TKey key)
		{
			// No event is raised when the key was not present.
			if (base.Remove(key) == true)
			{
				if (_observableChanged != null)
					_observableChanged(this, new ObservableEventArgs(ObservableEventArgs.ObservableChangeType.Removed));

                return true;
			}

			return false;
		}
	}
}
