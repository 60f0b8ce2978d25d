/*
 * Presents a table's entries as a list of item view models. The constructor wraps every existing
 * entry, and OnItemAdded wraps a newly added key only if no item with that key is already listed.
 * SetBaseInformation supplies the translated name, color and icon.
 */
using System;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using Lanvemex.ExtensionMethods;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    public class YdiViewModel : TableRepository<ITableYdi, IYdiItemViewModel>, IYdiViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="YdiViewModel"/> class.
        /// </summary>
        /// <param name="table">The table.</param>
        public YdiViewModel(ITableYdi table)
            : base(table)
        {
            InternalItems = new AsyncObservableCollection<IYdiItemViewModel>();
            // Each item view model gets both the whole table and its own entry.
            DataTable.ForEach(item => InternalItems.Add(new YdiItemViewModel(DataTable, item)));
        }

        /// <summary>
        /// Called when an item was added.
        /// </summary>
        /// <param name="key">The key.</param>
        protected override IYdiItemViewModel OnItemAdded(Key16 key)
        {
            var ycItem = DataTable.Get(key);

            IYdiItemViewModel viewModel;

            // A key already listed returns its existing view model, so a repeated add never
            // creates a duplicate.
            if (!InternalItems.Any(itm => itm.Key.Equals(key)))
            {
                viewModel = new YdiItemViewModel(DataTable, ycItem);
                // Factory's UseSync flag is false, so this adds to the collection directly on the
                // calling thread.
                Factory.AddSyncToUiThread(InternalItems, viewModel);
            }
            else
                viewModel = InternalItems.First(itm => itm.Key.Equals(key));

            return viewModel;
        }

        /// <summary>
        /// Sets the view model base information.
        /// </summary>
        protected override void SetBaseInformation()
        {
            DisplayName = TranslationManager.Translation["Ydi_ControlDataFindReplaceDialog"].ToString();
            BackgroundColor = ApplicationSettings.DefaultColors.ColorGroupYarnCarrier;
            IconResource = "YarnCarrierStaggeringYDI16";
        }
    }
}
