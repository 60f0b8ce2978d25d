/*
 * Keeps a list of order item view models in step with an order table. It builds one per row at
 * construction and appends more as main orders or region sub-orders are added. Both add paths
 * create a row from the table's base item, fill it and write it inside a
 * CreatingOrUpdatingNewOrder transaction. They then go through OnItemAdded, which returns the
 * existing view model when the key is already listed. GetRegionsInSampleBlock groups sub items
 * under a main item by MainIndex.
 */
using System;
using System.Linq;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.UI;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.State;



namespace Lanvemex.Components.ViewModelFactory
{
    public class OrderViewModel : TableRepository<ITableOrder, IOrderItemViewModel>,
          IOrderViewModel
    {
        public OrderViewModel([NotNull] ITableOrder table, [NotNull]IDesignStateData designStateData)
            : base(table)
        {
            // The pattern data view model is resolved once here from the design state and kept for
            // the lifetime of this repository.
            var patternData = designStateData.FindPatternData();

            this.PatternDataViewModel = ViewModel.Factory.GetPatternDataViewModel(patternData);

            // ReSharper disable once DoNotCallOverridableMethodsInConstructor
            this.InternalItems = new AsyncObservableCollection<IOrderItemViewModel>();
            // View models for rows that already exist are added directly, without the UI-thread
            // helper that OnItemAdded uses.
            foreach (var item in this.DataTable)
            {
                this.InternalItems.Add(new OrderItemViewModel(this, this.DataTable, item));
            }
        }

        public IPatternDataViewModel PatternDataViewModel { get; }

        public System.Collections.Generic.IEnumerable<IOrderItemViewModel> GetRegionsInSampleBlock(IOrderItemViewModel mainItem)
        {
            // ToList takes a snapshot, so items added later do not appear in a result already
            // returned; the main item itself is included only if it is flagged as a sub item.
            return this.Items.Where(item => item.IsSubItem && item.MainIndex == mainItem.MainIndex).ToList();
        }

        public IOrderItemViewModel AddRegionToOrder([NotNull] IOrderItemViewModel mainItem, [NotNull]IDesignRegionViewModel designRegionViewModel, ushort forcedSubNumber = 0)
        {
            var key = mainItem.Key;

            // Certain orders may be created with a subnumber greater than zero
            key = CreateNewSubKey(key, forcedSubNumber);

            // Create new SubItem
            var rw = DataTable.CreateItemFromBase() as ITableItemOrderRw;

            // When the created row is not writable, nothing is written and null is returned, so
            // callers must handle a null result.
            if (rw != null)
            {
                // The key derived from the main item ties this sub item to it. The factor below
                // has a floor of 1: a region with a count of 0 shows 1, and a count of 3 shows 3.
                rw.Key = key;
                rw.RegionKey = designRegionViewModel.Key;

                // Almost always factor will be one depending on the time task, but nice to have it shown to user 
                // incase they forgot to update region with factor
                rw.Factor = (ushort) Math.Max(1, designRegionViewModel.RegionData.CountOfPiecesToKnit);

              using (new TransactionUnit(TransactionId.CreatingOrUpdatingNewOrder))
                {
                    DataTable.Set(rw);
                }

                return OnItemAdded(key);
            }

            return null;
        }

        public override IOrderItemViewModel AddMainItem(Key16 referenceKey = default(Key16))
        {
            Key16 key = new Key16();

            // Key16.Empty asks the table to generate a key. Otherwise a reference key that already
            // exists aborts with null before any row is created.
            if (referenceKey.Equals(Key16.Empty))
                DataTable.GenerateKey(ref key);
            else
            {
                // When a reference key is given and not yet present, it is used as the key.
                if (DataTable.ContainsKey(referenceKey)) return null;
                key = referenceKey;
            }

            // A direct cast, unlike the as-cast in AddRegionToOrder, so a base item that is not
            // writable throws InvalidCastException here instead of returning null.
            var tableItem = (ITableItemOrderRw)DataTable.CreateItemFromBase();
            tableItem.Name = GetNewItemText(); // initial name of item
            tableItem.IsFavorite = true; // everything shows in the UI
            tableItem.Key = key;

            using (new TransactionUnit(TransactionId.CreatingOrUpdatingNewOrder))
            {
                DataTable.Set(tableItem);
            }

            return OnItemAdded(key);
        }

        internal void OnOrderDescriptionChanged()
        {
            // Only OrderItemViewModel instances are revalidated; any other IOrderItemViewModel
            // implementation in the list is skipped.
            foreach (var itm in this.InternalItems.OfType<OrderItemViewModel>())
            {
                itm.UpdateDescriptionValidation();
            }
        }

        protected override IOrderItemViewModel OnItemAdded(Key16 key)
        {
            var item = DataTable.Get(key);
            
            // make sure it's not already in the list:
            if (!InternalItems.Any(itm => itm.Key.Equals(key)))
            {
                // New keys get a view model added through the UI-thread helper. A key already
                // listed returns that view model, so repeated calls for one key do not add a
                // duplicate.
                OrderItemViewModel viewModel = new OrderItemViewModel(this, DataTable, item);
                Factory.AddSyncToUiThread(InternalItems, viewModel);
                return viewModel;
            }

            else
                return InternalItems.First(itm => itm.Key.Equals(key));
        }

        protected override void SetBaseInformation()
        {
        }

        private string GetNewItemText()
        {
            string result;
            // Counts up from 1 and returns the first suffix that no current item uses. With
            // suffixes 1 and 2 taken it returns 3; with only 2 taken it returns 1.
            int cnt = 0;
            do
            {
                cnt++;
                result = Translation["NewOrderName"] + " " + cnt;
            } while (this.InternalItems.Any(itm => itm.Name == result));

            return result;
        }
    }
}
