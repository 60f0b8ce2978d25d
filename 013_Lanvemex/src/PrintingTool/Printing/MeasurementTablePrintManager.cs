using System.Collections.Generic;
using System.Windows;
using A;
using Lanvemex.Components.ViewModelFactory;

namespace PrintingTool.Printing
{
	/// <summary>
	/// Splits the printable measurements of a print job (PrintingManager.PrintableMeasurements) into
	/// table pages, as the stitch density engine splits its entries: a page closes when its rows
	/// reach the printable height.
	/// </summary>
	internal sealed class MeasurementTablePrintManager
	{
		private List<TablePage> pages;

		/// <summary>
		/// Shared by every measurement table: whether the rows print with their sub lines.
		/// </summary>
		public static bool IsPrintWithSublines { get; set; }

		/// <summary>
		/// Shared by every measurement table: whether the correction column and the copy rows of
		/// the dimensionings print.
		/// </summary>
		public static bool IsPrintWithCorrection { get; set; }

		public List<PrintingManager.PrintableMeasurementItem> PrintableMeasurements { get; set; }

		public Size AppearancePrintSize { get; set; }

		public IShapeDataViewModel ShapeData { get; set; }

		public IEnumerable<TablePage> PrintablePages
		{
			get { return this.pages; }
		}

		/// <summary>
		/// Builds the pages once and caches them, as the other table engines do.
		/// </summary>
		public int GetPageCount()
		{
			if (this.pages == null)
			{
				this.pages = new List<TablePage>();
				foreach (List<PrintingManager.PrintableMeasurementItem> rows in TablePageBase.SplitIntoPages(this.PrintableMeasurements, (this.AppearancePrintSize.Height - 40) / 20))
					this.AddPage(rows);
			}
			return this.pages.Count;
		}

		private void AddPage(List<PrintingManager.PrintableMeasurementItem> rows)
		{
			TablePage page = new TablePage();
			page.Rows = rows;
			page.TableWidth = (this.AppearancePrintSize.Width - PrintingManager.TableSpacing) / 2;
			page.PageNumber = this.pages.Count + 1;
			this.pages.Add(page);
		}

		/// <summary>
		/// One printed page of the measurement table.
		/// </summary>
		public sealed class TablePage : TablePageBase
		{
			public int PageNumber { get; set; }

			public List<PrintingManager.PrintableMeasurementItem> Rows { get; set; }

			public double TableWidth { get; set; }

			public override int RowCount
			{
				get { return this.Rows == null ? 0 : this.Rows.Count; }
			}
		}
	}
}
