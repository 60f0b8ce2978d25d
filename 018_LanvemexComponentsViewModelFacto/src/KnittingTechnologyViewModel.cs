/*
 * Offers a choice of knitting technology. It fills its list with two item view models built
 * through CreateNewItem. The repository's value type is nullable, but the items themselves always
 * hold a real value.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.UI;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Offers AllNeedles then OneXOne. CreateNewItem needs a non-null value.
    /// </summary>
    public class KnittingTechnologyViewModel : StaticRepository<IKnittingTechnologyItemViewModel, Data.PatternData.KnittingTechnology?>, IKnittingTechnologyViewModel
    {
        public KnittingTechnologyViewModel()
        {
            InternalItems = new AsyncObservableCollection<IKnittingTechnologyItemViewModel>();

            InternalItems.Add(CreateNewItem(Data.PatternData.KnittingTechnology.AllNeedles));
            InternalItems.Add(CreateNewItem(Data.PatternData.KnittingTechnology.OneXOne));
        }

        internal sealed override IKnittingTechnologyItemViewModel CreateNewItem(Data.PatternData.KnittingTechnology? value)
        {
            // Reading .Value on a null nullable throws InvalidOperationException.
            return new KnittingTechnologyItemViewModel(value.Value);
        }

        protected override void SetBaseInformation()
        {
        }
    }
}
