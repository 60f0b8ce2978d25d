/*
 * Wraps one ShapeOverlapWidthWidening value as a list item. Its label comes from the same Cover
 * translation keys as the narrowing item, and its indicator is an aqua mark with "A", "1" or "2".
 * Value is set before both setup calls because each switches on it.
 */
namespace Lanvemex.Components.ViewModelFactory
{
	using System.Windows.Media;
	using Lanvemex.Components.Data.PatternData.Shape;
	using Lanvemex.Components.UI;
	using Lanvemex.Translation;

	/// <summary>
	/// Shape overlap width widening item
	/// </summary>
	public class ShapeOverlapWidthWideningItemViewModel : StaticRepositoryItem<ShapeOverlapWidthWidening>, IShapeOverlapWidthWideningItemViewModel
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ShapeOverlapWidthWideningItemViewModel(ShapeOverlapWidthWidening shapeOverlapWidthWidening)
		{
			Value = shapeOverlapWidthWidening;

			SetDisplayName();
			SetIndicator();
		}

		/// <summary>
		/// Set Display name.
		/// </summary>
		protected override sealed void SetDisplayName()
		{
			// Only Automatic, One and Two map to a key; any other value keeps the empty key.
			string key = string.Empty;
			switch (Value)
			{
				case ShapeOverlapWidthWidening.Automatic:
					key = "CoverAutomatic";
					break;
				case ShapeOverlapWidthWidening.One:
					key = "CoverOne";
					break;
				case ShapeOverlapWidthWidening.Two:
					key = "CoverTwo";
					break;
			}

			DisplayText = TranslationManager.Translation[key].ToString();
		}

		/// <summary>
		/// Set the Indicator icon
		/// </summary>
		protected override sealed void SetIndicator()
		{
			// Aqua is applied for every value, even one the switch below does not match.
			IndicatorColor = Colors.Aqua;
			switch (Value)
			{
				case ShapeOverlapWidthWidening.Automatic:
					IndicatorText = "A";
					break;
				case ShapeOverlapWidthWidening.One:
					IndicatorText = "1";
					break;
				case ShapeOverlapWidthWidening.Two:
					IndicatorText = "2";
					break;
			}
		}
	}
}
