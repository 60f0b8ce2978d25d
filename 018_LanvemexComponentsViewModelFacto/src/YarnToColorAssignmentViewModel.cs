/*
 * Keeps one YarnToColorAssignmentItemViewModel per row of the yarn-to-colour table and gives those
 * items access to the yarn table view model. The one-argument constructor fills the list. The
 * two-argument one runs it first and then takes the yarn table from the pattern data, and AddInfo
 * can set or replace it later.
 */
using System;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Components.ViewModelFactory
{
    public class YarnToColorAssignmentViewModel :
        TableRepository<ITableYarnToColorAssignment, IYarnToColorAssignmentItemViewModel>, IYarnToColorAssignmentViewModel
    {

        public ITableYarnViewModel TableYarnViewModel { get; set; }


        public YarnToColorAssignmentViewModel(ITableYarnToColorAssignment table, PatternDataViewModel patternDataViewModel)
            : this(table)
        {
            TableYarnViewModel = patternDataViewModel.TableYarnViewModel;
        }


        public YarnToColorAssignmentViewModel(ITableYarnToColorAssignment table) : base(table)
        {
            InternalItems = new AsyncObservableCollection<IYarnToColorAssignmentItemViewModel>();

            // Existing rows are added straight to the new collection, while later additions in
            // OnItemAdded go through Factory.AddSyncToUiThread.
            DataTable.ForEach(item => { InternalItems.Add(new YarnToColorAssignmentItemViewModel(DataTable, item, this)); });
        }

        protected override IYarnToColorAssignmentItemViewModel OnItemAdded(Key16 key)
        {
            ITableItemYarnToColorAssignment item = DataTable.Get(key);
            IYarnToColorAssignmentItemViewModel yarnToColorAssignmentItemViewModel;
            // When the key is already present, the existing view model is returned instead of
            // null, so callers get the item for that key either way.
            if (!InternalItems.Any(itm => itm.Key.Equals(key)))
            {
                yarnToColorAssignmentItemViewModel = new YarnToColorAssignmentItemViewModel(DataTable, item, this);
                Factory.AddSyncToUiThread(InternalItems, yarnToColorAssignmentItemViewModel);
            }
            else
            {
                yarnToColorAssignmentItemViewModel = InternalItems.First(itm => itm.Key.Equals(key));
            }
            return yarnToColorAssignmentItemViewModel;
        }

        protected override void SetBaseInformation()
        {
            DisplayName = Lanvemex.Translation.TranslationManager.Translation["xxxxxxxxxxxxxxx"].ToString();
        }

        public void AddInfo(ITableYarnViewModel yarnViewModel)
        {
            TableYarnViewModel = yarnViewModel;
        }
    }
}
