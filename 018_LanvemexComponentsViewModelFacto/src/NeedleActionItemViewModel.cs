using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// View model to encapsulate info about knit action id.
    /// </summary>
    public class NeedleActionItemViewModel : StaticRepositoryItem<NeedleActionIds>, INeedleActionItemViewModel
    {
        private readonly TranslationCommandIds translationCommandId;

        /// <summary>
        /// The text and icon come from the caller instead of the enum value. Two actions can
        /// therefore share a NeedleActionIds value and still differ in text or icon.
        /// </summary>
        public NeedleActionItemViewModel(TranslationCommandIds translationCommandId, string iconResource, NeedleActionIds needleActionIds)
        {
            this.translationCommandId = translationCommandId;
            IndicatorIconResource = iconResource;
            NeedleActionIds = needleActionIds;
            this.SetDisplayName();
            this.SetIndicator();
        }

        /// <summary>
        /// The needle action id.
        /// </summary>
        public NeedleActionIds NeedleActionIds { get; }

        /// <summary>
        /// Set the display name.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            // Translated through a command id rather than a string key, unlike the other items
            // here.
            this.DisplayText = TranslationManager.GetTextById(translationCommandId);
        }

        /// <summary>
        /// Sets the indicator.
        /// </summary>
        protected sealed override void SetIndicator()
        {
        }
    }
}
