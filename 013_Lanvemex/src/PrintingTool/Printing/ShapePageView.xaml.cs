namespace PrintingTool.Printing
{
	/// <summary>
	/// The view of a shape page (ShapePagePrintManager): its header, body and footer panels.
	/// PrintingManager places it on the fixed page and hands it the page.
	/// </summary>
	internal partial class ShapePageView : PrintPageViewBase
	{
		public ShapePageView()
		{
			InitializeComponent();
		}

		internal void Show(ShapePagePrintManager page)
		{
			DataContext = page;
			page.Build();
		}
	}
}
