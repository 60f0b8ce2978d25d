using System.Windows.Controls;

namespace PrintingTool.Printing
{
	/// <summary>
	/// The printed yarn table of one page (YarnTablePrintViewModel): description, quality, percentage and weight of each yarn row. PrintingManager makes it with its view model as data context. Its column headers
	/// are translation keys.
	/// </summary>
	internal partial class YarnTableView : UserControl
	{
		public YarnTableView()
		{
			InitializeComponent();
		}
	}
}
