/*
 * Wraps a MirrorKind as a list item. NotMirrored and Mirrored each get a translated DisplayText, a
 * translated IndicatorText and an icon name. Other values keep empty keys and leave the icon
 * unchanged.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    public class MirrorKindItemViewModel : StaticRepositoryItem<MirrorKind?>, IMirrorKindItemViewModel
    {
        public MirrorKindItemViewModel(MirrorKind mirrorKind)
        {
            Value = mirrorKind;
            SetDisplayName();
            SetIndicator();
        }

        protected sealed override void SetDisplayName()
        {
            string displayTextId = string.Empty;

            switch (Value)
            {
                case MirrorKind.NotMirrored:
                    displayTextId = "KnittingElementVariant_NotMirroredInfo";
                    break;
                case MirrorKind.Mirrored:
                    displayTextId = "KnittingElementVariant_MirroredInfo";
                    break;
                default:
                    break;
            }

            DisplayText = TranslationManager.Translation[displayTextId].ToString();
        }


        protected sealed override void SetIndicator()
        {
            string displayTextId = string.Empty;

            // The indicator uses the short keys without the "Info" suffix, while the display text
            // uses the "Info" keys. The icon and the indicator text are set together in each case.
            switch (Value)
            {
                case MirrorKind.NotMirrored:
                    IndicatorIconResource = "NonMirrorKnittingElementVariant16";
                    displayTextId = "KnittingElementVariant_NotMirrored";
                    break;
                case MirrorKind.Mirrored:
                    IndicatorIconResource = "MirrorVerticalKnittingElementVariant16";
                    displayTextId = "KnittingElementVariant_Mirrored";
                    break;
                default:
                    break;
            }

            IndicatorText = TranslationManager.Translation[displayTextId].ToString();
        }
    }
}
