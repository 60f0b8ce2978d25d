/*
 * Builds and holds the view models for a table of print definitions. The constructor wraps each
 * existing data item as a TableItemSintralPrintViewModel through OnItemAdded. Each item sends its
 * changes back through FireItemChangeEvent, which re-raises them on ItemChanged together with the
 * item. SetBaseInformation sets the display name, background color and icon.
 */
using System.Linq;

using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.ViewModelFactory
{
	public class TableSintralPrintViewModel : TableRefBaseViewModel<ITableRefSintralPrint, ITableItemRefSintralPrint, ITableItemSintralPrintViewModel>, ITableSintralPrintViewModel
	{
		private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

		public event System.EventHandler<System.EventArgs<ITableItemSintralPrintViewModel, TableItemRefSintralPrintProperties>> ItemChanged
		{
			add { this.itemChangedUiWeakEvent.Add(value); }
			remove { this.itemChangedUiWeakEvent.Remove(value); }
		}

		internal void FireItemChangeEvent(ITableItemSintralPrintViewModel tableItemSintralPrintViewModel, System.EventArgs<TableItemRefSintralPrintProperties> e)
		{
			// Called by the items; the new argument adds the item to the changed property so table
			// listeners know the source row.
			this.itemChangedUiWeakEvent.FireEvent(this, new System.EventArgs<ITableItemSintralPrintViewModel, TableItemRefSintralPrintProperties>(tableItemSintralPrintViewModel, e.Argument));
		}

		public TableSintralPrintViewModel(TablePresenterViewModel parentViewModel, ITableRefSintralPrint table) : base(table)
		{
			this.ParentViewModel = parentViewModel;
			// Creates view models for the rows present at construction; rows already wrapped are
			// skipped by OnItemAdded.
			foreach (var item in this.DataTable)
			{
				this.OnItemAdded(item);
			}
		}

		public TablePresenterViewModel ParentViewModel { get; }

		protected sealed override ITableItemSintralPrintViewModel OnItemAdded(ITableItemRefSintralPrint item)
		{
			// Returns null when a view model for this data item already exists, so no row is
			// wrapped twice.
			if (this.MyItems.All(itm => itm.DataItem != item))
			{
				ITableItemSintralPrintViewModel tableItemSintralPrintViewModel = new TableItemSintralPrintViewModel(this, item);

				// Thread safety: Using AddSyncToUiThread() for ObservableCollection for Multithreading
				Factory.AddSyncToUiThread(this.InternalItems, tableItemSintralPrintViewModel);

				return tableItemSintralPrintViewModel;
			}

			return null;
		}

		protected override void SetBaseInformation()
		{
			// The name comes from a translation key; the color is the shared group color also used
			// by the function-call table.
			this.DisplayName = this.Translation["SintralPrint_ControlDataFindReplaceDialog"].ToString();
			this.BackgroundColor = ApplicationSettings.DefaultColors.ColorGroupSintral;
			this.IconResource = "SintralPrint16";
		}
	}
}
