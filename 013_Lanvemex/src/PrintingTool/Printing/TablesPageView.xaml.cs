namespace PrintingTool.Printing
{
	/// <summary>
	/// The view of a table page of a print job (the default layout's page, DefaultLayoutPage):
	/// its header and footer, the measurement (or yarn) table on the left, the stitch density
	/// table on the right and the knitting range table below them. PrintingManager places it
	/// on the fixed page with the page as its data context.
	/// </summary>
	internal partial class TablesPageView : PrintPageViewBase
	{
		public TablesPageView()
		{
			InitializeComponent();
		}
	}
}
