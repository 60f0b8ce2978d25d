using System.Collections.Generic;
using A;
using Lanvemex.Components.ViewModelFactory;

namespace PrintingTool.Printing
{
	/// <summary>
	/// The view model of a printed yarn table page (YarnTableView): the page's yarn rows with their percentage and weight. PrintingManager makes it with the page and sets it as the data context of the
	/// table's view.
	/// </summary>
	internal sealed class YarnTablePrintViewModel
	{
		private readonly PrintingYarnTableEngine.YarnTablePage page;

		public YarnTablePrintViewModel(PrintingYarnTableEngine.YarnTablePage page)
		{
			this.page = page;
		}

		public PrintingYarnTableEngine.YarnTablePage Page
		{
			get { return this.page; }
		}

		public IEnumerable<RCC> Rows
		{
			get { return this.page.Rows; }
		}
	}
}
