using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Components.UI;
using Lanvemex.Components.UI.Printing2.SpecificationSheetViewModel;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;

namespace PrintingTool.Printing
{
	/// <summary>
	/// The shape page of a print job (PrintingManager.CreateShapePage): the print layout of one
	/// shape size for the paper, its header, body and footer items drawn for the shape, as the
	/// customer layout page draws its layout's items, and the chosen fabric pieces of the size drawn
	/// in the body. PrintingManager's calls make it with the printable size, the shape, the shape
	/// size, the measurement and true scaling choices and the size's layout, set its print flags,
	/// pieces and page text and hand it to ShapePageView.
	/// </summary>
	internal sealed class ShapePagePrintManager : LayoutPageBase
	{
		private const double BodySpacing = 10d;
		private readonly IShapeSizeItemViewModel shapeSize;
		private readonly IShapeSizeLayout layout;
		private readonly bool isPrintMeasurement;
		private readonly bool isTrueScaling;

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
			var body = new PrintPanel(layout.PrintItems, _printContext, PrintMode.Body);
			body.Size = new Size(pageSize.Width, pageSize.Height - layout.HeaderHeight - layout.FooterHeight - BodySpacing);
			body.Name = "Body";
			_body = body;
			var footer = new PrintPanel(layout.PrintItemsFooter, _printContext, PrintMode.Footer);
			footer.Size = new Size(pageSize.Width, layout.FooterHeight);
			footer.Name = "Footer";
			_footer = footer;
		}

		/// <summary>
		/// Shared by every shape page: whether the page is printed for editing (PrintingManager
		/// then leaves the measurement and stitch density tables off the page).
		/// </summary>
		public static bool IsEditMode { get; set; }

		public bool IsPrintTables { get; set; }

		/// <summary>
		/// The fabric pieces chosen in the print settings (PrintingManager.PrintingFabricPieces).
		/// </summary>
		public IEnumerable<ITableItemFabricPieceViewModel> FabricPieces { get; set; }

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
		/// Draws the header, body and footer items with the shape as their data and, where the
		/// measurement view is printed, the chosen pieces.
		/// </summary>
		public void Build()
		{
			_pageNumber = 1;
			_header.DataSource = ShapeDataViewModel;
			_body.DataSource = ShapeDataViewModel;
			_footer.DataSource = ShapeDataViewModel;
			_header.Refresh();
			_body.Refresh();
			_footer.Refresh();
			if (this.isPrintMeasurement)
			{
				DrawFabricPieces();
			}
		}

		/// <summary>
		/// Draws the chosen pieces in the shape size side by side in the body, each fitted to its share
		/// of the body's width, or at its size on the sheet where the print is true to scale. A
		/// piece's drawing takes its place from a single shape item, a new one of the body's items
		/// (the tree ties no stored item to a piece).
		/// </summary>
		private void DrawFabricPieces()
		{
			List<ITableItemFabricPieceViewModel> pieces = FabricPieces.ToList();
			Size share = new Size(_body.Width / pieces.Count, _body.Height);
			for (int i = 0; i < pieces.Count; i++)
			{
				var piece = new PrintItemFabricPieceViewModel(pieces[i], PrintMode.Body);
				piece.IsPrintMeasurementKnitSpecifications = IsPrintMeasurementKnitSpecifications;
				piece.SingleShapeItemViewModel = pieces[i].GetSingleShapeViewModel(this.shapeSize);
				piece.SingleShapeItemViewModel.PrintItem = (IPrintItemSingleShape)this.layout.PrintItems.CreateNewSingleShape();
				piece.Update();
				piece.CH(this.isTrueScaling ? piece.ActualSize : share);
				Canvas.SetLeft(piece.AssociatedCanvas, i * share.Width);
				_body.Children.Add(piece.AssociatedCanvas);
			}
		}
	}
}
