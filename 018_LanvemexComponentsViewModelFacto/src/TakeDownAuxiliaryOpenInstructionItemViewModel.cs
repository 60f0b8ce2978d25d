/*
 * Wraps a nullable TakeDownAuxiliaryOpenInstruction value as a list item whose display text and
 * indicator text are both looked up in the translation table. The constructor stores the value and
 * then calls SetDisplayName and SetIndicator, each of which switches on it separately to pick a
 * key.
 */
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents the view model item for the auxiliary take down open instruction.
    /// </summary>
    /// <seealso cref="StaticRepositoryItem{TakeDownAuxiliaryOpenInstruction}" />
    /// <seealso cref="ITakeDownAuxiliaryOpenInstructionItemViewModel" />
    public class TakeDownAuxiliaryOpenInstructionItemViewModel : StaticRepositoryItem<TakeDownAuxiliaryOpenInstruction?>, ITakeDownAuxiliaryOpenInstructionItemViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TakeDownAuxiliaryOpenInstructionItemViewModel"/> class.
        /// </summary>
        /// <param name="takeDownAuxiliaryOpenInstruction">The auxiliary take down instruction.</param>
        public TakeDownAuxiliaryOpenInstructionItemViewModel(TakeDownAuxiliaryOpenInstruction? takeDownAuxiliaryOpenInstruction)
        {
            // Must come before the two calls below, since both switch on Value.
            this.Value = takeDownAuxiliaryOpenInstruction;
            this.SetDisplayName();
            this.SetIndicator();
        }

        /// <summary>
        /// Sets the display name.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            // Null, or any value other than Open and Close, matches no case, so the key stays
            // empty and the empty key is what gets looked up.
            string key = string.Empty;

            switch (Value)
            {
                case TakeDownAuxiliaryOpenInstruction.Open:
                    {
                        key = "TakeDownAuxiliaryOpenInstruction_Open";
                        break;
                    }
                case TakeDownAuxiliaryOpenInstruction.Close:
                    {
                        key = "TakeDownAuxiliaryOpenInstruction_Close";
                        break;
                    }
            }

            // For example, Close selects "TakeDownAuxiliaryOpenInstruction_Close", and DisplayText
            // receives the translation stored under that key.
            this.DisplayText = this.Translation[key].ToString();
        }

        /// <summary>
        /// Sets the indicator.
        /// </summary>
        protected sealed override void SetIndicator()
        {
            // Uses the same keys as SetDisplayName, so IndicatorText ends up equal to DisplayText;
            // changing the key mapping in only one of the two methods makes them differ.
            string key = string.Empty;

            switch (Value)
            {
                case TakeDownAuxiliaryOpenInstruction.Open:
                    {
                        key = "TakeDownAuxiliaryOpenInstruction_Open";
                        break;
                    }
                case TakeDownAuxiliaryOpenInstruction.Close:
                    {
                        key = "TakeDownAuxiliaryOpenInstruction_Close";
                        break;
                    }
            }

            this.IndicatorText = this.Translation[key].ToString();
        }
    }
}
