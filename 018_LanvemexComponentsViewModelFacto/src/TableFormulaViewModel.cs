/*
 * Wraps a formula data table in a view model that holds one item view model per row, and adds
 * helpers for creating a formula row. CreateItem numbers the new row and gives it one
 * size-specific data entry for each item of the grandparent view model. GetNewItemText proposes a
 * default description that no item uses yet. The constructor wraps the rows already in the table.
 */
using System.Linq;
using System.Linq.Expressions;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    public class TableFormulaViewModel : TableRefBaseViewModel<ITableRefFormula, ITableItemRefFormula, ITableItemFormulaViewModel>, ITableFormulaViewModel
    {
        public TableFormulaViewModel(GradingDataViewModel parentViewModel, ITableRefFormula table) : base(table)
        {
            ParentViewModel = parentViewModel;

            foreach (var item in DataTable)
            {
                OnItemAdded(item);
            }
        }

        public GradingDataViewModel ParentViewModel { get; }

        /// <summary>
        /// Returns null and adds nothing if a view model already wraps this data item, compared by
        /// reference, so the constructor loop cannot add the same row twice.
        /// </summary>
        protected sealed override ITableItemFormulaViewModel OnItemAdded(ITableItemRefFormula item)
        {
            //Only add new item, if no item with the same data exists
            if (MyItems.All(itm => itm.DataItem != item))
            {
                var newItem = new TableItemFormulaViewModel(this, item);
                Factory.AddSyncToUiThread(InternalItems, newItem);

                return newItem;
            }
            return null;
        }

        public override ITableItemRefFormula CreateItem()
        {
            var newItem = base.CreateItem();

            // Index takes the current item count, so with three items listed the new row gets
            // Index 3.
            newItem.Index = Items.Count;

            foreach (var sizeSetting in ParentViewModel.ParentViewModel.Items)
            {
                var newSetting = newItem.CreateSizeSpecificMeasurementOrFormulaData();
                newSetting.ShapeSizeId = sizeSetting.Id;

                newItem.AddSizeSpecificMeasurementOrFormulaData(newSetting);
            }

            return newItem;
        }

        protected override void SetBaseInformation()
        {
        }

        /// <summary>
        /// Counts up from 1 and returns the first "&lt;translated text&gt; n" that no item uses as
        /// its Description. With "… 1" and "… 3" taken, it returns "… 2".
        /// </summary>
        public string GetNewItemText()
        {
            var newSize = 0;
            string testSizeName;
            do
            {
                newSize++;
                testSizeName = $"{Translation["NewFormulaDummy"]} {newSize}";
            } while (Items.Any(itm => itm.Description == testSizeName));

            return testSizeName;
        }

        public IValidation GetNewFormulaDescriptionValidation()
        {
            return ValidationHelper.GetNewMeasurementOrFormulaDescriptionValidation(ParentViewModel.ParentViewModel);
        }
    }
}
