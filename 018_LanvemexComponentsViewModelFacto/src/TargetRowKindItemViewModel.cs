using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents the item view model for the target row kind.
    /// </summary>
    /// <seealso cref="StaticRepositoryItem{TargetRowKind}" />
    /// <seealso cref="ITargetRowKindItemViewModel" />
    public class TargetRowKindItemViewModel : StaticRepositoryItem<TargetRowKind>, ITargetRowKindItemViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TargetRowKindItemViewModel"/> class.
        /// </summary>
        /// <param name="targetRowKind">The target row kind.</param>
        public TargetRowKindItemViewModel(TargetRowKind targetRowKind)
        {
            // Value is set before SetDisplayName reads it.
            this.Value = targetRowKind;
            this.SetDisplayName();
            this.SetIndicator();
        }

        /// <summary>
        /// Sets the display name.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            // An unmapped row kind keeps the empty key.
            string key = string.Empty;

            switch (Value)
            {
                case TargetRowKind.All:
                    {
                        key = "AllRowItem";
                        break;
                    }
                case TargetRowKind.Last:
                    {
                        key = "LastSpecificRowItem";
                        break;
                    }
                case TargetRowKind.Specific:
                    {
                        key = "SpecificRowItem";
                        break;
                    }
            }

            // The text is read once at construction.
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
