/*
 * Wraps a list in a collection view that caps how many items may be added and passes each
 * collection change on to one extra handler, assigned through a property rather than subscribed as
 * an event.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Data;

namespace Lanvemex.Components.UI
{
	public class ExtendedListCollectionView : ListCollectionView
	{
		private int _maximumItems;

		private NotifyCollectionChangedEventHandler _customCollectionChanged;

		public bool CanAddNew
		{
			get
			{
				if (base.CanAddNewItem)
				{
					// While MaximumItems stays at 0 this is always false; e.g. Count 4 with a
					// maximum of 5 allows one more item.
					return base.Count < MaximumItems;
				}
				return false;
			}
		}

		public int MaximumItems
		{
			get
			{
				return _maximumItems;
			}
			set
			{
				_maximumItems = value;
			}
		}

		public NotifyCollectionChangedEventHandler CollectionChanged
		{
			get
			{
				return _customCollectionChanged;
			}
			set
			{
				_customCollectionChanged = value;
			}
		}

		public ExtendedListCollectionView(IList list)
			: base(list)
		{
		}

		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs args)
		{
			base.OnCollectionChanged(args);
			// The extra handler runs after the base view has raised its own notification.
			NotifyCollectionChangedEventHandler customCollectionChanged = _customCollectionChanged;
			if (customCollectionChanged != null)
			{
				customCollectionChanged(this, args);
			}
		}
	}
}
