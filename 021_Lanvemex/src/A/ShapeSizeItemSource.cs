/*
 * Wraps a shape size item view model together with one of two table item sources, and the
 * constructor that is called decides which source is set. The source field that is not set stays
 * null. Read-only properties expose all three references, and two flags report whether a helper
 * call returns something for this instance.
 */
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    internal sealed class ShapeSizeItemSource
	{
        private readonly IShapeSizeItemViewModel shapeSizeItemViewModel;

        private readonly ITableItemDimensioningViewModel tableItemDimensioningViewModel;

        private readonly ITableItemRefMeasurementOrFormulaBaseViewModel tableItemMeasurementOrFormulaBaseViewModel;

        /// <summary>
        /// Only the dimensioning source is set here, so TableItemMeasurementOrFormulaBaseViewModel
        /// stays null.
        /// </summary>
        public ShapeSizeItemSource(ITableItemDimensioningViewModel source, IShapeSizeItemViewModel shapeSizeItem)
		{
			this.tableItemDimensioningViewModel = source;
			this.shapeSizeItemViewModel = shapeSizeItem;
		}

		/// <summary>
		/// Only the measurement-or-formula source is set here, so TableItemDimensioningViewModel
		/// stays null.
		/// </summary>
		public ShapeSizeItemSource(ITableItemRefMeasurementOrFormulaBaseViewModel sourceInstance, IShapeSizeItemViewModel shapeSizeItem)
		{
			this.tableItemMeasurementOrFormulaBaseViewModel = sourceInstance;
			this.shapeSizeItemViewModel = shapeSizeItem;
		}

		internal bool HasDimensioning
		{
			get
			{
				// The result depends on the helper's return value for this instance, not on a
				// direct null check of the field.
				return BLF.WH(this) != null;
			}
		}

		internal bool HasMeasurementOrFormula
		{
			get
			{
				return WIF.J(this) != null;
			}
		}

		internal IShapeSizeItemViewModel ShapeSizeItemViewModel
		{
			get
			{
				return this.shapeSizeItemViewModel;
			}
		}

		internal ITableItemDimensioningViewModel TableItemDimensioningViewModel
		{
			get
			{
				return this.tableItemDimensioningViewModel;
			}
		}

		internal ITableItemRefMeasurementOrFormulaBaseViewModel TableItemMeasurementOrFormulaBaseViewModel
		{
			get
			{
				return this.tableItemMeasurementOrFormulaBaseViewModel;
			}
		}
	}
}
