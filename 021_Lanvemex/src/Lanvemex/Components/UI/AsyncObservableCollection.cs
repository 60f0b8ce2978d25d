/*
 * Raises collection and property change notifications on the synchronization context that was
 * current when the collection was built, so changes made on other threads reach listeners on that
 * thread. Each override compares the caller's context with the captured one and either raises the
 * event at once or posts it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading;

namespace Lanvemex.Components.UI
{
	public class AsyncObservableCollection<T> : ObservableCollection<T>
	{
		/// <summary>
		/// Captured once per instance at construction, so the collection must be created on the
		/// thread whose listeners should get the events.
		/// </summary>
		private readonly SynchronizationContext _synchronizationContext = SynchronizationContext.Current;

		public AsyncObservableCollection()
		{
		}

		public AsyncObservableCollection(IEnumerable<T> list)
			: base(list)
		{
		}

		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			if (SynchronizationContext.Current == _synchronizationContext)
			{
				RaiseCollectionChanged(e);
			}
			else
			{
				_synchronizationContext.Post(RaiseCollectionChanged, e);
			}
		}

		protected override void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (SynchronizationContext.Current == _synchronizationContext)
			{
				RaisePropertyChanged(e);
			}
			else
			{
				_synchronizationContext.Post(RaisePropertyChanged, e);
			}
		}

		private void RaiseCollectionChanged(object param)
		{
			base.OnCollectionChanged((NotifyCollectionChangedEventArgs)param);
		}

		private void RaisePropertyChanged(object param)
		{
			base.OnPropertyChanged((PropertyChangedEventArgs)param);
		}
	}
}
