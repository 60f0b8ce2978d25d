using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents the view model item for the shape mark line position.
    /// </summary>
    /// <seealso cref="StaticRepositoryItem{ShapeMarkLinePos}" />
    /// <seealso cref="IShapeMarkLinePosItemViewModel" />
    public class ShapeMarkLinePosItemViewModel : StaticRepositoryItem<ShapeMarkLinePos>, IShapeMarkLinePosItemViewModel
    {
        /// <summary>
        /// The tool tip text.
        /// </summary>
        private string toolTipText;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeMarkLinePosItemViewModel"/> class.
        /// </summary>
        /// <param name="shapeSide">The shape side.</param>
        public ShapeMarkLinePosItemViewModel(ShapeMarkLinePos shapeSide)
        {
            // Value must be set before the text is looked up, since SetDisplayName switches on it.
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
                // The change notification is raised only when the text really changes, so
                // assigning the same tooltip twice stays silent.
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
            // An enum value without a case keeps the empty key, and the lookup below then runs
            // with an empty key.
            string key = string.Empty;
            string toolTipKey = string.Empty;

            switch (Value)
            {
                case ShapeMarkLinePos.AtStartPosition:
                    {
                        key = "StartOnly_ReferenceItem";
                        // The tooltip reuses the display key, so the tooltip shows the same text
                        // as the entry itself.
                        toolTipKey = "StartOnly_ReferenceItem";
                        break;
                    }
                case ShapeMarkLinePos.AtEndPosition:
                    {
                        key = "EndOnly_ReferenceItem";
                        toolTipKey = "EndOnly_ReferenceItem";
                        break;
                    }
            }

            // Both texts are read once at construction; a later language switch does not update
            // them from here.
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
