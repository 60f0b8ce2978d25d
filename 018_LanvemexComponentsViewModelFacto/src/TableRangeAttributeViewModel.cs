/*
 * Presents the range-attribute table and keeps one TableItemRangeAttributeViewModel per data row.
 * The constructor stores the parent presenter and then wraps each row already in DataTable through
 * OnItemAdded. Each row view model calls FireItemChangeEvent when its data changes. This class
 * re-raises that as a single ItemChanged event carrying the row and the changed property, so
 * listeners can watch the whole table in one place.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using System;
    using System.Linq;
    using Infrastructure;
    using Lanvemex.Components.Data.PatternData.Tables;

    public class TableRangeAttributeViewModel : TableRefBaseViewModel<ITableRefRangeAttribute, ITableItemRefRangeAttribute, ITableItemRangeAttributeViewModel>, ITableRangeAttributeViewModel
    {
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();
        public event EventHandler<EventArgs<ITableItemRangeAttributeViewModel, TableItemRefRangeAttributeProperties>> ItemChanged
        {
            add => this.itemChangedUiWeakEvent.Add(value);
            remove => this.itemChangedUiWeakEvent.Remove(value);
        }

        public TableRangeAttributeViewModel(TablePresenterViewModel parentViewModel, ITableRefRangeAttribute table)
          : base(table)
        {
            // ParentViewModel is assigned only after the base constructor has run, so it is still
            // null while base(table) executes.
            this.ParentViewModel = parentViewModel;

            foreach (var tableItem in this.DataTable)
            {
                this.OnItemAdded(tableItem);
            }
        }

        internal void FireItemChangeEvent(ITableItemRangeAttributeViewModel tableItemRangeAttributeViewModel, EventArgs<TableItemRefRangeAttributeProperties> e)
        {
            // Packs the row view model and the changed property into one argument object, with
            // this table as sender.
            this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<ITableItemRangeAttributeViewModel, TableItemRefRangeAttributeProperties>(tableItemRangeAttributeViewModel, e.Argument));
        }

        #region Properties

        /// <summary>
        /// Gets the <see cref="TablePresenterViewModel"/>
        /// </summary>
        public TablePresenterViewModel ParentViewModel { get; }
        #endregion

        #region Overrides

        protected sealed override ITableItemRangeAttributeViewModel OnItemAdded(ITableItemRefRangeAttribute item)
        {
            // Data items already wrapped are skipped by reference comparison, so a row reported
            // twice gets one view model and the second call returns null.
            if (this.MyItems.All(itm => itm.DataItem != item))
            {
                var tableItemFilamentBehaviourElement = new TableItemRangeAttributeViewModel(this, item);
                // The new view model is added to InternalItems through Factory.AddSyncToUiThread
                // rather than directly.
                Factory.AddSyncToUiThread(this.InternalItems, tableItemFilamentBehaviourElement);
                return tableItemFilamentBehaviourElement;
            }
            return null;
        }

        protected override void SetBaseInformation()
        {
            // The display text is looked up in the translation table under a fixed key, and the
            // icon is given by resource name.
            this.DisplayName = this.Translation["ShowTableRangeAttribute"].ToString();
            this.IconResource = "RangeAttribute16";
        }

        #endregion

    }
}
