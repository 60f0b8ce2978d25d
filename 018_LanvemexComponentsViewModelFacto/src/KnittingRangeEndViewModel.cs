/*
 * Builds the fixed list of KnittingRangeEnd choices. Each value is wrapped in an item view model
 * through CreateNewItem. SetBaseInformation sets the repository's DisplayName from a translation.
 */
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    public class KnittingRangeEndViewModel : StaticRepository<IKnittingRangeEndItemViewModel, KnittingRangeEnd>, IKnittingRangeEndViewModel
    {
        public KnittingRangeEndViewModel()
        {
            this.InternalItems = new AsyncObservableCollection<IKnittingRangeEndItemViewModel>();

            // The five values are added in a set order, so the list shows them in this order and
            // not in enum order.
            InternalItems.Add(CreateNewItem(KnittingRangeEnd.StroqeRows));
            InternalItems.Add(CreateNewItem(KnittingRangeEnd.StroqeNumbers));
            InternalItems.Add(CreateNewItem(KnittingRangeEnd.Cut));
            InternalItems.Add(CreateNewItem(KnittingRangeEnd.Literal));
            InternalItems.Add(CreateNewItem(KnittingRangeEnd.Pattern));
        }

        /// <summary>
        /// Create a new item used in internal repository.
        /// </summary>
        internal sealed override IKnittingRangeEndItemViewModel CreateNewItem(KnittingRangeEnd value)
        {
            return new KnittingRangeEndItemViewModel(value);
        }

        /// <summary>
        /// Set base data for this view model.
        /// </summary>
        protected override void SetBaseInformation()
        {
            DisplayName = TranslationManager.Translation["KnitOut_ControlDataFindReplaceDialog"].ToString();
        }
    }
}
