/*
 * Builds the view model for a dimensioning table: one row view model per data item, plus the
 * shared validations for correction and length values. The constructor hands the table to the base
 * class and then runs OnItemAdded for every existing item. CreateItem seeds a new row with one
 * size-specific record per shape size. OnItemAdded skips items that already have a view model.
 */
#pragma warning disable 1591
using System.Diagnostics.CodeAnalysis;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System.Linq;

namespace Lanvemex.Components.ViewModelFactory
{
	[SuppressMessage("Microsoft.Maintainability", "CA1506", Justification = "Generated coupling")]
    public partial class TableDimensioningViewModel : TableRefBaseViewModel<ITableRefDimensioning, ITableItemRefDimensioning, ITableItemDimensioningViewModel>, ITableDimensioningViewModel
    {
		public TableDimensioningViewModel(GradingDataViewModel parentViewModel, ITableRefDimensioning table) : base(table)
		{
			// Set before the loop so that the row view models created there can already reach this
			// parent.
			ParentViewModel = parentViewModel;
			
		    foreach(var item in DataTable)
		        OnItemAdded(item);
		}
		
		/// <summary>
		/// These validation properties return shared ValidationHelper instances, not per-table
		/// objects.
		/// </summary>
		public IValidation CorrectionInCmValidation
		{
			[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated complexity")]
			get => ValidationHelper.DimensioningCorrectionInCmValidation;
		}
		
		public IValidation CorrectionInInchValidation
		{
			[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated complexity")]
			get => ValidationHelper.DimensioningCorrectionInInchValidation;
		}
		
		public IValidation CorrectionInStitchesValidation
		{
			[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated complexity")]
			get => ValidationHelper.DimensioningCorrectionInStitches;
		}
		
		public IValidation LengthInCmValidation
		{
			[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated complexity")]
			get => ValidationHelper.MeasurementOrDimensioningLengthInCmValidation;
		}
		
		public IValidation LengthInInchValidation
		{
			[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated complexity")]
			get => ValidationHelper.MeasurementOrDimensioningLengthInInchValidation;
		}
		
		public GradingDataViewModel ParentViewModel { get; } = null;

		public override ITableItemRefDimensioning CreateItem()
		{
			var item = base.CreateItem();

			// One record per shape size, each tagged with that size's Id. For example, three sizes
			// produce three records.
			foreach(var itm in ParentViewModel.ParentViewModel.Items)
			{
				ISizeSpecificDimensioningData data = item.CreateSizeSpecificDimensioningData();
				data.ShapeSizeId = itm.Id;
				
				item.AddSizeSpecificDimensioningData(data);
			}

			return item;
		}

        protected sealed override ITableItemDimensioningViewModel OnItemAdded(ITableItemRefDimensioning item)
        {
			// An item that already has a view model returns null, so adding the same item again
			// does nothing.
			if(MyItems.All(itm => itm.DataItem != item))
			{
				var viewModel = new TableItemDimensioningViewModel(this, item);
				// The new view model is added to InternalItems through Factory.AddSyncToUiThread,
				// not directly.
				Factory.AddSyncToUiThread(InternalItems, viewModel);
				return viewModel;
			}

		    return null;
        }

        /// <summary>
        /// Intentionally empty: this table sets no base information.
        /// </summary>
        protected override void SetBaseInformation()
		{
		}
    }
}
#pragma warning restore 1591
