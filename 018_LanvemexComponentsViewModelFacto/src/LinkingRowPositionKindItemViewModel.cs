/*
 * Wraps a LinkingRowPositionKind as a list item. Its DisplayText comes from a translation key
 * chosen for each position, and its IndicatorText comes from one shared key. The constructor sets
 * Value before both methods because they read it.
 */
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    public class LinkingRowPositionKindItemViewModel : StaticRepositoryItem<LinkingRowPositionKind>, ILinkingRowPositionKindItemViewModel
    {
        public LinkingRowPositionKindItemViewModel(LinkingRowPositionKind linkingRowPositionKind)
        {
            Value = linkingRowPositionKind;
            SetDisplayName();
            SetIndicator();
        }

        protected sealed override void SetDisplayName()
        {
            var resId = string.Empty;

            // Each listed value maps to "SingleShapeTypeItemVM_" followed by the member's own
            // name, for example Penultimate gives "SingleShapeTypeItemVM_Penultimate". A value
            // that is not listed keeps the empty key.
            switch (Value)
            {
                case LinkingRowPositionKind.None:
                    resId = "SingleShapeTypeItemVM_None";
                    break;
                case LinkingRowPositionKind.Last:
                    resId = "SingleShapeTypeItemVM_Last";
                    break;
                case LinkingRowPositionKind.Penultimate:
                    resId = "SingleShapeTypeItemVM_Penultimate";
                    break;
                case LinkingRowPositionKind.Antepenultimate:
                    resId = "SingleShapeTypeItemVM_Antepenultimate";
                    break;
                case LinkingRowPositionKind.FirstAndLast:
                    resId = "SingleShapeTypeItemVM_FirstAndLast";
                    break;
                case LinkingRowPositionKind.SecondAndPenultimate:
                    resId = "SingleShapeTypeItemVM_SecondAndPenultimate";
                    break;
                case LinkingRowPositionKind.ThirdAndAntepenultimate:
                    resId = "SingleShapeTypeItemVM_ThirdAndAntepenultimate";
                    break;
            }

            this.DisplayText = TranslationManager.Translation[resId].ToString();
        }


        /// <summary>
        /// The key does not depend on Value, so every position item gets the same IndicatorText.
        /// </summary>
        protected sealed override void SetIndicator()
        {
            var indicatorProviderId = string.Empty;

            this.IndicatorText = TranslationManager.Translation[indicatorProviderId].ToString();
        }
    }
}
