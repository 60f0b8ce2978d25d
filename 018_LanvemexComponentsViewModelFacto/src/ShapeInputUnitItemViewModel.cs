/*
 * Wraps one ShapeInputUnit value as a selectable list item. The constructor stores the value, then
 * derives a translated display text and runs the indicator step. Both steps read Value, so Value
 * must be assigned first. The cm and inch members each map to their own translation key.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.UI;
	using Lanvemex.Translation;

	/// <summary>
	/// Shape input unit item
	/// </summary>
	public class ShapeInputUnitItemViewModel : StaticRepositoryItem<ShapeInputUnit>, IShapeInputUnitItemViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ShapeInputUnitItemViewModel(ShapeInputUnit shapeInputUnit) 
        {
            Value = shapeInputUnit;

            SetDisplayName();
            SetIndicator();
        }

        /// <summary>
        /// Set Display name.
        /// </summary>
        protected override sealed void SetDisplayName()
        {
            // Any value other than cm or inch leaves this key empty, and the translation lookup
            // below still runs with it.
            string key = string.Empty;
            switch (Value)
            {
                case ShapeInputUnit.cm:
                    key = "InputFormatCMDiaNewBoxItem";
                    break;
                case ShapeInputUnit.inch:
                    key = "InputFormatInchDiaNewBoxItem";
                    break;
            }
			DisplayText = TranslationManager.Translation[key].ToString();
        }

        /// <summary>
        /// Set the Indicator icon
        /// </summary>
        protected override sealed void SetIndicator()
        {
            switch (this.Value)
            {
                case ShapeInputUnit.cm:
                    break;
                default:
                    break;
            }
        }
    }
}
