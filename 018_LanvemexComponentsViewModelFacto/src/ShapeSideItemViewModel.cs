using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents the view model item for the shape side.
    /// </summary>
    /// <seealso cref="StaticRepositoryItem{ShapeSide}" />
    /// <seealso cref="IShapeSideItemViewModel" />
    public class ShapeSideItemViewModel : StaticRepositoryItem<ShapeSide>, IShapeSideItemViewModel
    {
        /// <summary>
        /// The tool tip text.
        /// </summary>
        private string toolTipText;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeSideItemViewModel"/> class.
        /// </summary>
        /// <param name="shapeSide">The shape side.</param>
        public ShapeSideItemViewModel(ShapeSide shapeSide)
        {
            // Value is assigned first because both SetDisplayName and SetIndicator read it.
            this.Value = shapeSide;
            this.SetDisplayName();
            this.SetIndicator();
        }       

        /// <summary>
        /// Gets or sets the tool tip text.
        /// </summary>
        /// <value>The tool tip text.</value>
        public string ToolTipText
        {
            get
            {
                return toolTipText;
            }
            set
            {
                // The notification is sent only on an actual change of the tooltip text.
                if (this.ToolTipText != value)
                {
                    toolTipText = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Sets the display name.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            // Values other than Left and Right keep the empty keys and are looked up with them.
            string key = string.Empty;
            string toolTipKey = string.Empty;

            switch (Value)
            {
                case ShapeSide.Left:
                    {
                        // Display text and tooltip use separate keys, so the list entry and its
                        // tooltip can differ.
                        key = "ShapeMarksTable_ComboBoxItem_AlignmentLeft";
                        toolTipKey = "ShapeMarksTable_Tooltip_AlignmentLeft";
                        break;
                    }
                case ShapeSide.Right:
                    {
                        key = "ShapeMarksTable_ComboBoxItem_AlignmentRight";
                        toolTipKey = "ShapeMarksTable_Tooltip_AlignmentRight";
                        break;
                    }
            }

            // Texts are resolved once when the item is created and are not refreshed afterwards.
            this.DisplayText = TranslationManager.Translation[key].ToString();
            ToolTipText = TranslationManager.Translation[toolTipKey].ToString();
        }

        /// <summary>
        /// Sets the indicator.
        /// </summary>
        protected sealed override void SetIndicator()
        {
        }
    }
}
