/*
 * Builds a repository of item view models over a Yci table, one YciItemViewModel per row, kept in
 * a UI-bindable collection. OnItemAdded returns the existing view model for a key or creates and
 * adds a new one. SetBaseInformation sets the display name, color and icon.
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

	public class YciViewModel : TableRepository<ITableYci, IYciItemViewModel>, IYciViewModel
	{
		#region Constructor(s)
		public YciViewModel(ITableYci table) : base(table)
		{
			InternalItems = new AsyncObservableCollection<IYciItemViewModel>();

			DataTable.ForEach(item => InternalItems.Add(new YciItemViewModel(DataTable, item)));
		}
		#endregion
		#region Protected methods
		protected override IYciItemViewModel OnItemAdded(Key16 key)
		{
			var item = DataTable.Get(key);
			IYciItemViewModel itemViewModel;
			// Repeated keys return the view model already in the list instead of adding a
			// duplicate.
			if (!InternalItems.Any(itm => itm.Key.Equals(key)))
			{
				itemViewModel = new YciItemViewModel(DataTable, item);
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
			// The display name comes from the translation table, so it follows the current
			// language. The background uses the yarn carrier color group.
			DisplayName = TranslationManager.Translation["YarnCarrierCorrect_ControlDataFindReplaceDialog"].ToString();
			BackgroundColor = ApplicationSettings.DefaultColors.ColorGroupYarnCarrier;
			IconResource = "YarnCarrierCorrectionYCI16";
		}
		#endregion
	}
}
