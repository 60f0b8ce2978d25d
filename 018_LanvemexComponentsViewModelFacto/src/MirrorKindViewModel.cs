/*
 * Offers the two mirror choices, NotMirrored first and Mirrored second, as item view models.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.UI;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    public class MirrorKindViewModel : StaticRepository<IMirrorKindItemViewModel, MirrorKind?>, IMirrorKindViewModel
    {
        public MirrorKindViewModel()
        {
            InternalItems = new AsyncObservableCollection<IMirrorKindItemViewModel>();

            InternalItems.Add(CreateNewItem(MirrorKind.NotMirrored));
            InternalItems.Add(CreateNewItem(MirrorKind.Mirrored));
        }

        internal sealed override IMirrorKindItemViewModel CreateNewItem(MirrorKind? value)
        {
            // Reading .Value on a null nullable throws InvalidOperationException.
            return new MirrorKindItemViewModel(value.Value);
        }

        protected override void SetBaseInformation()
        {
        }
    }
}
