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
	///   View model for a YPI view dispatched from a table view model.
	/// </summary>
	public class TableYpiViewModel :
		TableRefParameterBaseViewModel<ITableRefYpi, ITableItemRefYpi, ITableItemYpiViewModel, ITableItemRefNodeYpi, ITableItemNodeYpiViewModel>, 
		ITableYpiViewModel
	{
		/// <summary>
		/// The UiWeakEventHandler for notifying about row item changes.
		/// </summary>
		private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

		/// <summary>
		/// Initializes a new instance of the <see cref="TableYpiViewModel" /> class.
		/// </summary>
		/// <param name="parentViewModel">
		/// The parent presenter view model.
		/// </param>
		/// <param name="table">
		/// The data table.
		/// </param>
		public TableYpiViewModel(TablePresenterViewModel parentViewModel, ITableRefYpi table)
			: base(parentViewModel, table)
		{
			// The parent goes to the base constructor and is also kept here before the existing
			// items are wrapped.
			this.ParentViewModel = parentViewModel;

			// Items already in the table are wrapped now; later ones arrive through OnItemAdded.
			foreach (var item in this.DataTable)
			{
				this.OnItemAdded(item);
			}
		}

		/// <inheritdoc />
		public event EventHandler<EventArgs<ITableItemYpiViewModel, TableItemRefYpiProperties>> ItemChanged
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

		/// <inheritdoc cref="TableItemYpiViewModel.OnTableItemChanged" />
		internal void FireItemChangeEvent(TableItemYpiViewModel tableItemYpiViewModel, EventArgs<TableItemRefYpiProperties> e)
		{
			// The item's notice is sent on with the item attached, so table listeners can tell
			// which entry changed.
			this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<ITableItemYpiViewModel, TableItemRefYpiProperties>(tableItemYpiViewModel, e.Argument));
		}

		/// <inheritdoc />
		protected sealed override ITableItemYpiViewModel OnItemAdded(ITableItemRefYpi item)
		{
			// An item already wrapped gives null instead of a second view model.
			if (this.MyItems.All(itm => itm.DataItem != item))
			{
				var tableItemViewModel = new TableItemYpiViewModel(this, item);
				// The collection is bound to the UI, so the add is marshalled to the UI thread.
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
			this.DisplayName = this.Translation["Ypi_ControlDataFindReplaceDialog"].ToString();
		}
	}
}
