/*
 * Presents the yarn measure wheel table and keeps one TableItemYarnMeasureWheelViewModel per data
 * row. The constructor stores the parent presenter and wraps each existing row in DataTable
 * through OnItemAdded, which skips data items already wrapped. Row view models report their
 * changes through FireItemChangeEvent. This class re-raises each one as a single ItemChanged event
 * carrying the row and the changed property. TablePresenterViewModel exposes the same parent under
 * its interface type.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using System;
    using System.Linq;
    using Infrastructure;
    using Lanvemex.Components.Data.PatternData.Tables;

    public class TableYarnMeasureWheelViewModel : TableRefBaseViewModel<ITableRefYarnMeasureWheel, ITableItemRefYarnMeasureWheel, ITableItemYarnMeasureWheelViewModel>, ITableYarnMeasureWheelViewModel
    {
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();
        public event EventHandler<EventArgs<ITableItemYarnMeasureWheelViewModel, TableItemRefYarnMeasureWheelProperties>> ItemChanged
        {
            add => this.itemChangedUiWeakEvent.Add(value);
            remove => this.itemChangedUiWeakEvent.Remove(value);
        }

        public TableYarnMeasureWheelViewModel(TablePresenterViewModel parentViewModel, ITableRefYarnMeasureWheel table)
          : base(table)
        {
            // ParentViewModel is set after the base constructor, so it is still null while
            // base(table) runs.
            this.ParentViewModel = parentViewModel;

            foreach (ITableItemRefYarnMeasureWheel tableItem in this.DataTable)
            {
                this.OnItemAdded(tableItem);
            }
        }

        /// <summary>
        /// Returns the same object as ParentViewModel, typed as the interface.
        /// </summary>
        public ITablePresenterViewModel TablePresenterViewModel
        {
            get { return this.ParentViewModel; }
        }

        internal void FireItemChangeEvent(ITableItemYarnMeasureWheelViewModel tableItemYarnMeasureWheelViewModel, EventArgs<TableItemRefYarnMeasureWheelProperties> e)
        {
            // Combines the row and the changed property into one argument, with this table as
            // sender.
            this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<ITableItemYarnMeasureWheelViewModel, TableItemRefYarnMeasureWheelProperties>(tableItemYarnMeasureWheelViewModel, e.Argument));
        }

        #region Properties

        /// <summary>
        /// Gets the <see cref="TablePresenterViewModel"/>
        /// </summary>
        public TablePresenterViewModel ParentViewModel { get; }
        #endregion

        #region Overrides

        protected sealed override ITableItemYarnMeasureWheelViewModel OnItemAdded(ITableItemRefYarnMeasureWheel item)
        {
            // A data item that already has a view model is skipped by reference comparison, and
            // the call returns null.
            if (this.MyItems.All(itm => itm.DataItem != item))
            {
                var tableItemFilamentBehaviourElement = new TableItemYarnMeasureWheelViewModel(this, item);
                // The new row reaches InternalItems through Factory.AddSyncToUiThread instead of a
                // direct add.
                Factory.AddSyncToUiThread(this.InternalItems, tableItemFilamentBehaviourElement);
                return tableItemFilamentBehaviourElement;
            }
            return null;
        }

        protected override void SetBaseInformation()
        {
            // Only the display name comes from the translation table here; no IconResource is
            // assigned for this table.
            DisplayName = this.Translation["Tables_YarnMeasureWheel_Title"].ToString();
        }

        #endregion

    }
}
