using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.Business
{
	/// <summary>
	/// Settings for creating one dimensioning: the measurement or formula, the start and end
	/// grading points, the direction and factor.
	/// </summary>
	public struct NewDimensioningParameter
	{
		private ITableItemRefMeasurementOrFormulaBaseViewModel tableItemMeasurementOrFormulaViewModel;

		private ITableItemGradingPointViewModel startGradingPointViewModel;

		private ITableItemGradingPointViewModel endGradingPointViewModel;

		private bool isDimensioningHorizontal;

		private double dimensioningFactor;

		/// <summary>
		/// Null means no stitch correction was given, which is different from 0.
		/// </summary>
		private short? dimensioningCorrectionInStitches;

		private bool deleteExistingDimensioning;

		/// <summary>
		/// Null means no view offset was given.
		/// </summary>
		private double? dimensioningOffsetInView;
		private double? distance;
		private bool updateRange;

		public ITableItemRefMeasurementOrFormulaBaseViewModel TableItemMeasurementOrFormulaViewModel
		{
			get
			{
				return tableItemMeasurementOrFormulaViewModel;
			}
			set
			{
				tableItemMeasurementOrFormulaViewModel = value;
			}
		}

		public ITableItemGradingPointViewModel StartGradingPointViewModel
		{
			get
			{
				return startGradingPointViewModel;
			}
			set
			{
				startGradingPointViewModel = value;
			}
		}

		public ITableItemGradingPointViewModel EndGradingPointViewModel
		{
			get
			{
				return endGradingPointViewModel;
			}
			set
			{
				endGradingPointViewModel = value;
			}
		}

		public bool IsDimensioningHorizontal
		{
			get
			{
				return isDimensioningHorizontal;
			}
			set
			{
				isDimensioningHorizontal = value;
			}
		}

		public double DimensioningFactor
		{
			get
			{
				return dimensioningFactor;
			}
			set
			{
				dimensioningFactor = value;
			}
		}

		public short? DimensioningCorrectionInStitches
		{
			get
			{
				return dimensioningCorrectionInStitches;
			}
			set
			{
				dimensioningCorrectionInStitches = value;
			}
		}

		public bool DeleteExistingDimensioning
		{
			get
			{
				return deleteExistingDimensioning;
			}
			set
			{
				deleteExistingDimensioning = value;
			}
		}

		public double? DimensioningOffsetInView
		{
			get
			{
				return dimensioningOffsetInView;
			}
			set
			{
				dimensioningOffsetInView = value;
			}
		}

		/// <summary>
		/// Gets or sets the distance of the new range (cm); null has it measured between the two
		/// grading points in the user size.
		/// </summary>
		public double? Distance
		{
			get
			{
				return distance;
			}
			set
			{
				distance = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the new range updates the range between its grading points.
		/// </summary>
		public bool UpdateRange
		{
			get
			{
				return updateRange;
			}
			set
			{
				updateRange = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the new dimensioning copies one that exists (the fabric piece
		/// business sets it where it moves a piece's dimensionings to the kept half).
		/// </summary>
		public bool IsCopy { get; set; }

		/// <summary>
		/// The view the new dimensioning is shown in (the shape link logic's; kept as set).
		/// </summary>
		public ViewType ViewType { get; set; }
	}
}
