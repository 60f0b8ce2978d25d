/*
 * Wraps a SintralExecutionDefinitionType as a list item with a translated DisplayText. It sets no
 * indicator. The constructor stores Value before calling SetDisplayName, which switches on it.
 */
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    public class SintralExecutionDefinitionTypeItemViewModel : StaticRepositoryItem<SintralExecutionDefinitionType>, ISintralExecutionDefinitionTypeItemViewModel
    {
        public SintralExecutionDefinitionTypeItemViewModel(SintralExecutionDefinitionType sintralExecutionDefinitionType)
        {
            this.Value = sintralExecutionDefinitionType;
            this.SetDisplayName();
            this.SetIndicator();
        }

        protected sealed override void SetDisplayName()
        {
            string resourceKeyDisplayText = string.Empty;

            // Each of the four listed values maps to "ExecuteFunction" followed by its member
            // name. Any other value keeps the empty key.
            switch (Value)
            {
                case SintralExecutionDefinitionType.Undefined:
                    resourceKeyDisplayText = "ExecuteFunctionUndefined";
                    break;
                case SintralExecutionDefinitionType.BeforeStroke:
                    resourceKeyDisplayText = "ExecuteFunctionBeforeStroke";
                    break;
                case SintralExecutionDefinitionType.AfterStroke:
                    resourceKeyDisplayText = "ExecuteFunctionAfterStroke";
                    break;
                case SintralExecutionDefinitionType.BeforeSystem:
                    resourceKeyDisplayText = "ExecuteFunctionBeforeSystem";
                    break;
                default:
                    break;
            }

            this.DisplayText = TranslationManager.Translation[resourceKeyDisplayText].ToString();
        }

        /// <summary>
        /// This is empty, so IndicatorText and the icon keep whatever the base class sets.
        /// </summary>
        protected sealed override void SetIndicator()
        {

        }
    }
}
