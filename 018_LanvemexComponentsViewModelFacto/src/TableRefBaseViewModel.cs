/*
 * Provides the base for table view models that mirror a data table as a collection of item view
 * models. The non-generic base holds the untyped item storage and the table kind. The generic
 * class subscribes to the table's change event and creates or drops item view models on its Added
 * and Removed changes. Adding and removing items therefore only change the data table inside
 * transactions and then rely on that event. New items get keys from CreateNewKey, which chooses
 * each table kind's own free-key method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;
using Lanvemex.Extensions;

namespace Lanvemex.Components.ViewModelFactory
{
    public abstract class TableRefBaseViewModel : RepositoryBase, ITableRefBaseViewModel
    {
        public abstract TableKind TableKind { get; }
        /// <summary>
        /// Set only through InternalItems in the generic subclass, which stores the typed list here
        /// so the non-generic members can reach it.
        /// </summary>
        protected ICollection internalItems;

        protected IEnumerable<ITableItemRefBaseViewModel> MyItems
        {
            get
            {
                // Only entries that derive from TableItemRefBaseViewModel are yielded. Item view
                // models that merely implement the interface are skipped, so item lookups and
                // Cleanup never see them.
                return internalItems.OfType<TableItemRefBaseViewModel>();
            }
        }
    }

    public abstract partial class TableRefBaseViewModel<TDataTable, TDataTableItem, TItemViewModel>
        : TableRefBaseViewModel,
          ITableRefBaseViewModel<TDataTable, TDataTableItem, TItemViewModel>
        where TItemViewModel : ITableItemRefBaseViewModel<TDataTableItem>
        where TDataTable : ITableRefBase<TDataTableItem>
        where TDataTableItem : ITableItemRefBase
    {
        /// <summary>
        /// The view model follows the table from here on: the table's Added and Removed changes
        /// add and drop the item view models until Cleanup.
        /// </summary>
        protected TableRefBaseViewModel(TDataTable table)
        {
            DataTable = table;
            // Assigning through the property also creates the read-only Items wrapper around the
            // new list.
            InternalItems = new AsyncObservableCollection<TItemViewModel>();
            // Subscribed after the list exists, so an Added change from then on always has a list
            // to go into.
            DataTable.TableCollectionChanged += OnTableCollectionChanged;
        }

        /// <summary>
        /// Called for each Added change. The subclass is expected to create the item view model and
        /// put it into InternalItems, because AddItem and OnItemRemoved look for it there. The
        /// returned value is not used by the change handler.
        /// </summary>
        protected abstract TItemViewModel OnItemAdded(TDataTableItem item);

        #region Factory

        public override TableKind TableKind => DataTable.Kind;

        public TDataTable DataTable
        {
            get;
        }

        public ReadOnlyObservableCollection<TItemViewModel> Items
        {
            get; set;
        }

        internal AsyncObservableCollection<TItemViewModel> InternalItems
        {
            get
            {
                // A direct cast, so internalItems must hold an AsyncObservableCollection of
                // TItemViewModel. While it is still null, the getter returns null.
                return (AsyncObservableCollection<TItemViewModel>) internalItems;
            }
            set
            {
                if (InternalItems != value)
                {
                    internalItems = value;
                    // A new list gets a new read-only wrapper, so code that kept the old Items
                    // instance will not see the new list.
                    Items = new ReadOnlyObservableCollection<TItemViewModel>(value);
                }
            }
        }

        public virtual TDataTableItem CreateItem()
        {
            TDataTableItem result = DataTable.CreateItem();
            // The table creates the item, but its key comes from this view model, based on the
            // table kind.
            result.Key = CreateNewKey();
            return result;
        }

        public TItemViewModel AddItem(TDataTableItem newItem)
        {
            TransactionManagerHelper.UseTransaction(TransactionId.AddItem, () => DataTable.Add(newItem));
            // The item view model is expected to be created by the table's Added event during
            // DataTable.Add. Matching uses Equals on DataItem, and null comes back if no view
            // model was created.
            return (TItemViewModel) MyItems.FirstOrDefault(itm => itm.DataItem.Equals(newItem));
        }

        /// <summary>
        /// Removes the item's data from the table as an undoable change; the table's Removed
        /// event drops the view-model, as its Added event creates it in AddItem.
        /// </summary>
        public bool RemoveItem(TItemViewModel itemToRemove)
        {
            return TransactionManagerHelper.UseTransaction(TransactionId.Table_ItemRemoved, () => DataTable.Remove(itemToRemove.DataItem));
        }

        public override void Cleanup()
        {
            DataTable.TableCollectionChanged -= OnTableCollectionChanged;
            // Loops over a copy, so changes to the live collection during an item's cleanup do not
            // disturb the loop.
            foreach (TableItemRefBaseViewModel item in MyItems.ToList())
            {
                item.Cleanup();
            }
        }

        public override void OnLanguageChanged()
        {
            foreach (TItemViewModel i in InternalItems)
            {
                i.OnLanguageChanged();
            }
            base.OnLanguageChanged();
        }
        #endregion

        #region Private Methods
        private void OnTableCollectionChanged(object sender, EventArgs<System.Enum, ITableItemRefBase> e)
        {
            // Only TableChangeType.Added and Removed are handled. Any other change type falls
            // through the switch and is ignored.
            TableChangeType flag = (TableChangeType)e.FirstArgument;
            TDataTableItem secondArg = (TDataTableItem)e.SecondArgument;
            switch (flag)
            {
                case TableChangeType.Added:
                    OnItemAdded(secondArg);
                    break;

                case TableChangeType.Removed:
                    OnItemRemoved(secondArg);
                    break;
            }
        }

        protected virtual void OnItemRemoved(ITableItemRefBase item)
        {
            // Matches by reference against each item's DataItem, using the items MyItems yields.
            TItemViewModel foundViewModel = (TItemViewModel)MyItems.FirstOrDefault(itm => itm.DataItem == item);
            if (foundViewModel != null)
            {
                // The view model is removed from the bound list through
                // Factory.RemoveSyncToUiThread before it is cleaned up.
                Factory.RemoveSyncToUiThread(InternalItems, foundViewModel);
                // The cast through object is needed because TItemViewModel is only constrained to
                // an interface.
                TableItemRefBaseViewModel tivm = (TableItemRefBaseViewModel)(object)foundViewModel;
                tivm.Cleanup();
            }
        }

        private Key16 CreateNewKey()
        {
            // Table kinds not listed below return Key16.Empty.
            Key16 nextFreeKey = Key16.Empty;
            switch (this.TableKind)
            {
                case TableKind.Yci:
                    // Each case relies on the table implementing the interface for its kind. A
                    // mismatch makes the as-cast give null, and the call then throws.
                    nextFreeKey = (this.DataTable as ITableYci)!.GetNextFreeMainKey();
                    break;
                case TableKind.Ydi:
                    nextFreeKey = (this.DataTable as ITableYdi)!.GetNextFreeMainKey();
                    break;
                case TableKind.ShapeLine:
                    nextFreeKey = (this.DataTable as ITableRefShapeLine)!.GetFreeMainKey();
                    break;
                case TableKind.ShapeMark:
                    nextFreeKey = (this.DataTable as ITableRefShapeMark)!.GetNextFreeKey();
                    break;
                case TableKind.AssignAttributeTable:
                    // This kind uses one more than the highest key in the table: keys 1, 3 and 7
                    // give 8, and an empty table gives 1. Gaps are not reused.
                    nextFreeKey = new Key16(1);
                    if (DataTable.Any())
                        nextFreeKey = (Key16)(DataTable.Max(itm => itm.Key.Key) + 1); 
                    break;
                case TableKind.RowRangeMark:
                    nextFreeKey = (this.DataTable as ITableRefRowRangeMark)!.GetNextFreeMainKey();
                    break;
                case TableKind.RangeAttribute:
                    nextFreeKey = (this.DataTable as ITableRefRangeAttribute)!.GetNextFreeMainKey();
                    break;
                case TableKind.FabricPiece:
                    nextFreeKey = (this.DataTable as ITableRefFabricPiece)!.GetNextFreeMainKey();
                    break;
                case TableKind.GradingPoint:
                    nextFreeKey = (this.DataTable as ITableRefGradingPoint)!.GetNextFreeMainKey();
                    break;
                case TableKind.ControlDimensioning:
                    nextFreeKey = (this.DataTable as ITableRefControlDimensioning)!.GetNextFreeMainKey();
                    break;
                case TableKind.Dimensioning:
                    nextFreeKey = (this.DataTable as ITableRefDimensioning)!.GetNextFreeMainKey();
                    break;
                case TableKind.KnittingRangeType:
                    nextFreeKey = (this.DataTable as ITableRefKnittingRange)!.GetNextFreeMainKey();
                    break;
                case TableKind.Yarn:
                    nextFreeKey = (this.DataTable as ITableRefYarn)!.GetNextFreeKey();
                    break;
                case TableKind.Jacquard:
                    nextFreeKey = (this.DataTable as ITableJacquard)!.GetNextFreeMainKey();
                    break;
                case TableKind.Order:
                    nextFreeKey = (this.DataTable as ITableOrder)!.GetNextFreeMainKey();
                    break;
                case TableKind.Measurement:
                    nextFreeKey = (this.DataTable as ITableRefMeasurement)!.GetNextFreeMainKey();
                    break;
                case TableKind.Formula:
                    nextFreeKey = (this.DataTable as ITableRefFormula)!.GetNextFreeMainKey();
                    break;
                case TableKind.GlobalSintralFunctionCall:
                    nextFreeKey = (this.DataTable as ITableRefGlobalSintralFunctionCall)!.GetNextFreeMainKey();
                    break;
                case TableKind.RowSintralFunctionCall:
                    nextFreeKey = (this.DataTable as ITableRefRowSintralFunctionCall)!.GetNextFreeKey();
                    break;
                case TableKind.StitchDensity:
                    nextFreeKey = (this.DataTable as ITableRefStitchDensity)!.GetNextFreeMainKey();
                    break;
            }
            return nextFreeKey;
        }
        #endregion
    }
}
