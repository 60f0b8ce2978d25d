/*
 * Wraps one ShapeSteppingDirection value as a selectable list item, turning it into a translated
 * display text and an indicator icon resource name. The constructor stores the value and then
 * calls SetDisplayName and SetIndicator, both of which switch on that stored value, so the value
 * has to be set first.
 */
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents the shape stepping direction view model item.
    /// </summary>
    /// <seealso cref="StaticRepositoryItem{ShapeSteppingDirection}" />
    /// <seealso cref="IShapeSteppingDirectionItemViewModel" />
    public class ShapeSteppingDirectionItemViewModel : StaticRepositoryItem<ShapeSteppingDirection>, IShapeSteppingDirectionItemViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeSteppingDirectionItemViewModel"/> class.
        /// </summary>
        /// <param name="shapeSteppingDirection">The shape stepping direction.</param>
        public ShapeSteppingDirectionItemViewModel(ShapeSteppingDirection shapeSteppingDirection)
        {
            // Assigned before the two setter calls below because both read Value; calling them
            // earlier would map whatever Value held before.
            this.Value = shapeSteppingDirection;
            this.SetDisplayName();
            this.SetIndicator();
        }

        /// <summary>
        /// Sets the display name.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            // A value that matches none of the three cases leaves the key empty, and that empty
            // key is still passed to the translation lookup.
            string key = string.Empty;

            switch (Value)
            {
                case ShapeSteppingDirection.Automatic:
                    {
                        key = "ShapeSteppingDirection_Automatic";
                        break;
                    }
                case ShapeSteppingDirection.ToLeft:
                    {
                        key = "ShapeSteppingDirection_ToLeft";
                        break;
                    }
                case ShapeSteppingDirection.ToRight:
                    {
                        key = "ShapeSteppingDirection_ToRight";
                        break;
                    }
            }

            // For example, ToLeft selects "ShapeSteppingDirection_ToLeft", and the translated text
            // stored under that key becomes DisplayText.
            this.DisplayText = Lanvemex.Translation.TranslationManager.Translation[key].ToString();
        }

        /// <summary>
        /// Sets the indicator.
        /// </summary>
        protected sealed override void SetIndicator()
        {
            // All three cases assign the same icon resource name; a value matching no case leaves
            // IndicatorIconResource unchanged.
            switch (Value)
            {
                case ShapeSteppingDirection.Automatic:
                    {
                        this.IndicatorIconResource = "Dummy16";
                        break;
                    }
                case ShapeSteppingDirection.ToLeft:
                    {
                        this.IndicatorIconResource = "Dummy16";
                        break;
                    }
                case ShapeSteppingDirection.ToRight:
                    {
                        this.IndicatorIconResource = "Dummy16";
                        break;
                    }
            }
        }
    }
}
