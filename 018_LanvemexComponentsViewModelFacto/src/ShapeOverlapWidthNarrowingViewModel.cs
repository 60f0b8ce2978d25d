/*
 * Lists every ShapeOverlapWidthNarrowing member as an item, in Enum.GetValues order. The
 * repository is typed on the nullable enum, but the constructor loop only yields declared members,
 * so every item it builds carries a non-null value. Null can reach an item only through a direct
 * CreateNewItem call.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.UI;
    using System;

	/// <summary>
	/// ViewModel class for the <see cref="ShapeOverlapWidthNarrowing"/> enum
	/// </summary>
	public class ShapeOverlapWidthNarrowingViewModel : StaticRepository<IShapeOverlapWidthNarrowingItemViewModel, ShapeOverlapWidthNarrowing?>, IShapeOverlapWidthNarrowingViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ShapeOverlapWidthNarrowingViewModel() : base()
        {
            InternalItems = new AsyncObservableCollection<IShapeOverlapWidthNarrowingItemViewModel>();

            // Each non-nullable member converts implicitly to the nullable parameter of
            // CreateNewItem.
            foreach (ShapeOverlapWidthNarrowing shapeElement in Enum.GetValues(typeof(ShapeOverlapWidthNarrowing)))
            {
                InternalItems.Add(CreateNewItem(shapeElement));
            }
        }

        /// <summary>
        /// Creates a new item.
        /// </summary>
        internal override sealed IShapeOverlapWidthNarrowingItemViewModel CreateNewItem(ShapeOverlapWidthNarrowing? value)
        {
            return new ShapeOverlapWidthNarrowingItemViewModel(value);
        }    

        /// <summary>
        /// Set the display name.
        /// </summary>
        protected override void SetBaseInformation()
        {
            DisplayName = Translation["ShapeOverlapWidthNarrowing"].ToString();
        }
    }
}
