using System.Collections.Generic;
using A;
using Lanvemex.Components.ViewModelFactory;

namespace PrintingTool.Printing
{
	/// <summary>
	/// The view model of a printed measurement table page (MeasurementTableView): the page's rows, and whether the correction column prints (the measurement tables' shared choice). PrintingManager makes it with the page and sets it as the data context of the
	/// table's view.
	/// </summary>
	internal sealed class MeasurementTablePrintViewModel
	{
		private readonly MeasurementTablePrintManager.TablePage page;

		public MeasurementTablePrintViewModel(MeasurementTablePrintManager.TablePage page)
		{
			this.page = page;
		}

		public MeasurementTablePrintManager.TablePage Page
		{
			get { return this.page; }
		}

		public IEnumerable<PrintingManager.PrintableMeasurementItem> Rows
		{
			get { return this.page.Rows; }
		}

		public bool IsPrintWithCorrection
		{
			get { return MeasurementTablePrintManager.IsPrintWithCorrection; }
		}
	}
}
