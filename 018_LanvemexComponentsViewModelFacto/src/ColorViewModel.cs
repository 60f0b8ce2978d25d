/*
 * Builds a ColorItemViewModel for each row of the color table at construction and adds more as
 * keys are added, reusing the existing item when a key is already present. Plating, multi-system
 * and yarn carrier view models are attached afterward through the AddAdditionalInfomations
 * overloads, one per kind. Items read these on demand, so until one is attached the matching
 * lookups return null and item names fall back to values derived from the key.
 */
using System;
using System.Linq;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;
using Lanvemex.ExtensionMethods;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <inheritdoc cref="IColorViewModel" />
    public class ColorViewModel : TableRepository<ITableColor, IColorItemViewModel>, IColorViewModel
    {
        /// <inheritdoc />
        public ColorViewModel(ITableColor table) : base(table)
        {
            // The collection must exist before the loop below fills it.
            InternalItems = new AsyncObservableCollection<IColorItemViewModel>();
            DataTable.ForEach(item => InternalItems.Add(new ColorItemViewModel(this, DataTable, item)));
        }

        /// <summary>
        /// Null until the matching AddAdditionalInfomations overload is called; a later call
        /// replaces the previous value.
        /// </summary>
        [CanBeNull] internal IMultiSystemColorViewModel MultiSystemColorViewModel { get; private set; }
        [CanBeNull] internal IPlatingColorViewModel PlatingColorViewModel { get; private set; }
        [CanBeNull] internal IYarnCarrierViewModel YarnCarrierViewModel { get; private set; }

        /// <summary>Add additional information for the Plating Color Table</summary>
        /// <param name="platingColorViewModel">The ViewModel of the Plating Table</param>
        public void AddAdditionalInfomations(IPlatingColorViewModel platingColorViewModel) { PlatingColorViewModel = platingColorViewModel; }
        /// <summary>Add additional information for the MultiSystem Color Table</summary>
        /// <param name="multiSystemColorViewModel">The ViewModel of the MultiSystem Table</param>
        public void AddAdditionalInfomations(IMultiSystemColorViewModel multiSystemColorViewModel) { MultiSystemColorViewModel = multiSystemColorViewModel; }
        /// <summary>Add additional information for the Yarn Carrier Color Table</summary>
        /// <param name="yarnCarrierViewModel">The ViewModel of the Yarn Carrier Table</param>
        public void AddAdditionalInfomations(IYarnCarrierViewModel yarnCarrierViewModel) { YarnCarrierViewModel = yarnCarrierViewModel; }

        /// <inheritdoc />
        protected override IColorItemViewModel OnItemAdded(Key16 key)
        {
            var dataItem = DataTable.Get(key);
            IColorItemViewModel viewModel;
            // A key that already has an item is not wrapped twice; for example, adding key 5 twice
            // returns the first item both times.
            if (InternalItems.All(itm => !itm.Key.Equals(key)))
            {
                viewModel = new ColorItemViewModel(this, DataTable, dataItem);
                // The item is added via the UI thread helper because the collection is shown in
                // the UI.
                Factory.AddSyncToUiThread(InternalItems, viewModel);
            }
            else
            {
                viewModel = InternalItems.First(itm => itm.Key.Equals(key));
            }

            return viewModel;
        }

        protected override void SetBaseInformation()
        {
            // The display name comes from the translation table, so it follows the current
            // language.
            DisplayName = TranslationManager.Translation["PatternColor_NeedleDataFindReplaceDialog"].ToString();
            IconResource = "YarnColor16";
        }

    }
}
