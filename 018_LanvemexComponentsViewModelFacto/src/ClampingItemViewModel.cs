/*
 * Wraps one Clamp value as a selectable list entry that shows a translated label and either an
 * icon key or, for the two row-count options, an editable number. The constructor sets the number
 * bounds, resets NumericValue to 0 and stores the value. It then calls SetDisplayName and
 * SetIndicator, which both switch on Value. The order matters because SetIndicator sets
 * HasAdditionalValue and raises NumericValue to 1 for ClampAfterDesignRows and
 * ClampAfterTechnicRows, so a reset placed after it would start those entries at 0.
 */
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    public class ClampingItemViewModel : NumericStaticRepositoryItem<Clamp>, IClampingItemViewModel
    {
        #region Construct

        public ClampingItemViewModel(Clamp clamp)
        {
            // Bounds for the editable row count that the design-row and technic-row clamp
            // entries expose.
            Minimum = 1;
            Maximum = 999;

            NumericValue = 0;

            Value = clamp;

            SetDisplayName();
            SetIndicator();
        }

        protected sealed override void SetDisplayName()
        {
            string translationId = string.Empty;
            // Maps each Clamp value to its own literal translation key, so adding a Clamp member
            // needs a new case here and a matching translation entry.
            switch (Value)
            {
                case Clamp.Automatic:
                    translationId = "YarnCarrierDialog_FPM_ClampAfterUse";
                    break;
                case Clamp.Clamp:
                    translationId = "YarnCarrierDialog_FPM_ClampImmediately";
                    break;
                case Clamp.ClampAfterDesignRows:
                    translationId = "YarnCarrierDialog_FPM_ClampInXRows";
                    break;
                case Clamp.NotClamp:
                    translationId = "YarnCarrierDialog_FPM_DoNotClamp";
                    break;
                case Clamp.ClampEndPattern:
                    translationId = "YarnCarrierDialog_FPM_ClampAtPatternEnd";
                    break;
                case Clamp.ClampOnStartEnd:
                    translationId = "YarnCarrierDialog_FPM_ClampOnStartEnd";
                    break;
                case Clamp.ClampAfterTechnicRows:
                    translationId = "YarnCarrierDialog_FPM_ClampInXTechnicRows";
                    break;
            }

            // The key is looked up through TranslationManager.Translation, and the string form of
            // the result becomes the shown label.
            DisplayText = TranslationManager.Translation[translationId].ToString();
        }

        protected sealed override void SetIndicator()
        {
            switch (Value)
            {
                case Clamp.Automatic:
                    IndicatorIconResource = "AutomaticValue16";
                    break;
                case Clamp.Clamp:
                    IndicatorIconResource = "ClampImmediate16";
                    break;
                // The two row-based options set no icon. Instead they flag an extra numeric input
                // and start it at 1, the Minimum set in the constructor.
                case Clamp.ClampAfterDesignRows:
                    HasAdditionalValue = true;
                    NumericValue = 1;
                    break;
                case Clamp.NotClamp:
                    IndicatorIconResource = "DoNothing16";
                    break;
                case Clamp.ClampEndPattern:
                    IndicatorIconResource = "ClampAtPatternEnd16";
                    break;
                case Clamp.ClampOnStartEnd:
                    IndicatorIconResource = "Dummy16";
                    break;
                case Clamp.ClampAfterTechnicRows:
                    HasAdditionalValue = true;
                    NumericValue = 1;
                    break;
            }
        }
        #endregion
    }
}
