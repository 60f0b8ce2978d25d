using System.Collections.Generic;
using System.Linq;
using System.Windows;
using A;
using CydeVik.CI.Wpf.Components.UI.Printing;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Components.UI;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;

namespace PrintingTool.Printing
{
	/// <summary>
	/// The shape page of a print job (PrintingManager.CreateShapePage): the print layout of one
	/// shape size for the paper, its header and footer items drawn for the shape as on the other
	/// layout pages, and its body a print page (PrintPage) of the size's own layout that shows the
	/// layout's items and the chosen fabric pieces of the size, with the measurement and stitch
	/// density tables beside it where the job prints them in the graphic. PrintingManager makes it
	/// with the printable size, the shape, the shape size, the measurement and true scaling choices
	/// and the size's layout, sets its print flags, pieces, tables and page text and hands it to
	/// ShapePageView.
	/// </summary>
	internal sealed class ShapePagePrintManager : LayoutPageBase
	{
		private const double BodySpacing = 10d;
		private readonly IShapeSizeItemViewModel shapeSize;
		private readonly IShapeSizeLayout layout;
		private readonly bool isPrintMeasurement;
		private readonly bool isTrueScaling;
		private readonly PrintPage page;

		public ShapePagePrintManager(Size pageSize, IShapeDataViewModel shapeData, IShapeSizeItemViewModel shapeSize, bool isPrintMeasurement, IShapeSizeLayout layout, bool isTrueScaling)
		{
			PageSize = pageSize;
			ShapeDataViewModel = shapeData;
			this.shapeSize = shapeSize;
			this.isPrintMeasurement = isPrintMeasurement;
			this.layout = layout;
			this.isTrueScaling = isTrueScaling;
			var header = new PrintPanel(layout.PrintItemsHeader, _printContext, PrintMode.Header);
			header.Size = new Size(pageSize.Width, layout.HeaderHeight);
			header.Name = "Header";
			_header = header;
			// The body takes what the header and footer leave of the page, as on the customer
			// layout page.
			this.page = new PrintPage(layout.PrintItems, new PrintPages(), PrintMode.SizeTable);
			this.page.PageSize = new Size(pageSize.Width, pageSize.Height - layout.HeaderHeight - layout.FooterHeight - BodySpacing);
			var footer = new PrintPanel(layout.PrintItemsFooter, _printContext, PrintMode.Footer);
			footer.Size = new Size(pageSize.Width, layout.FooterHeight);
			footer.Name = "Footer";
			_footer = footer;
		}

		/// <summary>
		/// Shared by every shape page: whether the page is printed for editing (PrintingManager
		/// then leaves the measurement and stitch density tables off the page). It is the print
		/// pages' own edit mode.
		/// </summary>
		public static bool IsEditMode
		{
			get { return PrintPage.IsEditMode; }
			set { PrintPage.IsEditMode = value; }
		}

		public bool IsPrintTables { get; set; }

		/// <summary>
		/// The fabric pieces chosen in the print settings (PrintingManager.PrintingFabricPieces).
		/// </summary>
		public IEnumerable<ITableItemFabricPieceViewModel> FabricPieces { get; set; }

		/// <summary>
		/// The print job's measurement and stitch density tables (null where the job has no rows
		/// for them), whose first page the shape page shows beside its body.
		/// </summary>
		public MeasurementTablePrintManager MeasurementTable { get; set; }

		public PrintingStitchDensityTableEngine StitchDensityTable { get; set; }

		/// <summary>
		/// The body: the print page of the size's layout.
		/// </summary>
		public PrintPage Page
		{
			get { return this.page; }
		}

		public FrameworkElement MeasurementView { get; private set; }

		public FrameworkElement StitchDensityView { get; private set; }

		public IShapeSizeItemViewModel ShapeSize
		{
			get { return this.shapeSize; }
		}

		public IShapeSizeLayout Layout
		{
			get { return this.layout; }
		}

		public bool IsPrintMeasurement
		{
			get { return this.isPrintMeasurement; }
		}

		public bool IsTrueScaling
		{
			get { return this.isTrueScaling; }
		}

		/// <summary>
		/// Draws the header and footer items with the shape as their data, the measurement and
		/// stitch density tables where the page prints them, and on the print page the layout's
		/// items and, where the measurement view is printed, the chosen pieces in the width the
		/// tables leave.
		/// </summary>
		public void Build()
		{
			_pageNumber = 1;
			_header.DataSource = ShapeDataViewModel;
			_footer.DataSource = ShapeDataViewModel;
			_header.Refresh();
			_footer.Refresh();
			double availableWidth = PageSize.Width;
			if (IsPrintMeasurement_WithMeasurementTable && MeasurementTable != null && MeasurementTable.GetPageCount() > 0)
			{
				MeasurementTablePrintManager.TablePage tablePage = MeasurementTable.PrintablePages.First();
				MeasurementView = new MeasurementTableView { DataContext = new MeasurementTablePrintViewModel(tablePage) };
				availableWidth -= tablePage.TableWidth;
			}
			if (IsPrintMeasurement_WithStitchDensity && StitchDensityTable != null && StitchDensityTable.GetPageCount() > 0)
			{
				PrintingStitchDensityTableEngine.StitchDensityTablePage tablePage = StitchDensityTable.Pages.First();
				StitchDensityView = new StitchDensityTableView { DataContext = new StitchDensityTablePrintViewModel(tablePage) { ShapeData = ShapeDataViewModel } };
				availableWidth -= tablePage.RequiredWidth;
			}
			this.page.ShapeDataViewModel = ShapeDataViewModel;
			this.page.ShapeSizeViewModel = this.shapeSize;
			this.page.FabricPieces = FabricPieces;
			this.page.IsPrintMeasurementKnitSpecifications = IsPrintMeasurementKnitSpecifications;
			this.page.DataContext = new PrintPageViewModel { PageNumberText = PagerInfo };
			PrintPage.IsTrueScaling = this.isTrueScaling;
			this.page.LoadItems();
			if (this.isPrintMeasurement)
			{
				this.page.LoadFabricPieces(availableWidth);
			}
		}
	}
}
