/*
 * Builds the fixed list of ShapeInputUnit choices. The constructor creates the item collection,
 * then walks every member returned by Enum.GetValues and adds one item per member through
 * CreateNewItem. The list therefore follows Enum.GetValues order, which is ascending underlying
 * value. The repository's own caption comes from a translation lookup in SetBaseInformation.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.UI;
    using Lanvemex.Translation;
    using System;

	/// <summary>
	/// ViewModel class for the <see cref="ShapeInputUnit"/> enum
	/// </summary>
	public class ShapeInputUnitViewModel : StaticRepository<IShapeInputUnitItemViewModel, ShapeInputUnit>, IShapeInputUnitViewModel
	{
        /// <summary>
        /// Constructor
        /// </summary>
        public ShapeInputUnitViewModel() : base()
        {
            // The collection must exist before the loop below adds to it.
            InternalItems = new AsyncObservableCollection<IShapeInputUnitItemViewModel>();

            foreach (ShapeInputUnit hsprShapeInputUnit in Enum.GetValues(typeof(ShapeInputUnit)))
            {
                InternalItems.Add(CreateNewItem(hsprShapeInputUnit));
            }
        }

        /// <summary>
        /// Creates a new item.
        /// </summary>
        internal override sealed IShapeInputUnitItemViewModel CreateNewItem(ShapeInputUnit value)
        {
            return new ShapeInputUnitItemViewModel(value);
        }

        /// <summary>
        /// Set the display name.
        /// </summary>
        protected override void SetBaseInformation()
        {
            DisplayName = TranslationManager.Translation["ShapeElementRasterViewModel"].ToString();
        }
    }
}
