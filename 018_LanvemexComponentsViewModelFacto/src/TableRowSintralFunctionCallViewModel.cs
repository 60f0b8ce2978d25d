/*
 * Builds and holds the view models for a table of function-call rows. The constructor creates one
 * TableItemRowSintralFunctionCallViewModel per existing data row through OnItemAdded. Each item
 * reports its data changes through FireItemChangeEvent, which re-raises them on this table's
 * ItemChanged with the changed item attached. SetBaseInformation supplies the table's display
 * name, background color and icon.
 */
using System.Linq;

using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.ViewModelFactory
{
	public class TableRowSintralFunctionCallViewModel : TableRefBaseViewModel<ITableRefRowSintralFunctionCall, ITableItemRefRowSintralFunctionCall, ITableItemRowSintralFunctionCallViewModel>, ITableRowSintralFunctionCallViewModel
	{
		private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

		public event System.EventHandler<System.EventArgs<ITableItemRowSintralFunctionCallViewModel, TableItemRefRowSintralFunctionCallProperties>> ItemChanged
		{
			add { this.itemChangedUiWeakEvent.Add(value); }
			remove { this.itemChangedUiWeakEvent.Remove(value); }
		}

		internal void FireItemChangeEvent(ITableItemRowSintralFunctionCallViewModel tableItemSintralPrintViewModel, System.EventArgs<TableItemRefRowSintralFunctionCallProperties> e)
		{
			// Items call this after their own notifications. The argument pairs the item with the
			// changed property, so one table subscription covers all rows.
			this.itemChangedUiWeakEvent.FireEvent(this, new System.EventArgs<ITableItemRowSintralFunctionCallViewModel, TableItemRefRowSintralFunctionCallProperties>(tableItemSintralPrintViewModel, e.Argument));
		}

		public TableRowSintralFunctionCallViewModel(TablePresenterViewModel parentViewModel, ITableRefRowSintralFunctionCall table) : base(table)
		{
			this.ParentViewModel = parentViewModel;
			// Wraps every row the data table holds at construction; the duplicate check in
			// OnItemAdded keeps an already wrapped row from getting a second view model.
			foreach (var item in this.DataTable)
			{
				this.OnItemAdded(item);
			}
		}

		public TablePresenterViewModel ParentViewModel { get; }

		protected sealed override ITableItemRowSintralFunctionCallViewModel OnItemAdded(ITableItemRefRowSintralFunctionCall item)
		{
			// A data row that already has a view model in MyItems is skipped and null is returned,
			// so callers must allow for null.
			if (this.MyItems.All(itm => itm.DataItem != item))
			{
				ITableItemRowSintralFunctionCallViewModel tableItemSintralPrintViewModel = new TableItemRowSintralFunctionCallViewModel(this, item);

				// Thread safety: Using AddSyncToUiThread() for ObservableCollection for Multithreading
				Factory.AddSyncToUiThread(this.InternalItems, tableItemSintralPrintViewModel);

				return tableItemSintralPrintViewModel;
			}

			return null;
		}

		protected override void SetBaseInformation()
		{
			// The display name is read from a translation key, and the icon is named by a resource
			// string.
			this.DisplayName = this.Translation["SintralFunction_ControlDataFindReplaceDialog"].ToString();
			this.BackgroundColor = ApplicationSettings.DefaultColors.ColorGroupSintral;
			this.IconResource = "SintralFunction16";
		}
	}
}
