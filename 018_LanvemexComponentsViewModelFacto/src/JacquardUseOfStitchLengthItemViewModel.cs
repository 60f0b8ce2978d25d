/*
 * Wraps one JacquardUseOfStitchLength value as a list entry with a translated label and an
 * untranslated indicator text. The constructor stores its argument, named jacquardUseColors, as
 * Value before SetDisplayName and SetIndicator read it.
 */
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents a <see cref="JacquardUseOfStitchLength"/> in a static repository.
    /// </summary>
    public class JacquardUseOfStitchLengthItemViewModel : StaticRepositoryItem<JacquardUseOfStitchLength>, IJacquardUseOfStitchLengthItemViewModel
    {
        #region Construct

        public JacquardUseOfStitchLengthItemViewModel(JacquardUseOfStitchLength jacquardUseColors)
        {
            Value = jacquardUseColors;

            SetDisplayName();
            SetIndicator();
        }

        protected sealed override void SetDisplayName()
        {
            string translationId = string.Empty;
            // FromPattern, FromKe and UserDefined each have a literal key of the form
            // JacquardUseOfStitchLength_ followed by the member name. Adding a member needs a new
            // case and a translation entry.
            switch (Value)
            {
                case JacquardUseOfStitchLength.FromPattern:
                    translationId = "JacquardUseOfStitchLength_FromPattern";
                    break;
                case JacquardUseOfStitchLength.FromKe:
                    translationId = "JacquardUseOfStitchLength_FromKe";
                    break;
                case JacquardUseOfStitchLength.UserDefined:
                    translationId = "JacquardUseOfStitchLength_UserDefined";
                    break;
            }

            DisplayText = Lanvemex.Translation.TranslationManager.Translation[translationId].ToString();
        }

        protected sealed override void SetIndicator()
        {
            // The indicator is the member name written as a literal, for example "FromKe" for
            // FromKe, so it does not change with the language. Any other value leaves
            // IndicatorText as it was.
            switch (Value)
            {
                case JacquardUseOfStitchLength.FromPattern:
                    IndicatorText = "FromPattern";
                    break;
                case JacquardUseOfStitchLength.FromKe:
                    IndicatorText = "FromKe";
                    break;
                case JacquardUseOfStitchLength.UserDefined:
                    IndicatorText = "UserDefined";
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
