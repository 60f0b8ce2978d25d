/*
 * Builds and holds one YcItemViewModel per row of the yarn carrier table. The constructor creates
 * the yarn-to-color assignment view model once, but only if that table exists, and hands the same
 * instance to every item. OnItemAdded either returns the wrapper that already exists for a key or
 * creates a new one.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.ExtensionMethods;
using Lanvemex.Translation;
using System;
using System.Linq;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// View model for table YC. No behavior is implemented in here.
    /// </summary>
    /// <seealso cref="Lanvemex.Components.ViewModelFactory.TableRepository{T, TItem}" />
    public class YcViewModel : TableRepository<ITableYc, IYcItemViewModel>, IYcViewModel
    {
        private readonly IYarnToColorAssignmentViewModel yarnToColorAssignmentViewModel;

        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="YcViewModel"/> class.
        /// </summary>
        /// <param name="table">Data-Table for Yc.</param>
        /// <param name="tables">All tabels.</param>
        public YcViewModel(ITableYc table, ITableData tables)
            : base(table)
        {
            // Without this table the field stays null, and each item's
            // SelectedYarnToColorAssignmentItem then returns null.
            if (tables.IsExisting(TableKind.YarnToColorAssignment))
            {
                var yarnToColorAssignment = tables.TableOf<ITableYarnToColorAssignment>(TableKind.YarnToColorAssignment);
                yarnToColorAssignmentViewModel = ViewModel.Factory.GetYarnToColorAssignmentViewModel(yarnToColorAssignment, tables);
            }

            InternalItems = new Lanvemex.Components.UI.AsyncObservableCollection<IYcItemViewModel>();
            DataTable.ForEach(item => InternalItems.Add(new YcItemViewModel(DataTable, item, yarnToColorAssignmentViewModel)));
        }

        #endregion ctor

        protected override IYcItemViewModel OnItemAdded(Key16 key)
        {
            var item = DataTable.Get(key);

            IYcItemViewModel result;
            // A key that already has a wrapper returns that wrapper, so a repeated add for the
            // same key never creates a duplicate.
            if (!InternalItems.Any(itm => itm.Key.Equals(key)))
            {
                result = new YcItemViewModel(DataTable, item, yarnToColorAssignmentViewModel);
                // New wrappers are added through Factory.AddSyncToUiThread, rather than the direct
                // Add used in the constructor.
                Factory.AddSyncToUiThread(InternalItems, result);
            }
            else
            {
                result = InternalItems.First(itm => itm.Key.Equals(key));
            }

            return result;
        }

        protected override void SetBaseInformation()
        {
            DisplayName = TranslationManager.Translation[string.Empty].ToString();
        }
    }
}
