namespace Lanvemex.Components.ViewModelFactory
{
	using System;
	using System.Linq;

	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData.Tables;
	using Lanvemex.Components.Infrastructure;
	using Lanvemex.Components.Infrastructure.System;
	using Lanvemex.Translation;

	/// <summary>
	///   View model for a RowRangeMark view dispatched from a table view model.
	/// </summary>
	public class TableRowRangeMarkViewModel :
		TableRefBaseViewModel<ITableRefRowRangeMark, ITableItemRefRowRangeMark, ITableItemRowRangeMarkViewModel>,
		ITableRowRangeMarkViewModel
	{
		/// <summary>
		/// The UiWeakEventHandler for notifying about row item changes.
		/// </summary>
		private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

		/// <summary>
		/// Initializes a new instance of the <see cref="TableRowRangeMarkViewModel" /> class.
		/// </summary>
		/// <param name="parentViewModel">
		/// The parent view model.
		/// </param>
		/// <param name="table">
		/// The table.
		/// </param>
		public TableRowRangeMarkViewModel(TablePresenterViewModel parentViewModel, ITableRefRowRangeMark table)
			: base(table)
		{
			// The parent is set before items are built, because each item's constructor only gets
			// this table, and the table later sends item changes upward.
			this.ParentViewModel = parentViewModel;

			// Items already in the data table get view models at once; later items come through
			// OnItemAdded from the base class.
			foreach (var item in this.DataTable)
			{
				this.OnItemAdded(item);
			}
		}

		/// <summary>
		/// The fire item change event.
		/// </summary>
		/// <param name="tableItemRowRangeMarkViewModel">
		/// The table item row range mark view model.
		/// </param>
		/// <param name="e">
		/// The event arguments.
		/// </param>
		internal void FireItemChangeEvent(ITableItemRowRangeMarkViewModel tableItemRowRangeMarkViewModel, EventArgs<TableItemRefRowRangeMarkProperties> e)
		{
			// This wraps the item's own notice so table listeners learn which item changed and
			// which property.
			this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<ITableItemRowRangeMarkViewModel, TableItemRefRowRangeMarkProperties>(tableItemRowRangeMarkViewModel, e.Argument));
		}

		/// <inheritdoc />
		public TablePresenterViewModel ParentViewModel { get; }

		/// <inheritdoc />
		protected sealed override ITableItemRowRangeMarkViewModel OnItemAdded(ITableItemRefRowRangeMark item)
		{
			// A data item that already has a view model is skipped and null is returned, so
			// calling this twice for one item never makes a duplicate.
			if (this.MyItems.All(itm => itm.DataItem != item))
			{
				var tableItemViewModel = new TableItemRowRangeMarkViewModel(this, item);
				// The view model is added on the UI thread, since the bound collection may only
				// change there.
				Factory.AddSyncToUiThread(this.InternalItems, tableItemViewModel);
				return tableItemViewModel;
			}

			return null;
		}

		/// <summary>
		///   Sets the base information.
		/// </summary>
		protected override void SetBaseInformation()
		{
			this.DisplayName = this.Translation["RowMark_ControlDataFindReplaceDialog"].ToString();
			this.BackgroundColor = ApplicationSettings.DefaultColors.ColorGroupSintral;
			this.IconResource = "RowRangeMark16";
		}

		/// <inheritdoc />
		public event EventHandler<EventArgs<ITableItemRowRangeMarkViewModel, TableItemRefRowRangeMarkProperties>> ItemChanged
		{
			add
			{
				this.itemChangedUiWeakEvent.Add(value);
			}

			remove
			{
				this.itemChangedUiWeakEvent.Remove(value);
			}
		}
	}
}
