/*
 * Keeps a list of plating color item view models for a plating color table. The constructor wraps
 * every existing row, and OnItemAdded wraps rows added later, reusing the view model when the key
 * is already listed. SetBaseInformation gives the repository a translated display name.
 */
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.UI;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.State;



namespace Lanvemex.Components.ViewModelFactory
{
  public class PlatingColorViewModel : TableRepository<ITablePlatingColor, IPlatingColorItemViewModel>,
        IPlatingColorViewModel
    {
        public PlatingColorViewModel(ITablePlatingColor table) 
            : base(table)
        {
            // ReSharper disable once DoNotCallOverridableMethodsInConstructor
            this.InternalItems = new AsyncObservableCollection<IPlatingColorItemViewModel>();

            // Existing rows are added directly, without the UI-thread helper that OnItemAdded
            // uses.
            foreach (var item in this.DataTable)
            {
                this.InternalItems.Add(new PlatingColorItemViewModel(this.DataTable, item));
            }
        }

        protected override IPlatingColorItemViewModel OnItemAdded(Key16 key)
        {
            var item = DataTable.Get(key);

            // make sure it's not already in the list:
            if (!InternalItems.Any(itm => itm.Key.Equals(key)))
            {
                // Added through the UI-thread helper. A key already in the list returns its
                // existing view model instead of a duplicate.
                PlatingColorItemViewModel viewModel = new PlatingColorItemViewModel(DataTable, item);
                Factory.AddSyncToUiThread(InternalItems, viewModel);
                return viewModel;
            }

            else
                return InternalItems.First(itm => itm.Key.Equals(key));
        }

        protected override void SetBaseInformation()
        {
            // The display name comes from a translation entry looked up through the translation
            // manager, not from a fixed string.
            DisplayName =
                        Lanvemex.Translation.TranslationManager.Translation["PatternColor_NeedleDataFindReplaceDialog"].ToString();
        }
    }
}
