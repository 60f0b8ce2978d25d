using System.Windows.Controls;

namespace PrintingTool.Printing
{
	/// <summary>
	/// The printed stitch density table of one page (StitchDensityTablePrintViewModel): description, needles and rows of each stitch density. PrintingManager makes it with its view model as data context. Its column headers
	/// are translation keys.
	/// </summary>
	internal partial class StitchDensityTableView : UserControl
	{
		public StitchDensityTableView()
		{
			InitializeComponent();
		}
	}
}
