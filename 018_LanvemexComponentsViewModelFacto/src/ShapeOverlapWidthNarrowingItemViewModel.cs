/*
 * Turns one ShapeOverlapWidthNarrowing value, which may be null, into a list item with a
 * translated label and a short indicator. The indicator is an aqua mark carrying "A" for
 * Automatic, or the digit of the count for One to Six. The constructor stores the value first
 * because both SetDisplayName and SetIndicator switch on it. A null value matches no case: its key
 * stays empty, and its indicator keeps the aqua color with no text assigned.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using System.Windows.Media;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.UI;
	using Lanvemex.Translation;

	/// <summary>
	/// Shape overlap width narrowing item
	/// </summary>
	public class ShapeOverlapWidthNarrowingItemViewModel : StaticRepositoryItem<ShapeOverlapWidthNarrowing?>, IShapeOverlapWidthNarrowingItemViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ShapeOverlapWidthNarrowingItemViewModel(ShapeOverlapWidthNarrowing? shapeElementType) 
        {
            Value = shapeElementType;

            SetDisplayName();
            SetIndicator();
        }

        /// <summary>
        /// Set Display name.
        /// </summary>
        protected override sealed void SetDisplayName()
        {
            string key = string.Empty;
            // Null is handled by skipping the switch, which leaves the key empty; the lookup below
            // still runs.
            if (Value != null)
            {
                switch (Value)
                {
                    case ShapeOverlapWidthNarrowing.Automatic:
                        key = "CoverAutomatic";
                        break;
                    case ShapeOverlapWidthNarrowing.One:
                        key = "CoverOne";
                        break;
                    case ShapeOverlapWidthNarrowing.Two:
                        key = "CoverTwo";
                        break;
                    case ShapeOverlapWidthNarrowing.Three:
                        key = "CoverThree";
                        break;
                    case ShapeOverlapWidthNarrowing.Four:
                        key = "CoverFour";
                        break;
                    case ShapeOverlapWidthNarrowing.Five:
                        key = "CoverFive";
                        break;
                    case ShapeOverlapWidthNarrowing.Six:
                        key = "CoverSix";
                        break;
                }
            }
			// For example, Three selects "CoverThree", and DisplayText becomes whatever the
			// translation table holds for that key.
			DisplayText = TranslationManager.Translation[key].ToString();
		}

        /// <summary>
        /// Set the Indicator icon
        /// </summary>
        protected override sealed void SetIndicator()
        {
            // The color is set before the null check, so even a null value gets the aqua
            // indicator.
            this.IndicatorColor = Colors.Aqua;
            // Text is only assigned for the seven named members; null or any other value leaves
            // IndicatorText as it was before this call.
            if (Value != null)
            {
                switch (Value)
                {
                    case ShapeOverlapWidthNarrowing.Automatic:
                        this.IndicatorText = "A";
                        break;
                    case ShapeOverlapWidthNarrowing.One:
                        this.IndicatorText = "1";
                        break;
                    case ShapeOverlapWidthNarrowing.Two:
                        this.IndicatorText = "2";
                        break;
                    case ShapeOverlapWidthNarrowing.Three:
                        this.IndicatorText = "3";
                        break;
                    case ShapeOverlapWidthNarrowing.Four:
                        this.IndicatorText = "4";
                        break;
                    case ShapeOverlapWidthNarrowing.Five:
                        this.IndicatorText = "5";
                        break;
                    case ShapeOverlapWidthNarrowing.Six:
                        this.IndicatorText = "6";
                        break;
                }
            }
        }
    }
}
