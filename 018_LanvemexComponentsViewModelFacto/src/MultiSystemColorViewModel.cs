namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.UI;

    using Lanvemex.ExtensionMethods;
    using Lanvemex.Translation;

    using System.Linq;

    /// <summary>
    /// ViewModel of a patterns multi system colors.
    /// </summary>
    public class MultiSystemColorViewModel : TableRepository<ITableMultiSystemColor, IMultiSystemColorItemViewModel>, IMultiSystemColorViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MultiSystemColorViewModel"/> class.
        /// </summary>
        /// <param name="table">The table.</param>
        public MultiSystemColorViewModel(ITableMultiSystemColor table)
            : base(table)
        {
            // Existing entries are added straight to the collection here. The constructor runs
            // before binding, so the UI-thread helper is not needed.
            this.InternalItems = new AsyncObservableCollection<IMultiSystemColorItemViewModel>();

            this.DataTable.ForEach(item => this.InternalItems.Add(new MultiSystemColorItemViewModel(this.DataTable, item)));
        }

        /// <summary>
        /// Raises event of sub class.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>chosen item.</returns>
        protected override IMultiSystemColorItemViewModel OnItemAdded(Key16 key)
        {
            var item = this.DataTable.Get(key);

            IMultiSystemColorItemViewModel returnValue;

            // This is the same duplicate guard as in the jacquard view model. A key already listed
            // returns its existing item.
            if (!this.InternalItems.Any(itm => itm.Key.Equals(key)))
            {
                returnValue = new MultiSystemColorItemViewModel(this.DataTable, item);

                Factory.AddSyncToUiThread(this.InternalItems, returnValue);
            }
            else
            {
                returnValue = this.InternalItems.First(itm => itm.Key.Equals(key));
            }

            return returnValue;
        }

        /// <summary>
        /// Sets the base information.
        /// </summary>
        protected override void SetBaseInformation()
        {
            // The display name uses the find-and-replace dialog's translation key.
            this.DisplayName = TranslationManager.Translation["PatternColor_NeedleDataFindReplaceDialog"].ToString();
        }
    }
}
