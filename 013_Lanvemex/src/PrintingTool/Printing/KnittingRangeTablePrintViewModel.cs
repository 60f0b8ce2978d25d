using System.Collections.Generic;
using A;
using Lanvemex.Components.ViewModelFactory;

namespace PrintingTool.Printing
{
	/// <summary>
	/// The view model of a printed knitting range table page (KnittingRangeTableView): the page's knitting ranges. PrintingManager makes it with the page and sets it as the data context of the
	/// table's view.
	/// </summary>
	internal sealed class KnittingRangeTablePrintViewModel
	{
		private readonly KnittingRangeTablePrintManager.TablePage page;

		public KnittingRangeTablePrintViewModel(KnittingRangeTablePrintManager.TablePage page)
		{
			this.page = page;
		}

		public KnittingRangeTablePrintManager.TablePage Page
		{
			get { return this.page; }
		}

		public IEnumerable<ITableItemKnittingRangeViewModel> Rows
		{
			get { return this.page.Rows; }
		}
	}
}
