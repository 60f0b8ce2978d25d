/*
 * Base contract for a table item node: a region key, a non-null description, the design region
 * view model, and Cleanup.
 */
using System.ComponentModel;
using JetBrains.Annotations;

namespace Lanvemex.Components.ViewModelFactory {
	public interface ITableItemNodeBaseViewModel : IRepositoryBindingBase, INotifyPropertyChanged {
		Data.Key16 RegionKey { get; }

		string Description { [NotNull] get; set; }

		IDesignRegionViewModel DesignRegionViewModel { get; }
		void Cleanup();
	}
}
