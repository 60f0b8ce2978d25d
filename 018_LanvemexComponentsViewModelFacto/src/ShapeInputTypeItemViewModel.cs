/*
 * Wraps one ShapeInputType value as a repository item with a translated display text. The
 * constructor sets Value and then runs SetDisplayName and SetIndicator, which both switch on it.
 * Steps, Stitches, Lines and HandKnitting each map to an InputFormat…DiaNewBoxItem key, read
 * through TranslationManager.Translation.
 */
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// ViewModel for shape input types.
    /// </summary>
    public class ShapeInputTypeItemViewModel : StaticRepositoryItem<ShapeInputType>, IShapeInputTypeItemViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeInputTypeItemViewModel" /> class.
        /// </summary>
        /// <param name="shapeElementType">The shape input type.</param>
        public ShapeInputTypeItemViewModel(ShapeInputType shapeElementType)
        {
            // Value is set before the overrides because both switch on it.
            Value = shapeElementType;
            SetDisplayName();
            SetIndicator();
        }

        /// <summary>
        /// Sets the display name.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            // A value without a case keeps this empty key and still reaches the lookup.
            string resDisplayName = string.Empty;
            switch (Value)
            {
                case ShapeInputType.Steps:
                    // For example, Steps selects InputFormatStepDiaNewBoxItem, and its translated
                    // ToString result becomes DisplayText.
                    resDisplayName = @"InputFormatStepDiaNewBoxItem";
                    break;
                case ShapeInputType.Stitches:
                    resDisplayName = @"InputFormatStitchDiaNewBoxItem";
                    break;
                case ShapeInputType.Lines:
                    resDisplayName = @"InputFormatLineDiaNewBoxItem";
                    break;
                case ShapeInputType.HandKnitting:
                    resDisplayName = @"InputFormatHandknittingDiaNewBoxItem";
                    break;
            }

            DisplayText = TranslationManager.Translation[resDisplayName].ToString();
        }

        /// <summary>
        /// Sets the indicator based on the shape input type.
        /// </summary>
        protected sealed override void SetIndicator()
        {
            // Every case only breaks, so no input type assigns IndicatorIconResource here.
            switch (Value)
            {
                case ShapeInputType.Steps:
                    {
                        break;
                    }

                case ShapeInputType.Stitches:
                    {
                        break;
                    }

                case ShapeInputType.Lines:
                    {
                        break;
                    }
                case ShapeInputType.HandKnitting:
                    break;
            }
        }
    }
}
