using System.Windows.Controls;

namespace PrintingTool.Printing
{
	/// <summary>
	/// The printed knitting range table of one page (KnittingRangeTablePrintViewModel): description, height in stitches and in cm, and factor of each range. PrintingManager makes it with its view model as data context. Its column headers
	/// are translation keys.
	/// </summary>
	internal partial class KnittingRangeTableView : UserControl
	{
		public KnittingRangeTableView()
		{
			InitializeComponent();
		}
	}
}
