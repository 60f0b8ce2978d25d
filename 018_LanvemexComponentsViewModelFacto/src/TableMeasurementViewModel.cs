/*
 * Wraps a measurement data table in a view model that holds one item view model per row, and
 * exposes validation objects taken from ValidationHelper. CreateItem numbers a new row and gives
 * it one size-specific entry per item of the grandparent view model. GetNewItemText proposes a
 * default description that no item uses yet. The constructor wraps the rows already in the table.
 */
using System.Linq.Expressions;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    public class TableMeasurementViewModel : TableRefBaseViewModel<ITableRefMeasurement, ITableItemRefMeasurement, ITableItemMeasurementViewModel>, ITableMeasurementViewModel
    {
        public TableMeasurementViewModel(GradingDataViewModel parentViewModel, ITableRefMeasurement table) : base(table)
        {
            ParentViewModel = parentViewModel;

            foreach (var item in DataTable)
            {
                OnItemAdded(item);
            }
        }

        public IValidation DifferenceToNextSizeInCmValidation
        {
            get
            {
                return ValidationHelper.MeasurementDifferenceToNextSizeInCmValidation;
            }
        }

        /// <summary>
        /// Built from the grandparent view model, the same call the formula table makes.
        /// </summary>
        public IValidation GetNewMeasurementDescriptionValidation()
        {
            return ValidationHelper.GetNewMeasurementOrFormulaDescriptionValidation(ParentViewModel.ParentViewModel);
        }

        public IValidation DifferenceToNextSizeInInchValidation
        {
            get
            {
                return ValidationHelper.MeasurementDifferenceToNextSizeInInchValidation;
            }
        }

        public IValidation LengthInCmValidation
        {
            get
            {
                return ValidationHelper.MeasurementOrDimensioningLengthInCmValidation;
            }
        }

        public IValidation LengthInInchValidation
        {
            get
            {
                return ValidationHelper.MeasurementOrDimensioningLengthInInchValidation;
            }
        }

        public GradingDataViewModel ParentViewModel { get; }

        public override ITableItemRefMeasurement CreateItem()
        {
            var newItem = base.CreateItem();

            // Index takes the current item count, so with four items listed the new row gets Index
            // 4.
            newItem.Index = Items.Count;

            // Adds one size-specific data entry per item of the grandparent view model, each tied
            // to that item through ShapeSizeId.
            foreach (var sizeSetting in ParentViewModel.ParentViewModel.Items)
            {
                var newSetting = newItem.CreateSizeSpecificMeasurementOrFormulaData();
                newSetting.ShapeSizeId = sizeSetting.Id;

                newItem.AddSizeSpecificMeasurementOrFormulaData(newSetting);
            }

            return newItem;
        }

        /// <summary>
        /// Counts up from 1 until no item has the candidate as its Description. If only "… 2"
        /// exists, the result is "… 1".
        /// </summary>
        public string GetNewItemText()
        {
            var newSize = 0;
            string testSizeName;
            do
            {
                newSize++;
                testSizeName = $"{Translation["NewMeasurementDummy"]} {newSize}";
            } while (Items.Any(itm => itm.Description == testSizeName));

            return testSizeName;
        }

        /// <summary>
        /// Returns null and adds nothing when a view model already wraps this data item. The check
        /// compares references, so the constructor loop and later calls cannot add the same row
        /// twice.
        /// </summary>
        protected sealed override ITableItemMeasurementViewModel OnItemAdded(ITableItemRefMeasurement item)
        {
            //Only add new item, if no item with the same data exists
            if (MyItems.All(itm => itm.DataItem != item))
            {
                var newItem = new TableItemMeasurementViewModel(this, item);
                Factory.AddSyncToUiThread(InternalItems, newItem);

                return newItem;
            }
            return null;
        }

        protected override void SetBaseInformation()
        {
        }
    }
}
