namespace PrintingTool.Printing
{
	/// <summary>
	/// The view of a shape page (ShapePagePrintManager): its header and footer panels, its body
	/// (the print page) and the tables beside it.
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
			page.Build();
			DataContext = page;
		}
	}
}
