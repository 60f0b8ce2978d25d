using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents the view model item of the sintral instruction position.
    /// </summary>
    /// <seealso cref="StaticRepositoryItem{SintralInstructionPosition}" />
    /// <seealso cref="ISintralInstructionPositionItemViewModel" />
    public class SintralInstructionPositionItemViewModel : StaticRepositoryItem<SintralInstructionPosition>, ISintralInstructionPositionItemViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SintralInstructionPositionItemViewModel"/> class.
        /// </summary>
        /// <param name="sintralInstructionPosition">The sintral instruction position.</param>
        public SintralInstructionPositionItemViewModel(SintralInstructionPosition sintralInstructionPosition)
        {
            // Value is set first because SetDisplayName switches on it.
            this.Value = sintralInstructionPosition;
            this.SetDisplayName();
            this.SetIndicator();
        }

        /// <summary>
        /// Sets the display name.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            // AllOfRow has no case below, so its entry is looked up with the empty key.
            string key = string.Empty;

            switch (this.Value)
            {
                case SintralInstructionPosition.AtEnd:
                    {
                        key = "Tables_SintralFunctionTableControl_PositionAtEnd";
                        break;
                    }
                case SintralInstructionPosition.AtStart:
                    {
                        key = "Tables_SintralFunctionTableControl_PositionAtStart";
                        break;
                    }
                case SintralInstructionPosition.AtStartAndEnd:
                    {
                        key = "Tables_SintralFunctionTableControl_PositionAtStartAndEnd";
                        break;
                    }
            }

            // The text is read once when the item is created.
            this.DisplayText = this.Translation[key].ToString();
        }

        /// <summary>
        /// Sets the indicator.
        /// </summary>
        protected sealed override void SetIndicator()
        {
        }
    }
}
