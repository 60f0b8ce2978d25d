/*
 * Wraps one yarn-to-color assignment entry as a grid row. The constructor keeps the entry and its
 * owning table view model. When the top-level presenter is a table presenter, it also fetches the
 * shared color view model and yarn table view model from the factory. The row's color is found by
 * key, and a row is editable only while it has no showable sub-items. The table calls
 * UpdateCanEdit after rows change, so bindings re-read CanEdit.
 */
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;


namespace Lanvemex.Components.UI.Tables
{
    using System.Diagnostics;
    using System.Linq.Expressions;

    using Lanvemex.Components.Infrastructure;
    using Lanvemex.TranslationMemory;
    using Lanvemex.Vision;

    [DebuggerDisplay("YarnToColorAssignmentItemVM Key = {Key}")]
    public sealed class YarnToColorAssignmentItemVM : TableDataBaseItemVM
    {
        public YarnToColorAssignmentItemVM(
            YarnToColorAssignmentTableViewModel yarnToColorAssignmentTableViewModel,
            IYarnToColorAssignmentItemViewModel item) : base(item.Item)
        {
            this.YarnToColorAssignmentItemViewModel = item;
            this.YarnToColorAssignmentTableViewModel = yarnToColorAssignmentTableViewModel;

            var locteur = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            var tableDataPresenter = locteur.TopLevelDataPresenter as ITableDataPresenter;

            // When the presenter is not a table presenter, ColorViewModel and TableYarnViewModel
            // stay null, so ColorItemViewModel yields null.
            if (tableDataPresenter != null)
            {
                var colorTable = tableDataPresenter.Tables.TableOf<ITableColor>(TableKind.Color);
                this.ColorViewModel = ViewModelFactory.ViewModel.Factory.GetColorViewModel(colorTable);
                this.TableYarnViewModel = ViewModelFactory.ViewModel.Factory.GetTablePresenterViewModel(tableDataPresenter).TableYarnViewModel;
            }
        }

        public bool CanEdit => !this.HasShowAbleSubItems;

        /// <summary>
        /// Matches on the raw Key value and returns null when no color shares this entry's key.
        /// </summary>
        public IColorItemViewModel ColorItemViewModel => this.ColorViewModel?.Items.FirstOrDefault(itm => itm.Key.Key == this.YarnToColorAssignmentItemViewModel.Key.Key);

        public IColorViewModel ColorViewModel { get; set; }

        public IYarnToColorAssignmentItemViewModel YarnToColorAssignmentItemViewModel { get; }

        public YarnToColorAssignmentTableViewModel YarnToColorAssignmentTableViewModel { get; }

        public ITableYarnViewModel TableYarnViewModel { get; set; }

        public void UpdateCanEdit()
        {
            this.OnPropertyChanged(() => this.CanEdit);
        }
    }
}
