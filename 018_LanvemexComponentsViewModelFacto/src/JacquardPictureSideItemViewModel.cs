/*
 * Wraps one JacquardPictureSide value as a list entry with a translated label and a fixed English
 * indicator text. The constructor stores the value, then SetDisplayName and SetIndicator each
 * switch on it to produce their own text, and nothing else ties the two together.
 */
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents a <see cref="JacquardPictureSide"/> in a static repository.
    /// </summary>
    public class JacquardPictureSideItemViewModel : StaticRepositoryItem<JacquardPictureSide>, IJacquardPictureSideItemViewModel
    {
        #region Construct

        public JacquardPictureSideItemViewModel(JacquardPictureSide jacquardUseColors)
        {
            Value = jacquardUseColors;

            SetDisplayName();
            SetIndicator();
        }

        protected sealed override void SetDisplayName()
        {
            string translationId = string.Empty;
            // Each member has its own literal key of the form JacquardPictureSide_ followed by the
            // member name, so a new member needs a case here and a translation entry.
            switch (Value)
            {
                case JacquardPictureSide.Front:
                    translationId = "JacquardPictureSide_Front";
                    break;
                case JacquardPictureSide.Back:
                    translationId = "JacquardPictureSide_Back";
                    break;
                case JacquardPictureSide.FrontAndBack:
                    translationId = "JacquardPictureSide_FrontAndBack";
                    break;
            }

            DisplayText = Lanvemex.Translation.TranslationManager.Translation[translationId].ToString();

        }

        protected sealed override void SetIndicator()
        {
            // The indicator texts are literal strings, not translation lookups, so they stay the
            // same whatever the language. Any other value leaves IndicatorText unchanged.
            switch (Value)
            {
                case JacquardPictureSide.Front:
                    IndicatorText = "Front";
                    break;
                case JacquardPictureSide.Back:
                    IndicatorText = "Back";
                    break;
                case JacquardPictureSide.FrontAndBack:
                    IndicatorText = "Front and Back";
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
