namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.UI;
	using Lanvemex.Translation;

	/// <summary>
	/// Shape narrowing look item
	/// </summary>
	public class ShapeNarrowingLookItemViewModel : StaticRepositoryItem<ShapeNarrowingLook>, IShapeNarrowingLookItemViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ShapeNarrowingLookItemViewModel(ShapeNarrowingLook shapeElementType) 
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
            // Key starts empty; only Underlying and Overlying map to labels, any other value is
            // looked up with an empty key.
            string key = string.Empty;
            switch (Value)
            {
                case ShapeNarrowingLook.Underlying:
                    key = "NarrowLookBelowWidthLineEditLabel";
                    break;
                case ShapeNarrowingLook.Overlying:
                    key = "NarrowLookAboveWidthLineEditLabel";
                    break;
            }
			DisplayText = TranslationManager.Translation[key].ToString();
		}

		/// <summary>
		/// Set the Indicator icon
		/// </summary>
		protected override sealed void SetIndicator()
        {
            // Values other than the two cases leave IndicatorIconResource unchanged from whatever
            // the base class holds.
            switch (this.Value)
            {
                case ShapeNarrowingLook.Underlying:
                    IndicatorIconResource = "NarrowLookBelow16";
                    break;
                case ShapeNarrowingLook.Overlying:
                    IndicatorIconResource = "NarrowLookAbove16";
                    break;
            }
        }
    }
}
