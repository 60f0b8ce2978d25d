using System.Windows.Controls;
using System.Windows.Documents;

namespace PrintingTool.Printing
{
	/// <summary>
	/// The base of the page views that PrintingManager puts on a fixed page (the shape, table and
	/// customer layout pages): PrintingWidth and PrintingHeight are the offset of the printer's
	/// printable area from the page corner ("It is stored as a Size and passed to the views as
	/// PrintingWidth and PrintingHeight"), where the view is placed on its fixed page.
	/// </summary>
	internal class PrintPageViewBase : UserControl
	{
		public double PrintingWidth
		{
			get { return FixedPage.GetLeft(this); }
			set { FixedPage.SetLeft(this, value); }
		}

		public double PrintingHeight
		{
			get { return FixedPage.GetTop(this); }
			set { FixedPage.SetTop(this, value); }
		}
	}
}
