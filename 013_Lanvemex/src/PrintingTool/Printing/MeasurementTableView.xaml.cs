using System.Windows.Controls;

namespace PrintingTool.Printing
{
	/// <summary>
	/// The printed measurement table of one page (MeasurementTablePrintViewModel): index, description, value and, when the job prints corrections, the correction of each row. PrintingManager makes it with its view model as data context. Its column headers
	/// are translation keys.
	/// </summary>
	internal partial class MeasurementTableView : UserControl
	{
		public MeasurementTableView()
		{
			InitializeComponent();
		}
	}
}
