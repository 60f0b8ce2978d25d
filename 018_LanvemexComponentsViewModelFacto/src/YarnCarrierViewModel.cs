/*
 * Builds a repository of item view models over a yarn carrier table. The constructor makes one
 * YarnCarrierItemViewModel per table row in a UI-bindable collection. OnItemAdded maps a key to
 * its view model and creates one only when none exists yet. SetBaseInformation sets nothing here.
 */
namespace Lanvemex.Components.ViewModelFactory
{
	using Lanvemex.Components.UI;
	using Lanvemex.ExtensionMethods;
	using System.Linq;
	using Data;
	using Data.PatternData.Tables;
	using Infrastructure;
	using Translation;

	public class YarnCarrierViewModel : TableRepository<ITableYarnCarrier, IYarnCarrierItemViewModel>, IYarnCarrierViewModel
	{
		#region Constructor(s)
		public YarnCarrierViewModel(ITableYarnCarrier table) : base(table)
		{
			InternalItems = new AsyncObservableCollection<IYarnCarrierItemViewModel>();

			// InternalItems must be created on the line above before this fill runs.
			DataTable.ForEach(item => InternalItems.Add(new YarnCarrierItemViewModel(DataTable, item)));
		}
		#endregion
		#region Public methods
		#endregion
		#region Protected methods
		protected override IYarnCarrierItemViewModel OnItemAdded(Key16 key)
		{
			var item = DataTable.Get(key);
			IYarnCarrierItemViewModel itemViewModel;
			// The key check stops a second view model being added for the same key.
			if (!InternalItems.Any(itm => itm.Key.Equals(key)))
			{
				itemViewModel = new YarnCarrierItemViewModel(DataTable, item);
				// New items go through Factory.AddSyncToUiThread, not the direct Add used in the
				// constructor.
				Factory.AddSyncToUiThread(InternalItems, itemViewModel);
			}
			else
			{
				itemViewModel = InternalItems.First(itm => itm.Key.Equals(key));
			}
			return itemViewModel;
		}
		protected override void SetBaseInformation()
		{
		}
		#endregion
	}
}
