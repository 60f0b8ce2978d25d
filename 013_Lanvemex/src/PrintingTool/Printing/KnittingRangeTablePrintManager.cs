using System.Collections.Generic;
using System.Windows;
using A;
using Lanvemex.Components.ViewModelFactory;

namespace PrintingTool.Printing
{
	/// <summary>
	/// Splits the printable knitting ranges of a print job (PrintingManager's
	/// PrintableTableKnittingRangeItems) into table pages, as the stitch density engine splits its
	/// entries: a page closes when its rows reach the printable height.
	/// </summary>
	internal sealed class KnittingRangeTablePrintManager
	{
		private readonly PrintingManager printing;
		private List<TablePage> pages;

		public KnittingRangeTablePrintManager(PrintingManager printing)
		{
			this.printing = printing;
		}

		public PrintingManager Printing
		{
			get { return this.printing; }
		}

		public List<ITableItemKnittingRangeViewModel> PrintingTables { get; set; }

		public Size AppearancePrintSize { get; set; }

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
				foreach (List<ITableItemKnittingRangeViewModel> rows in TablePageBase.SplitIntoPages(this.PrintingTables, (this.AppearancePrintSize.Height - 40) / 20))
					this.AddPage(rows);
			}
			return this.pages.Count;
		}

		private void AddPage(List<ITableItemKnittingRangeViewModel> rows)
		{
			TablePage page = new TablePage();
			page.Rows = rows;
			page.PageNumber = this.pages.Count + 1;
			this.pages.Add(page);
		}

		/// <summary>
		/// One printed page of the knitting range table.
		/// </summary>
		public sealed class TablePage : TablePageBase
		{
			public int PageNumber { get; set; }

			public List<ITableItemKnittingRangeViewModel> Rows { get; set; }

			public override int RowCount
			{
				get { return this.Rows == null ? 0 : this.Rows.Count; }
			}
		}
	}
}
