namespace Lanvemex.Components.UI.Printing
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using Lanvemex.Components.Data.PatternData.Shape;
	using Lanvemex.Components.ViewModelFactory;
	using PrintableMeasurementItem = PrintingTool.Printing.PrintingManager.PrintableMeasurementItem;

	/// <summary>
	/// Splits the measurement list into print pages sized to PrintableSize, with an optional shape
	/// preview on each page.
	/// </summary>
	sealed class MeasurementPrintLayout
	{
		#region Fields (7) 

		private List<MeasurementPrintPage> _printingpagemeasurement;
		private List<PrintableMeasurementItem> _measurementList;
		private Size _printableSize;
		private IShapeSize _printShapeSize;
		private IShapeDataViewModel _shapeDataViewModel;
		/// <summary>
		/// These options are static, so they apply to every layout instance.
		/// </summary>
		private static bool _printTableMeasurement_WithSublines = false;
		private static bool _printTableMeasurement_WithCorrection = false;

		#endregion Fields 

		#region Properties (7) 

		/// <summary>
		/// Gets or sets the list of printable measurements.
		/// </summary>
		public List<PrintableMeasurementItem> MeasurementList
		{
			get { return _measurementList; }
			set { _measurementList = value; }
		}

		/// <summary>
		/// Gets or sets the size of the printable area.
		/// </summary>
		public Size PrintableSize
		{
			get { return _printableSize; }
			set { _printableSize = value; }
		}

		/// <summary>
		/// Gets or sets the print shapesize.
		/// </summary>
		public IShapeSize PrintingShapeSize
		{
			get { return _printShapeSize; }
			set { _printShapeSize = value; }
		}

		/// <summary>
		/// Gets or sets the instance of the shape data view model that was used to create the pattern.
		/// </summary>
		public IShapeDataViewModel ShapeDataViewModel
		{
			get { return _shapeDataViewModel; }
			set { _shapeDataViewModel = value; }
		}

		/// <summary>
		/// Determine the sublines of the measurement will be printed
		/// </summary>
		public static bool IsPrintTableMeasurement_WithSublines
		{
			get { return _printTableMeasurement_WithSublines; }
			set { _printTableMeasurement_WithSublines = value; }
		}

		/// <summary>
		/// Determine the measurements with corrections will be printed
		/// </summary>
		public static bool IsPrintTableMeasurement_WithCorrection
		{
			get { return _printTableMeasurement_WithCorrection; }
			set { _printTableMeasurement_WithCorrection = value; }
		}

		/// <summary>
		/// Gets all print layout measurement pages.
		/// </summary>
		public IEnumerable<MeasurementPrintPage> PrintPages
		{
			get { return _printingpagemeasurement; }
		}

		#endregion Properties 

		#region Methods (3) 

		// Public Methods (1) 

		/// <summary>
		/// Creates all print pages and returns the number of print pages which are required to print all measurements.
		/// </summary>
		/// <returns>
		/// The number of pages to print.
		/// </returns>
		public int CalculatePageCount()
		{
			// Pages are built only on the first call. Later changes to MeasurementList or
			// PrintableSize do not rebuild them.
			if (this._printingpagemeasurement == null)
			{
				this._printingpagemeasurement = new List<MeasurementPrintPage>();
				// Reserves 15 units and fits rows of 3.759. For example, height 1000 gives 985 /
				// 3.759 ≈ 262.04 rows, so a block closes at 263 entries.
				var printableContentHeight = this.PrintableSize.Height - 15D;
				var maximumRowCount = printableContentHeight / 3.759D;
				var currentPrintingBlock = new List<PrintableMeasurementItem>();
				// Entries without a name are skipped entirely. A null MeasurementList throws here.
				foreach (var measurement in this._measurementList.Where(m => m.Description != null))
				{
					currentPrintingBlock.Add(measurement);
					if (currentPrintingBlock.Count >= maximumRowCount)
					{
						this.ProcessPrintingBlock(currentPrintingBlock);
						currentPrintingBlock = new List<PrintableMeasurementItem>();
					}
				}
				// Flushes the last partial block. An empty list produces zero pages.
				if (currentPrintingBlock.Count > 0)
				{
					this.ProcessPrintingBlock(currentPrintingBlock);
				}
			}
			return this._printingpagemeasurement.Count;
		}

		// Private Methods (2) 

		private void ProcessPrintingBlock(List<PrintableMeasurementItem> completePrintingBlock)
		{
			// Each block becomes at least one page.
			var currentPage = new MeasurementPrintPage();
			currentPage.MeasurementEntriesOfPage = completePrintingBlock;
			currentPage.UnitName = this.GetUnitName();
			#region Calculate minimal required page width for significate line

			// Width needed for the longest name is its length plus 32. For example, a 10-character
			// name needs 42. The result is never below the current HeaderHeight.
			var requiredWidth = currentPage.HeaderHeight;
			foreach (var currentBlockItem in completePrintingBlock)
			{
				requiredWidth = Math.Max(requiredWidth, currentBlockItem.Description.ToString().Length + 32D);
			}
			if (requiredWidth > currentPage.HeaderHeight)
			{
				// HeaderHeight is backed by a static field, so raising it here changes it for
				// every page, including pages already built.
				currentPage.HeaderHeight = requiredWidth;
			}

			#endregion Calculate minimal required page width for significate line

			#region Calculate minimum required page width for additional line

			var shapeSize = this.PrintingShapeSize;
			var significateLineWidthAdditional = 0D;
			// With no shape size, or no origin number, the origin text counts as empty, which
			// gives 32.
			var additionalLongText = shapeSize != null ? shapeSize.OriginNumber : null;
			if (additionalLongText == null)
			{
				additionalLongText = string.Empty;
			}
			significateLineWidthAdditional = Math.Max(significateLineWidthAdditional, additionalLongText.Length + 32D);
			// Leaves room for the unit label followed by a three-digit number, for example "mm
			// 888".
			significateLineWidthAdditional = Math.Max(significateLineWidthAdditional, string.Format("{0} {1}", this.GetUnitName(), 888).Length);
			// Each of these three static values only ever grows. The largest value from any block
			// persists across all pages and layouts.
			if (significateLineWidthAdditional > currentPage.ShapeDataPreviewHeight)
			{
				currentPage.ShapeDataPreviewHeight = significateLineWidthAdditional;
			}
			if (significateLineWidthAdditional > currentPage.PageNumberHeight)
			{
				currentPage.PageNumberHeight = significateLineWidthAdditional;
			}
			if (significateLineWidthAdditional > currentPage.OriginLength)
			{
				currentPage.OriginLength = significateLineWidthAdditional;
			}

			#endregion Calculate minimum required page width for additional line

			// Starting height is the page body width plus the header.
			var currentPrintingHeight = currentPage.Width + currentPage.HeaderHeight;


			var additionalProcessing = new List<IShapeSize>();
			var requiredAdditionalHeight = currentPage.ShapeDataPreviewHeight;
			if (IsPrintTableMeasurement_WithSublines)
			{
				#region add to this requiredAdditionalHeight sublineshape

				// Sublines add room for the page number and origin lines below the preview.
				requiredAdditionalHeight += currentPage.PageNumberHeight + currentPage.OriginLength;
				#endregion

			}

			if (shapeSize != null)
			{
				var requiredHeight = currentPrintingHeight + requiredAdditionalHeight;
				// The preview is kept only when it fits strictly below the printable height.
				if (requiredHeight < this.PrintableSize.Height)
				{
					additionalProcessing.Add(shapeSize);
					currentPrintingHeight += requiredAdditionalHeight;
				}
				else
				{
					currentPage.ShapeSizesOfPage = additionalProcessing;
					currentPage.RequiredWidth = currentPrintingHeight;
					currentPage.MeasurementPageNumber = this._printingpagemeasurement.Count + 1;
					this._printingpagemeasurement.Add(currentPage);
					currentPage = new MeasurementPrintPage();
					currentPage.MeasurementEntriesOfPage = completePrintingBlock;
					currentPage.UnitName = this.GetUnitName();
					currentPrintingHeight = currentPage.Width + currentPage.HeaderHeight;
					additionalProcessing = new List<IShapeSize>();
				}
				if (additionalProcessing.Count > 0)
				{
					currentPage.ShapeSizesOfPage = additionalProcessing;
					currentPage.RequiredWidth = currentPrintingHeight;
					currentPage.MeasurementPageNumber = this._printingpagemeasurement.Count + 1;
					this._printingpagemeasurement.Add(currentPage);
				}
			}
			else
			{
				// Without a shape size the page carries only its measurements.
				currentPage.ShapeSizesOfPage = null;
				currentPage.RequiredWidth = currentPrintingHeight;
				currentPage.MeasurementPageNumber = this._printingpagemeasurement.Count + 1;
				this._printingpagemeasurement.Add(currentPage);
			}
		}

		/// <summary>
		/// Requires ShapeDataViewModel and its ShapeData to be set. Otherwise this throws.
		/// </summary>
		private string GetUnitName()
		{
			// Returns the metric label only for metric input, and the English label for any other
			// input unit.
			if (this.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.UserInputUnit == ShapeInputUnit.cm) return Melnoro.Localization.Application.TranslationsPrinting.UnitShortcutMillimeter;

			return Melnoro.Localization.Application.TranslationsPrinting.UnitShortcutInch;
		}

		#endregion Methods 

		#region Support Classes

		/// <summary>
		/// This class represents one printing page of the print layout.
		/// </summary>
		public sealed class MeasurementPrintPage : PrintPageBase
		{
			#region Fields (10)

			private int _pageNumber;
			private List<PrintableMeasurementItem> _measurementList;
			private string _unitName;
			private List<IShapeSize> _shapeDataList;
			private double _requiredWidth;
			/// <summary>
			/// All layout dimensions are static. Setting one through any page instance changes it
			/// for every page.
			/// </summary>
			private static double _width = 460D;
			private static double _headerHeight = 36D;
			private static double _shapedatapreviewHeight = 40D;
			private static double _pageNumberHeight = 12D;
			private static double _originLength = 55D;

			#endregion Fields

			#region Properties (6)

			/// <summary>
			/// Gets or sets the page number of the current measurement print page.
			/// </summary>
			public int MeasurementPageNumber
			{
				get { return this._pageNumber; }
				set { this._pageNumber = value; }
			}

			/// <summary>
			/// Gets or sets the measurement entries of the current print page.
			/// </summary>
			public List<PrintableMeasurementItem> MeasurementEntriesOfPage
			{
				get { return this._measurementList; }
				set { this._measurementList = value; }
			}

			/// <summary>
			/// Gets the number of measurements which are visible on the current printing page.
			/// </summary>
			public int MeasurementCount
			{
				get
				{
					var measurementList = this.MeasurementEntriesOfPage;
					// A page without an entry list counts as zero measurements.
					return measurementList == null ? 0 : measurementList.Count;
				}
			}

			/// <summary>
			/// Gets or sets the name of the unit (metric or english).
			/// </summary>
			public string UnitName
			{
				get { return this._unitName; }
				set { this._unitName = value; }
			}

			/// <summary>
			/// Gets or sets the shape sizes of the page.
			/// </summary>
			public List<IShapeSize> ShapeSizesOfPage
			{
				get { return this._shapeDataList; }
				set { this._shapeDataList = value; }
			}

			/// <summary>
			/// Gets or sets the minimal required page width.
			/// </summary>
			public double RequiredWidth
			{
				get { return _requiredWidth; }
				set { _requiredWidth = value; }
			}
			#endregion Properties

			#region Layout Properties (5)

			public double Width
			{
			  get { return _width; }
			  set { _width = value; }
			}

			public double HeaderHeight
			{
			  get { return _headerHeight; }
			  set { _headerHeight = value; }
			}

			public double ShapeDataPreviewHeight
			{
			  get { return _shapedatapreviewHeight; }
			  set { _shapedatapreviewHeight = value; }
			}

			public double PageNumberHeight
			{
			  get { return _pageNumberHeight; }
			  set { _pageNumberHeight = value; }
			}

			public double OriginLength
			{
			  get { return _originLength; }
			  set { _originLength = value; }
			}
			#endregion Layout Properties
		}

		#endregion Support Classes
	}
}
