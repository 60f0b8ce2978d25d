/*
 * Describes one KnittingRangeEnd value as a list item. It fills DisplayText and IndicatorText from
 * translation keys built from the value. Both methods use the same rule: Cut has fixed keys and
 * the other four values build keys from their names.
 */
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    public class KnittingRangeEndItemViewModel : StaticRepositoryItem<KnittingRangeEnd>, IKnittingRangeEndItemViewModel
    {

        public KnittingRangeEndItemViewModel(KnittingRangeEnd isKnittingOut)
        {
            Value = isKnittingOut;
            SetDisplayName();
            SetIndicator();
        }

        protected sealed override void SetDisplayName()
        {
            switch (Value)
            {
                // Cut uses fixed keys with "CutRow" instead of its own name, so it cannot share
                // the name-based rule below.
                case KnittingRangeEnd.Cut:
                    DisplayText = TranslationManager.Translation["KnittingRangeEnd_CutRow_DisplayText"].ToString();
                    break;

                case KnittingRangeEnd.Literal:
                case KnittingRangeEnd.Pattern:
                case KnittingRangeEnd.StroqeNumbers:
                case KnittingRangeEnd.StroqeRows:
                    // For example, StroqeRows gives the key
                    // "KnittingRangeEnd_StroqeRows_DisplayText". Any value not listed leaves
                    // DisplayText unchanged.
                    string displayText = "KnittingRangeEnd_" + Value + "_DisplayText";
                    DisplayText = TranslationManager.Translation[displayText].ToString();
                    break;
            }
        }

        protected sealed override void SetIndicator()
        {
            switch (Value)
            {
                case KnittingRangeEnd.Cut:
                    IndicatorText = TranslationManager.Translation["KnittingRangeEnd_CutRow_IndicatorText"].ToString();
                    break;

                case KnittingRangeEnd.Literal:
                case KnittingRangeEnd.Pattern:
                case KnittingRangeEnd.StroqeNumbers:
                case KnittingRangeEnd.StroqeRows:
                    string indicatorText = "KnittingRangeEnd_" + Value + "_IndicatorText";
                    IndicatorText = TranslationManager.Translation[indicatorText].ToString();
                    break;
            }
        }
    }
}
