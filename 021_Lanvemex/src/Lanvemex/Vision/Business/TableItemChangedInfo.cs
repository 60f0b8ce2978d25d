namespace Lanvemex.Vision.Business
{
	using Lanvemex.Components.ViewModelFactory;

	/// <summary>
	/// One change the measurement business collects during an operation: a dimensioning or a
	/// measurement or formula that changed in one size. UpdateViewModels redraws the single shapes
	/// of the changed dimensionings' fabric pieces and recalculates the knitting ranges of the
	/// changed measurements and formulas; equal entries are collected once.
	/// </summary>
	internal sealed class TableItemChangedInfo
	{
		public TableItemChangedInfo(ITableItemDimensioningViewModel dimensioningViewModel, IShapeSizeItemViewModel shapeViewModel)
		{
			DimensioningViewModel = dimensioningViewModel;
			ShapeViewModel = shapeViewModel;
		}

		public TableItemChangedInfo(ITableItemRefMeasurementOrFormulaBaseViewModel measurementOrFormulaViewModel, IShapeSizeItemViewModel shapeViewModel)
		{
			MeasurementOrFormulaViewModel = measurementOrFormulaViewModel;
			ShapeViewModel = shapeViewModel;
		}

		public ITableItemDimensioningViewModel DimensioningViewModel { get; }

		public ITableItemRefMeasurementOrFormulaBaseViewModel MeasurementOrFormulaViewModel { get; }

		/// <summary>
		/// Gets the size the change was made in.
		/// </summary>
		public IShapeSizeItemViewModel ShapeViewModel { get; }

		public bool IsDimensioningChanged => DimensioningViewModel != null;

		public bool IsMeasurementOrFormulaChanged => MeasurementOrFormulaViewModel != null;

		/// <summary>
		/// Gets the fabric piece of a changed dimensioning; a measurement or formula belongs to no
		/// fabric piece (null).
		/// </summary>
		public ITableItemFabricPieceViewModel GetFabricPieceViewModel()
		{
			return DimensioningViewModel?.FabricPieceViewModel;
		}

		public override bool Equals(object obj)
		{
			return obj is TableItemChangedInfo other
				&& other.DimensioningViewModel == DimensioningViewModel
				&& other.MeasurementOrFormulaViewModel == MeasurementOrFormulaViewModel
				&& other.ShapeViewModel == ShapeViewModel;
		}

		public override int GetHashCode()
		{
			return (DimensioningViewModel?.GetHashCode() ?? 0) ^ (MeasurementOrFormulaViewModel?.GetHashCode() ?? 0) ^ (ShapeViewModel?.GetHashCode() ?? 0);
		}
	}
}
