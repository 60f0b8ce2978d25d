using System.Collections.Generic;
using A;
using Lanvemex.Components.ViewModelFactory;

namespace PrintingTool.Printing
{
	/// <summary>
	/// The view model of a printed stitch density table page (StitchDensityTableView): the page's stitch densities, of the shape it is printed for. PrintingManager makes it with the page and sets it as the data context of the
	/// table's view.
	/// </summary>
	internal sealed class StitchDensityTablePrintViewModel
	{
		private readonly PrintingStitchDensityTableEngine.StitchDensityTablePage page;

		public StitchDensityTablePrintViewModel(PrintingStitchDensityTableEngine.StitchDensityTablePage page)
		{
			this.page = page;
		}

		public PrintingStitchDensityTableEngine.StitchDensityTablePage Page
		{
			get { return this.page; }
		}

		public IEnumerable<ITableItemStitchDensityViewModel> Rows
		{
			get { return this.page.StitchDensityEntriesOfPage; }
		}

		public IShapeDataViewModel ShapeData { get; set; }
	}
}
