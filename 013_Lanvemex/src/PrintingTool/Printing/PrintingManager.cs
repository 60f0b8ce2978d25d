/*
 * Builds a WPF FixedDocument for printing a shape's pattern data: a shape page, table pages that
 * combine measurement, stitch density and knitting range tables, then yarn table pages, or a
 * single customer layout page. GetPrintDocument reads the page size and imageable area from the
 * current print queue's capabilities. It then builds into the printDocument field, which is
 * non-null only during that call. For the paper path, the Printable… properties gather the rows to
 * print and one table print manager is created per non-empty table. SetExtraPages then lays out
 * the shared table pages and fixes the total page count before any page is created, because every
 * page's "page x of y" text reads it. ShapeDataViewModel and the selection flags must be set
 * before GetPrintDocument is called.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Printing;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Components.UI;
using Melnoro.Localization.Application;
using A;

namespace PrintingTool.Printing
{
	#region PrintingManager

	internal sealed partial class PrintingManager
	{
		/// <summary>
		/// Content of one shared table page, with up to three parts. CreatePrintDocument casts them
		/// to the measurement, stitch density and knitting range page types; a part left null is
		/// not drawn.
		/// </summary>
		internal sealed class ExtraPageContent
		{
			/// <summary>
			/// Measurement table page; SetExtraPages fills it only when the measurement table is
			/// selected.
			/// </summary>
			public TablePageBase LeftDescription { get; set; }

			/// <summary>
			/// Stitch density table page; it sits beside a measurement page when both widths fit,
			/// otherwise on a page of its own.
			/// </summary>
			public TablePageBase RightDescription { get; set; }

			/// <summary>
			/// Knitting range table page; a single one may share the last page when its rows fit
			/// below the other tables.
			/// </summary>
			public TablePageBase BottomDescription { get; set; }
		}

		/// <summary>
		/// Total number of pages, used as the "of y" value by GetPageInfo. SetExtraPages computes
		/// it for the paper path; the customer layout path sets it to 1.
		/// </summary>
		private int currentPageCount;

		/// <summary>
		/// Table pages in print order, keyed 0 to Count-1 with no gaps. SetExtraPages relies on
		/// that when it uses Count as the next key and Count-1 as the last page.
		/// </summary>
		private Dictionary<int, ExtraPageContent> extraPages;

		/// <summary>
		/// Supplies the default queue and ticket at construction and sends the finished job in
		/// SendPrintJob.
		/// </summary>
		private readonly System.Windows.Controls.PrintDialog printDialog;

		/// <summary>
		/// Taken from the dialog once in the constructor and passed to GetPrintCapabilities; it is
		/// not replaced when PrintQueue changes.
		/// </summary>
		private readonly PrintTicket printTicket;

		/// <summary>
		/// When this is null, both GetPrintDocument overloads return null.
		/// </summary>
		private PrintQueue printQueue;

		/// <summary>
		/// Target that the CreatePrintDocument overloads add pages to; GetPrintDocument creates it
		/// before building and clears it afterwards.
		/// </summary>
		private FixedDocument printDocument;

		/// <summary>
		/// Full oriented media size, used as the Width and Height of each FixedPage.
		/// </summary>
		private Size printingPageSize;

		/// <summary>
		/// Imageable extent. It sizes every page view and the table managers, and bounds the width
		/// and height fit checks in SetExtraPages.
		/// </summary>
		private Size customerPrintableAreaSize;

		/// <summary>
		/// Imageable origin, held as a Size; its Width and Height become the PrintingWidth and
		/// PrintingHeight of each page view.
		/// </summary>
		private Size customerPrintableAreaOrigin;

		/// <summary>
		/// Layout for the chosen paper, found or created in CreatePrintDocument(string).
		/// CreateShapePage and both CreateExtraPage overloads depend on it.
		/// </summary>
		private IDefaultLayout printingLayoutData;
		private IShapeDataViewModel shapeDataViewModel;
		/// <summary>
		/// Last CustomerLayoutPage built by CreateFirstPagePrintingLayout; IsAutoFitTablesChanged
		/// and ResetIsAutoFitTablesChanged read it.
		/// </summary>
		private CustomerLayoutPage printingInfoPage;
		private IShapeSizeItemViewModel printingShapeSize;
		private IEnumerable<ITableItemFabricPieceViewModel> printingFabricPieces;
		/// <summary>
		/// Selection flags, set through the public properties; together they decide which pages and
		/// table rows are produced.
		/// </summary>
		private bool isPrintMeasurement;
		private bool isPrintMeasurementKnitSpecifications;
		private bool isPrintMeasurementWithMeasurementTable;
		private bool isPrintMeasurementWithStitchDensityTable;
		private bool isPrintTableMeasurement;
		private bool isPrintTableMeasurement_WithSublines;
		private bool isPrintTableMeasurement_WithCorrection;
		private bool isPrintTableStitchDensity;
		private bool isPrintTableYarn;
		private bool isPrintTableKnittingRange;
		private bool isPrintEditMode;
		private bool isPrintTrueScaling;

		/// <summary>
		/// The four table managers are rebuilt on each paper build. Each is null when its table has
		/// no rows, and SetExtraPages and the page builders check for that.
		/// </summary>
		private PrintingYarnTableEngine fabricPrintManager;
		private KnittingRangeTablePrintManager knittingRangePrintManager;
		private PrintingStitchDensityTableEngine stitchDensityPrintManager;
		private MeasurementTablePrintManager measurementsPrintManager;

		#region C'tor

		/// <summary>
		/// The new PrintDialog supplies the initial queue and ticket; the queue can later be
		/// swapped through PrintQueue.
		/// </summary>
		public PrintingManager()
		{
			isPrintMeasurement = false;
			printDialog = new PrintDialog();
			printQueue = printDialog.PrintQueue;
			printTicket = printDialog.PrintTicket;
		}

		#endregion

		#region Internal properties

		internal IEnumerable<PrintableMeasurementItem> PrintableMeasurements
		{
			get
			{
				// Both lists stay empty, so the result is empty, unless a measurement table is
				// wanted either as a table page or on the shape page.
				List<PrintableMeasurementItem> dimensioningMeasurements = new List<PrintableMeasurementItem>();
				List<PrintableMeasurementItem> otherMeasurements = new List<PrintableMeasurementItem>();
				if (this.IsPrintTableMeasurement || this.IsPrintMeasurementWithMeasurementTable)
				{
					ITableDimensioningViewModel dimensioningTable = this.ShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel;
					ITableMeasurementViewModel measurementTable = this.ShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel;
					ITableFormulaViewModel formulaTable = this.ShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel;
					// Measurements are kept only when used, marked for print-out and given a
					// non-empty description.
					foreach (ITableItemMeasurementViewModel item in measurementTable.Items)
					{
						if (item.IsUsed && item.IsPrintOut)
						{
							if (!string.IsNullOrEmpty(item.Description))
							{
								PrintableMeasurementItem printeVM = new PrintableMeasurementItem
								{
									MeasurementItem = item
								};
								dimensioningMeasurements.Add(printeVM);
							}
						}
					}
					// Ordered through PrintableMeasurementItem's CompareTo; the formulas are
					// sorted the same way but kept in their own list.
					dimensioningMeasurements.Sort();
					foreach (ITableItemFormulaViewModel formula in formulaTable.Items)
					{
						if (formula.IsUsed && formula.IsPrintOut)
						{
							PrintableMeasurementItem printeVM = new PrintableMeasurementItem
							{
								MeasurementItem = formula
							};
							otherMeasurements.Add(printeVM);
						}
					}
					otherMeasurements.Sort();
					// Correction rows are inserted among the measurements only after sorting, so
					// each one stays directly below the measurement it refers to.
					if (this.IsPrintTableMeasurement_WithCorrection)
					{
						foreach (ITableItemDimensioningViewModel dimesioning in dimensioningTable.Items)
						{
							if (dimesioning.IsUsed)
							{
								Key16? refMeasurement = dimesioning.MeasurementKey;
								if (refMeasurement.HasValue)
								{
									// Finds the referenced measurement's row by key. A
									// dimensioning whose measurement was filtered out above adds
									// no row.
									PrintableMeasurementItem refItem = dimensioningMeasurements.FirstOrDefault(item => item.MeasurementItem.Key.Key == dimesioning.MeasurementKey.Value.Key);
									if (refItem != null)
									{
										PrintableMeasurementItem newItem = new PrintableMeasurementItem
										{
											MeasurementItem = refItem.MeasurementItem
										};
										// Begin value: the correction as stored when the input
										// unit is cm; otherwise it is divided by 10 and rounded to
										// one decimal, e.g. 25 gives 2.5.
										double beginValueInCm = this.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.UserInputUnit == Lanvemex.Components.Data.PatternData.Shape.ShapeInputUnit.cm ? dimesioning.CurrentSizeSpecificDimensioningViewModel.CorrectionInCm : Math.Round(dimesioning.CurrentSizeSpecificDimensioningViewModel.CorrectionInCm / 10, 1);
										// End value: correction plus length with the same scaling.
										// For example, in cm a correction of 2 and a length of 40
										// give 42; in the other unit 20 and 400 give 42.0.
										double endValueInCm = this.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.UserInputUnit == Lanvemex.Components.Data.PatternData.Shape.ShapeInputUnit.cm ? (dimesioning.CurrentSizeSpecificDimensioningViewModel.CorrectionInCm + dimesioning.CurrentSizeSpecificDimensioningViewModel.LengthInCm) : Math.Round((dimesioning.CurrentSizeSpecificDimensioningViewModel.CorrectionInCm + dimesioning.CurrentSizeSpecificDimensioningViewModel.LengthInCm) / 10, 1);
										// Tuple order is label, end value, begin value, correction
										// in stitches; PrintableMeasurementItem reads Item2, Item3
										// and Item4 as Value, CorrectionInCm and CorrectionInUnit.
										newItem.Dimensioning = new Tuple<string, double, double, short>(String.Format("{0}{1}", TranslationsPrinting.ModelNumberCopy, dimesioning.Description), endValueInCm, beginValueInCm, dimesioning.CurrentSizeSpecificDimensioningViewModel.CorrectionInStitches);
										// Because the lookup always finds the original row, a
										// later correction for the same measurement lands above
										// earlier ones. For example, [A, B] becomes [A, A-d1, B]
										// and then [A, A-d2, A-d1, B].
										int indexToRefItem = dimensioningMeasurements.IndexOf(refItem);
										// Places the new row directly after its reference,
										// appending when the reference is the last row.
										if (indexToRefItem < dimensioningMeasurements.Count - 1)
											dimensioningMeasurements.Insert(indexToRefItem + 1, newItem);
										else
											dimensioningMeasurements.Add(newItem);
									}
								}
							}
						}
					}
				}
				// Measurement and correction rows come first, formula rows after them.
				return dimensioningMeasurements.Union(otherMeasurements);
			}
		}

		internal IEnumerable<ITableItemYarnViewModel> PrintableTableYarnItems
		{
			get
			{
				List<ITableItemYarnViewModel> tableItems = new List<ITableItemYarnViewModel>();
				if (this.IsPrintTableYarn)
				{
					// Yarn assignments are refreshed through the shaping service before the
					// assignment table is read, so the rows reflect the current shape data.
					IShaping shaping = Lanvemex.DependencyInjectionFactory.GetInstance<IShaping>();
					shaping.YarnManager.UpdateYarnAssignments(this.ShapeDataViewModel);
					ITableYarnViewModel yarnTable = this.ShapeDataViewModel.TableYarnViewModel;
					// A yarn used by several color assignments marked PrintOn is added once per
					// assignment.
					foreach (ITableItemYarnToColorAssignment yarnToColorAssignment in this.ShapeDataViewModel.ShapeData.Tables.TableOf<Lanvemex.Components.Data.PatternData.Tables.ITableYarnToColorAssignment>(Lanvemex.Components.Data.PatternData.Tables.TableKind.YarnToColorAssignment))
					{
						if (yarnToColorAssignment.PrintOn)
						{
							Key16 yarnKey = yarnToColorAssignment.YarnKey;
							// An assignment with a zero yarn key is skipped. For any other key,
							// First throws InvalidOperationException if no yarn row has that key.
							if (yarnKey.Key != 0)
								tableItems.Add(yarnTable.Items.First(item => item.Key.Key == yarnToColorAssignment.YarnKey.Key));
						}
					}
				}
				// Rows are ordered by the text of their item color. The ordering is deferred until
				// the caller enumerates, as CreatePrintDocument does with ToList.
				return tableItems.OrderBy(item => item.ItemColor.Color.ToString());
			}
		}

		internal IEnumerable<ITableItemStitchDensityViewModel> PrintableTableStitchDensityItems
		{
			get
			{
				if (this.IsPrintTableStitchDensity)
				{
					ITableStitchDensityViewModel stitchDensityViewModel = this.ShapeDataViewModel.GradingDataViewModel.TableStitchDensityViewModel;
					foreach (ITableItemStitchDensityViewModel stitchDensityItem in stitchDensityViewModel.Items)
					{
						// This iterator is lazy, so the flag and the table are read only when the
						// result is enumerated.
						if (stitchDensityItem.IsUsed)
							yield return stitchDensityItem;
					}
				}
			}
		}

		internal IEnumerable<ITableItemKnittingRangeViewModel> PrintableTableKnittingRangeItems
		{
			get
			{
				if (this.IsPrintTableKnittingRange)
				{
					ITableKnittingRangeViewModel knittingRangeViewModel = this.ShapeDataViewModel.GradingDataViewModel.TableKnittingRangeViewModel;
					// Rows are visited in Index order, so sub-items keep their position among the
					// main items.
					foreach (ITableItemKnittingRangeViewModel knittingRangeItem in (from tmp in knittingRangeViewModel.Items
																					orderby tmp.Index
																					select tmp))
					{
						// An unused sub-item is still printed when its main item is used.
						if (knittingRangeItem.IsUsed)
							yield return knittingRangeItem;
						else if (knittingRangeItem.IsSubItem && knittingRangeItem.GetMainItem().IsUsed)
							yield return knittingRangeItem;
					}
				}
			}
		}

		/// <summary>
		/// Horizontal gap in SetExtraPages' check of whether a measurement table and a stitch
		/// density table fit side by side.
		/// </summary>
		public static int TableSpacing { get { return 30; } }

		#endregion

		#region Public properties

		public IShapeDataViewModel ShapeDataViewModel
		{
			get { return this.shapeDataViewModel; }
			set { this.shapeDataViewModel = value; }
		}

		public IShapeSizeItemViewModel PrintingShapeSize
		{
			get { return printingShapeSize; }
			set { printingShapeSize = value; }
		}

		public IEnumerable<ITableItemFabricPieceViewModel> PrintingFabricPieces
		{
			get { return printingFabricPieces; }
			set { printingFabricPieces = value; }
		}

		public bool IsPrintMeasurement
		{
			get { return isPrintMeasurement; }
			set { isPrintMeasurement = value; }
		}

		public bool IsPrintMeasurementKnitSpecifications
		{
			get { return isPrintMeasurementKnitSpecifications; }
			set { isPrintMeasurementKnitSpecifications = value; }
		}

		public bool IsPrintMeasurementWithMeasurementTable
		{
			get { return isPrintMeasurementWithMeasurementTable; }
			set { isPrintMeasurementWithMeasurementTable = value; }
		}

		public bool IsPrintMeasurementWithStitchDensityTable
		{
			get { return isPrintMeasurementWithStitchDensityTable; }
			set { isPrintMeasurementWithStitchDensityTable = value; }
		}

		public bool IsPrintTableMeasurement
		{
			get { return isPrintTableMeasurement; }
			set { isPrintTableMeasurement = value; }
		}

		public bool IsPrintTableMeasurement_WithSublines
		{
			get { return isPrintTableMeasurement_WithSublines; }
			set { isPrintTableMeasurement_WithSublines = value; }
		}

		public bool IsPrintTableMeasurement_WithCorrection
		{
			get { return isPrintTableMeasurement_WithCorrection; }
			set { isPrintTableMeasurement_WithCorrection = value; }
		}

		public bool IsPrintTableStitchDensity
		{
			get { return isPrintTableStitchDensity; }
			set { isPrintTableStitchDensity = value; }
		}

		public bool IsPrintTableYarn
		{
			get { return isPrintTableYarn; }
			set { isPrintTableYarn = value; }
		}

		public bool IsPrintTableKnittingRange
		{
			get { return isPrintTableKnittingRange; }
			set { isPrintTableKnittingRange = value; }
		}

		/// <summary>
		/// The shape-page table flags (IsPrintMeasurementWith…) are not counted here, so they alone
		/// produce no table pages.
		/// </summary>
		public bool IsAnyPrintTableSelected
		{
			get
			{
				return this.IsPrintTableMeasurement || this.IsPrintTableKnittingRange || this.IsPrintTableStitchDensity || this.IsPrintTableYarn;
			}
		}

		public bool IsPrintEditMode
		{
			get { return isPrintEditMode; }
			set { isPrintEditMode = value; }
		}

		public bool IsPrintTrueScaling
		{
			get { return isPrintTrueScaling; }
			set { isPrintTrueScaling = value; }
		}

		public Size PageSize { get { return printingPageSize; } }

		public IDocumentPaginatorSource GetPrintDocument(string paperId)
		{
			// A missing queue, or capabilities without an imageable area or oriented media size,
			// yields null instead of a document.
			if (this.printQueue == null) return null;
			PrinterCapabilities printerCapabilityHelper = PrinterCapabilities.Instance;
			PrintCapabilities printerCapability = this.printQueue.GetPrintCapabilities(this.printTicket);
			if (printerCapability.PageImageableArea == null || !printerCapability.OrientedPageMediaWidth.HasValue || !printerCapability.OrientedPageMediaHeight.HasValue)
				return null;
			// Page and imageable-area sizes are refreshed on every call, so a queue or ticket
			// change takes effect on the next build.
			printingPageSize = new Size(printerCapability.OrientedPageMediaWidth.Value, printerCapability.OrientedPageMediaHeight.Value);
			customerPrintableAreaSize = new Size(printerCapability.PageImageableArea.ExtentWidth, printerCapability.PageImageableArea.ExtentHeight);
			customerPrintableAreaOrigin = new Size(printerCapability.PageImageableArea.OriginWidth, printerCapability.PageImageableArea.OriginHeight);
			// Page creation adds to this field, so it must exist before CreatePrintDocument runs.
			printDocument = new FixedDocument();
			CreatePrintDocument(paperId);
			// The field is cleared and the built document handed back, so later builds start from
			// a fresh document.
			FixedDocument printDoc = printDocument;
			printDocument = null;
			return printDoc;
		}

		/// <summary>
		/// Same capability handling as the paper overload, but it builds only the customer layout
		/// page.
		/// </summary>
		public IDocumentPaginatorSource GetPrintDocument(ICustomerLayout customerlayout)
		{
			if (this.printQueue == null) return null;
			PrinterCapabilities printerCapabilityHelper = PrinterCapabilities.Instance;
			PrintCapabilities printerCapability = this.printQueue.GetPrintCapabilities(this.printTicket);
			if (printerCapability.PageImageableArea == null || !printerCapability.OrientedPageMediaWidth.HasValue || !printerCapability.OrientedPageMediaHeight.HasValue)
				return null;
			printingPageSize = new Size(printerCapability.OrientedPageMediaWidth.Value, printerCapability.OrientedPageMediaHeight.Value);
			customerPrintableAreaSize = new Size(printerCapability.PageImageableArea.ExtentWidth, printerCapability.PageImageableArea.ExtentHeight);
			customerPrintableAreaOrigin = new Size(printerCapability.PageImageableArea.OriginWidth, printerCapability.PageImageableArea.OriginHeight);
			printDocument = new FixedDocument();
			CreatePrintDocument(customerlayout);
			FixedDocument printDoc = printDocument;
			printDocument = null;
			return printDoc;
		}

		public void SendPrintJob(DocumentPaginator printDocPaginator, string description)
		{
			// Prints through the dialog, so the job goes to the queue assigned through PrintQueue
			// or the dialog's default one.
			this.printDialog.PrintDocument(printDocPaginator, description);
		}

		public PrintQueue PrintQueue
		{
			get { return this.printQueue; }
			// The dialog and the field are assigned together, so GetPrintDocument's capabilities
			// and SendPrintJob use the same queue.
			set { this.printDialog.PrintQueue = this.printQueue = value; }
		}

		public PrintTicket PrintTicket { get { return this.printTicket; } }

		internal bool IsAutoFitTablesChanged
		{
			get
			{
				// This stays false until a customer layout document has been built.
				if (this.printingInfoPage != null)
					return this.printingInfoPage.IsModified;
				return false;
			}
		}

		internal void ResetIsAutoFitTablesChanged()
		{
			CustomerLayoutPage infoPage = this.printingInfoPage;
			if (infoPage != null)
				infoPage.ResetModified();
		}

		#endregion

		#region Private methods

		private void SetExtraPages()
		{
			// The shape page counts as one page only when it will actually be produced; this
			// matches the check in CreatePrintDocument.
			this.currentPageCount = 0;
			if (this.IsPrintMeasurement && this.PrintingShapeSize != null)
				this.currentPageCount += 1;
			this.extraPages = new Dictionary<int, ExtraPageContent>();

			// The measurement manager may also exist for the shape page's table alone; it fills
			// table pages only when the measurement table is selected.
			if (this.measurementsPrintManager != null && this.IsPrintTableMeasurement)
			{
				int measurementPageCount = this.measurementsPrintManager.GetPageCount();
				if (measurementPageCount > 0)
				{
					for (int i = 0; i < measurementPageCount; i++)
						this.extraPages.Add(i, new ExtraPageContent { LeftDescription = this.measurementsPrintManager.PrintablePages.ElementAt(i) });
				}
			}

			// The stitch density pages are merged with the measurement pages or follow them.
			if (this.stitchDensityPrintManager != null)
			{
				int stitchDensityPageCount = this.stitchDensityPrintManager.GetPageCount();
				if (stitchDensityPageCount > 0)
				{
					if (this.extraPages.Count > 0 && this.measurementsPrintManager != null)
					{
						// Widths come from the first page of each table. For example, 300 + 250 +
						// 30 = 580 is less than a printable width of 600, so the two tables share
						// pages.
						if (this.measurementsPrintManager.PrintablePages.First().TableWidth + this.stitchDensityPrintManager.Pages.First().RequiredWidth + TableSpacing < this.customerPrintableAreaSize.Width)
						{
							for (int i = 0; i < stitchDensityPageCount; i++)
							{
								if (this.extraPages.ContainsKey(i))
									this.extraPages[i].RightDescription = this.stitchDensityPrintManager.Pages.ElementAt(i);
								else
									this.extraPages.Add(i, new ExtraPageContent { RightDescription = this.stitchDensityPrintManager.Pages.ElementAt(i) });
							}
						}
						else
						{
							// When the tables are too wide to sit together, the stitch density
							// pages follow the measurement pages, keyed from Count onward.
							for (int i = 0; i < stitchDensityPageCount; i++)
								this.extraPages.Add(this.extraPages.Count, new ExtraPageContent { RightDescription = this.stitchDensityPrintManager.Pages.ElementAt(i) });
						}
					}
					else
					{
						for (int i = 0; i < stitchDensityPageCount; i++)
							this.extraPages.Add(i, new ExtraPageContent { RightDescription = this.stitchDensityPrintManager.Pages.ElementAt(i) });
					}
				}
			}

			if (this.knittingRangePrintManager != null)
			{
				int knittingRangePageCount = this.knittingRangePrintManager.GetPageCount();
				if (knittingRangePageCount > 0)
				{
					// Several knitting range pages, or no earlier table page, means each knitting
					// range page gets its own entry.
					if (knittingRangePageCount != 1 || this.extraPages.Count == 0)
					{
						for (int i = 0; i < knittingRangePageCount; i++)
							this.extraPages.Add(this.extraPages.Count, new ExtraPageContent { BottomDescription = this.knittingRangePrintManager.PrintablePages.ElementAt(i) });
					}
					else
					{
						// A single knitting range page is tried on the last page first.
						ExtraPageContent lastPage = this.extraPages[this.extraPages.Count - 1];
						// The row usage of the last page is the taller of its left and right
						// tables.
						int usedRows = Math.Max(lastPage.LeftDescription != null ? lastPage.LeftDescription.RowCount : 0, lastPage.RightDescription != null ? lastPage.RightDescription.RowCount : 0);
						// Height estimate of 20 per row plus 40. For example, 25 used rows and 10
						// knitting range rows give 35 × 20 + 40 = 740, which fits a printable
						// height of 760.
						if ((usedRows + this.knittingRangePrintManager.PrintingTables.Count) * 20 + 40 < this.customerPrintableAreaSize.Height)
							lastPage.BottomDescription = this.knittingRangePrintManager.PrintablePages.First();
						else
							this.extraPages.Add(this.extraPages.Count, new ExtraPageContent { BottomDescription = this.knittingRangePrintManager.PrintablePages.First() });
					}
				}
			}

			// The yarn pages are not held in extraPages, so their count is added separately.
			this.currentPageCount += this.extraPages.Count;
			if (this.fabricPrintManager != null)
				this.currentPageCount += this.fabricPrintManager.GetPageCount();
		}

		private string GetPageInfo(int page)
		{
			return string.Format(TranslationsPrinting.Page_Of, page, this.currentPageCount);
		}

		private void CreatePrintDocument(string paperId)
		{
			// The layout is looked up by paper id in the shape data's print layouts.
			this.printingLayoutData = this.ShapeDataViewModel.ShapeData.PrintLayouts.FirstOrDefault(tmp => tmp.PaperId == paperId);

			// With no stored layout for this paper, one is built from the customer layout service,
			// which is recreated only when its current paper id differs.
			if (this.printingLayoutData == null)
			{
				ICustomerLayout layout = Lanvemex.DependencyInjectionFactory.GetInstance<ICustomerLayout>();
				if (layout.PaperId != paperId)
					layout.Create(paperId);
				this.printingLayoutData = this.ShapeDataViewModel.ShapeData.CreatePrintLayout();
				this.printingLayoutData.Create(layout);
			}

			//Multipurpose Tables measurement or formula tables
			List<PrintableMeasurementItem> measureVM = this.PrintableMeasurements.ToList();

			// Every manager is recreated or set to null on each build, so tables from a previous
			// build never carry over.
			if (measureVM.Count > 0)
			{
				this.measurementsPrintManager = new MeasurementTablePrintManager { PrintableMeasurements = measureVM, AppearancePrintSize = customerPrintableAreaSize, ShapeData = this.ShapeDataViewModel };
				// These settings are static, so they apply to every MeasurementTablePrintManager
				// instance.
				MeasurementTablePrintManager.IsPrintWithSublines = this.IsPrintTableMeasurement_WithSublines;
				MeasurementTablePrintManager.IsPrintWithCorrection = this.IsPrintTableMeasurement_WithCorrection;
			}
			else
				this.measurementsPrintManager = null;

			//Table Stitch density tables
			List<ITableItemStitchDensityViewModel> stitchDensityViewModels = this.PrintableTableStitchDensityItems.ToList(); //collect and convert to iList tables
			if (stitchDensityViewModels.Count > 0)
			{
				this.stitchDensityPrintManager = new PrintingStitchDensityTableEngine { StitchDensityEntries = stitchDensityViewModels, PrintableSize = customerPrintableAreaSize, ShapeDataViewModel = this.ShapeDataViewModel };
			}
			else
				this.stitchDensityPrintManager = null;

			//Table Knitting range tables
			List<ITableItemKnittingRangeViewModel> knittingRangePrintViewModels = this.PrintableTableKnittingRangeItems.ToList(); //collect and convert to iList tables
			if (knittingRangePrintViewModels.Count > 0)
			{
				this.knittingRangePrintManager = new KnittingRangeTablePrintManager(this) { PrintingTables = knittingRangePrintViewModels, AppearancePrintSize = customerPrintableAreaSize };
			}
			else
				this.knittingRangePrintManager = null;

			//Table Yarn table
			List<ITableItemYarnViewModel> yarnViewModels = this.PrintableTableYarnItems.ToList(); //collect and convert to iList tables
			if (yarnViewModels.Count > 0)
			{
				this.fabricPrintManager = new PrintingYarnTableEngine(this) { YarnEntries = yarnViewModels, PrintableSize = customerPrintableAreaSize };
			}
			else
				this.fabricPrintManager = null;
			// Must run after all managers are assigned and before any page is created, since the
			// page texts read currentPageCount.
			this.SetExtraPages();
			int pageNumber = 1;
			// The shape page needs both the flag and a shape size, the same rule SetExtraPages
			// used when counting it.
			if (this.IsPrintMeasurement)
			{
				if (this.printingShapeSize != null)
				{
					PageContent shapePageContent = new PageContent();
					shapePageContent.Child = this.CreateShapePage(this.printingShapeSize, pageNumber, paperId);
					this.printDocument.Pages.Add(shapePageContent);
					pageNumber += 1;
				}
			}
			// Table and yarn pages are built only when at least one table is selected.
			if (this.IsAnyPrintTableSelected)
			{
				foreach (ExtraPageContent extraPage in this.extraPages.Values)
				{
					PageContent extraPageContent = new PageContent();
					// Each part is cast back to the page type its manager produced; a null part
					// stays null and is skipped by CreateExtraPage.
					extraPageContent.Child = this.CreateExtraPage((MeasurementTablePrintManager.TablePage)extraPage.LeftDescription, (PrintingStitchDensityTableEngine.StitchDensityTablePage)extraPage.RightDescription, (KnittingRangeTablePrintManager.TablePage)extraPage.BottomDescription, pageNumber);
					this.printDocument.Pages.Add(extraPageContent);
					pageNumber += 1;
				}
				// Each yarn page is built separately after the shared table pages, continuing the
				// page numbering.
				if (this.fabricPrintManager != null)
				{
					foreach (PrintingYarnTableEngine.YarnTablePage item in this.fabricPrintManager.Pages)
					{
						PageContent yarnPageContent = new PageContent();
						yarnPageContent.Child = this.CreateExtraPage(item, pageNumber);
						this.printDocument.Pages.Add(yarnPageContent);
						pageNumber += 1;
					}
				}
			}
		}

		private void CreatePrintDocument(ICustomerLayout customerLayout)
		{
			// This path always produces exactly one page, so the pager text reads "page 1 of 1".
			currentPageCount = 1;

			PageContentCollection pages = this.printDocument.Pages;
			PageContent pageContent = new PageContent();
			FixedPage firstPage = CreateFirstPagePrintingLayout(customerLayout);
			pageContent.Child = firstPage;
			int indexOfFirstPage = pages.Add(pageContent);
		}

		private FixedPage CreateFirstPagePrintingLayout(ICustomerLayout customerLayout)
		{
			// The FixedPage spans the full media, while the view inside it is sized to the
			// imageable area and given its origin.
			FixedPage firstPage = new FixedPage();
			firstPage.Width = this.printingPageSize.Width;
			firstPage.Height = this.printingPageSize.Height;
			CustomerLayoutPageView defaultSubPage = new CustomerLayoutPageView();
			defaultSubPage.PrintingWidth = this.customerPrintableAreaOrigin.Width;
			defaultSubPage.PrintingHeight = this.customerPrintableAreaOrigin.Height;
			defaultSubPage.Width = this.customerPrintableAreaSize.Width;
			defaultSubPage.Height = this.customerPrintableAreaSize.Height;

			Size body = new Size(customerPrintableAreaSize.Width, customerPrintableAreaSize.Height);

			var printManager = new CustomerLayoutPage(body, customerLayout);
			printManager.ShapeDataViewModel = this.ShapeDataViewModel;
			// Knit specifications are suppressed in edit mode on this page.
			printManager.IsPrintMeasurementKnitSpecifications = this.IsPrintMeasurementKnitSpecifications && (!this.IsPrintEditMode);
			printManager.IsPrintMeasurement_WithMeasurementTable = this.IsPrintMeasurementWithMeasurementTable;
			printManager.IsPrintMeasurement_WithStitchDensity = this.IsPrintMeasurementWithStitchDensityTable;
			printManager.PagerInfo = this.GetPageInfo(1);

			// Kept so that IsAutoFitTablesChanged and ResetIsAutoFitTablesChanged can reach this
			// page.
			this.printingInfoPage = printManager;
			defaultSubPage.Show(this.printingInfoPage);
			int index = firstPage.Children.Add(defaultSubPage);
			return firstPage;
		}

		private FixedPage CreateShapePage(IShapeSizeItemViewModel shapeSizeVM, int page, string paperId)
		{
			FixedPage pageOne = new FixedPage();
			pageOne.Width = this.printingPageSize.Width;
			pageOne.Height = this.printingPageSize.Height;
			ShapePageView defaultSubPage = new ShapePageView();
			defaultSubPage.PrintingWidth = this.customerPrintableAreaOrigin.Width;
			defaultSubPage.PrintingHeight = this.customerPrintableAreaOrigin.Height;
			defaultSubPage.Width = this.customerPrintableAreaSize.Width;
			defaultSubPage.Height = this.customerPrintableAreaSize.Height;

			Size body = new Size(customerPrintableAreaSize.Width, customerPrintableAreaSize.Height);

			// The shape size's layout for this paper is created from printingLayoutData when
			// missing, or updated from it when present. CreatePrintDocument(string) must therefore
			// set that field first.
			IShapeSizeLayout printShape = shapeSizeVM.PrintLayouts.FirstOrDefault(l => l.PaperId == paperId);
			if (printShape == null)
			{
				printShape = shapeSizeVM.ShapeSize.CreatePrintLayout(true);
				printShape.Create(this.printingLayoutData);
			}
			else
			{
				printShape.Update(this.printingLayoutData);
			}
			// Receives the measurement and stitch density managers so the shape page can draw
			// those tables itself.
			ShapePagePrintManager printManager = new ShapePagePrintManager(body, this.ShapeDataViewModel, shapeSizeVM, this.IsPrintMeasurement, printShape, this.IsPrintTrueScaling);
			printManager.IsPrintMeasurementKnitSpecifications = this.IsPrintMeasurementKnitSpecifications;
			// Edit mode suppresses the measurement and stitch density tables on the shape page.
			printManager.IsPrintMeasurement_WithMeasurementTable = this.IsPrintMeasurementWithMeasurementTable && !this.IsPrintEditMode;
			printManager.IsPrintMeasurement_WithStitchDensity = this.IsPrintMeasurementWithStitchDensityTable && !this.IsPrintEditMode;
			printManager.IsPrintTables = this.IsAnyPrintTableSelected;
			printManager.FabricPieces = this.PrintingFabricPieces;
			printManager.MeasurementTable = this.measurementsPrintManager;
			printManager.StitchDensityTable = this.stitchDensityPrintManager;
			printManager.PagerInfo = this.GetPageInfo(page);
			// This setting is static, so it applies to every ShapePagePrintManager, not only the
			// one just built.
			ShapePagePrintManager.IsEditMode = this.IsPrintEditMode;

			defaultSubPage.Show(printManager);
			int index = pageOne.Children.Add(defaultSubPage);
			return pageOne;
		}

		private FixedPage CreateExtraPage(MeasurementTablePrintManager.TablePage measurementPage, PrintingStitchDensityTableEngine.StitchDensityTablePage stitchDensityPage, KnittingRangeTablePrintManager.TablePage knittingRangePage, int page)
		{
			FixedPage pageOne = new FixedPage();
			pageOne.Width = this.printingPageSize.Width;
			pageOne.Height = this.printingPageSize.Height;
			TablesPageView defaultSubPage = new TablesPageView();
			defaultSubPage.PrintingWidth = this.customerPrintableAreaOrigin.Width;
			defaultSubPage.PrintingHeight = this.customerPrintableAreaOrigin.Height;
			defaultSubPage.Width = this.customerPrintableAreaSize.Width;
			defaultSubPage.Height = this.customerPrintableAreaSize.Height;
			// Build runs before the table views are attached, and each table part given as
			// non-null gets its own view and print view model.
			DefaultLayoutPage printManager = new DefaultLayoutPage(this.customerPrintableAreaSize, this.printingLayoutData);
			defaultSubPage.DataContext = printManager;
			printManager.ShapeDataViewModel = this.ShapeDataViewModel;
			printManager.PagerInfo = this.GetPageInfo(page);
			// The pager text is assigned before Build.
			printManager.Build();
			if (measurementPage != null)
			{
				MeasurementTableView measurementView = new MeasurementTableView();
				MeasurementTablePrintViewModel measurementPrint = new MeasurementTablePrintViewModel(measurementPage);
				measurementView.DataContext = measurementPrint;
				printManager.MeasurementView = measurementView;
			}
			if (stitchDensityPage != null)
			{
				StitchDensityTableView stitchDensityView = new StitchDensityTableView();
				StitchDensityTablePrintViewModel stitchDensityPrint = new StitchDensityTablePrintViewModel(stitchDensityPage);
				stitchDensityPrint.ShapeData = printManager.ShapeDataViewModel;
				stitchDensityView.DataContext = stitchDensityPrint;
				printManager.StitchDensityView = stitchDensityView;
			}
			if (knittingRangePage != null)
			{
				KnittingRangeTableView knittingRangeView = new KnittingRangeTableView();
				KnittingRangeTablePrintViewModel knittingRangePrint = new KnittingRangeTablePrintViewModel(knittingRangePage);
				knittingRangeView.DataContext = knittingRangePrint;
				printManager.KnittingRangeView = knittingRangeView;
				// A 20-unit top gap separates the knitting range table from a table above it;
				// without one it starts at the top.
				if (printManager.MeasurementView != null || printManager.StitchDensityView != null)
					printManager.KnittingRangeViewSeparator = new Thickness(0, 20, 0, 0);
				else
					printManager.KnittingRangeViewSeparator = new Thickness();
			}

			int index = pageOne.Children.Add(defaultSubPage);
			return pageOne;
		}

		private FixedPage CreateExtraPage(PrintingYarnTableEngine.YarnTablePage tablePage, int page)
		{
			FixedPage pageOne = new FixedPage();
			pageOne.Width = this.printingPageSize.Width;
			pageOne.Height = this.printingPageSize.Height;
			TablesPageView defaultSubPage = new TablesPageView();
			defaultSubPage.PrintingWidth = this.customerPrintableAreaOrigin.Width;
			defaultSubPage.PrintingHeight = this.customerPrintableAreaOrigin.Height;
			defaultSubPage.Width = this.customerPrintableAreaSize.Width;
			defaultSubPage.Height = this.customerPrintableAreaSize.Height;
			DefaultLayoutPage printManager = new DefaultLayoutPage(this.customerPrintableAreaSize, this.printingLayoutData);
			defaultSubPage.DataContext = printManager;
			printManager.ShapeDataViewModel = this.ShapeDataViewModel;
			printManager.PagerInfo = this.GetPageInfo(page);
			printManager.Build();
			YarnTableView firstPage = new YarnTableView();
			YarnTablePrintViewModel yarnPrint = new YarnTablePrintViewModel(tablePage);
			firstPage.DataContext = yarnPrint;
			// The yarn table is placed in the measurement view slot of the page layout.
			printManager.MeasurementView = firstPage;
			int index = pageOne.Children.Add(defaultSubPage);
			return pageOne;
		}

		#endregion

		#region Printable Measurement Classes

		[DebuggerDisplay("DisplayIndex: {MeasurementItem.DisplayIndex}, #{MeasurementItem.Key}, {MeasurementItem.Description}")]
		internal sealed partial class PrintableMeasurementItem : IComparable<PrintableMeasurementItem>
		{
			#region Public Properties

			/// <summary>
			/// Correction rows, recognised by a non-null Dimensioning, show no index.
			/// </summary>
			public string DisplayIndex { get { return Dimensioning != null ? string.Empty : MeasurementItem.DisplayIndex; } }

			/// <summary>
			/// Correction rows show their built label; other rows show the measurement's own
			/// description.
			/// </summary>
			public string Description { get { return Dimensioning != null ? Dimensioning.Item1 : MeasurementItem.Description; } }

			public string Value
			{
				get
				{
					// Correction rows print their end value; other rows print the length in cm or
					// inches, following the input unit.
					double val = this.Dimensioning != null
									 ? this.Dimensioning.Item2
									 : ((this.MeasurementItem.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.UserInputUnit == Lanvemex.Components.Data.PatternData.Shape.ShapeInputUnit.cm) ? this.MeasurementItem.CurrentSizeSpecificMeasurementOrFormula.LengthInCm : this.MeasurementItem.CurrentSizeSpecificMeasurementOrFormula.LengthInInch);
					// A whole number prints without decimals (42.0 gives "42"). Otherwise the
					// value is rounded to one decimal and a comma is replaced by a dot, so 42.46
					// gives "42.5" in any culture.
					return val == (int)val
							   ? ((int)val).ToString()
							   : val.ToString("0.0").Replace(",", ".");
				}
			}

			public double? CorrectionInCm
			{
				get
				{
					// Only correction rows carry a correction; others return null.
					if (this.Dimensioning != null)
						return this.Dimensioning.Item3;
					return null;
				}
			}

			public short? CorrectionInUnit
			{
				get
				{
					if (this.Dimensioning != null)
						return this.Dimensioning.Item4;
					return null;
				}
			}

			public ITableItemRefMeasurementOrFormulaBaseViewModel MeasurementItem { get; set; }

			/// <summary>
			/// Non-null only for correction rows built in PrintableMeasurements. Its items are
			/// label, end value, begin value and correction in stitches.
			/// </summary>
			public Tuple<string, double, double, short> Dimensioning { get; set; }

			#endregion
		}

		#endregion
	}

	#endregion PrintingManager
}
