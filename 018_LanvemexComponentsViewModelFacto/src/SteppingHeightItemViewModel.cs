using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents the stepping height view model item.
    /// </summary>
    /// <seealso cref="StaticRepositoryItem{SteppingHeight}" />
    /// <seealso cref="ISteppingHeightItemViewModel" />
    public class SteppingHeightItemViewModel : StaticRepositoryItem<SteppingHeight>, ISteppingHeightItemViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SteppingHeightItemViewModel"/> class.
        /// </summary>
        /// <param name="steppingHeight">The stepping height.</param>
        public SteppingHeightItemViewModel(SteppingHeight steppingHeight)
        {
            // Value is assigned before the key is built from it.
            this.Value = steppingHeight;
            this.SetDisplayName();
            this.SetIndicator();
        }
        /// <summary>
        /// Sets the display name.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            // The key is built from the enum member's name, so renaming a member changes the key;
            // for a member named X the key is "EnumToString_SteppingHeight_X".
            string key = "EnumToString_SteppingHeight_" + this.Value;
            // The text is fixed at construction.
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
