/*
 * Builds the item list for ShapeOverlapWidthWidening once, in the constructor, adding one item per
 * member returned by Enum.GetValues (ordered by underlying value). CreateNewItem is where each
 * item is created, and SetBaseInformation gives the repository its translated caption.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.UI;
    using System;

	/// <summary>
	/// ViewModel class for the <see cref="ShapeOverlapWidthWidening"/> enum
	/// </summary>
	public class ShapeOverlapWidthWideningViewModel : StaticRepository<IShapeOverlapWidthWideningItemViewModel, ShapeOverlapWidthWidening>, IShapeOverlapWidthWideningViewModel
	{
        /// <summary>
        /// Constructor
        /// </summary>
        public ShapeOverlapWidthWideningViewModel() : base()
        {
            // Assigned before the loop because each Add goes to this collection; the constructor
            // never clears it, so it ends with one entry per value Enum.GetValues returned.
            InternalItems = new AsyncObservableCollection<IShapeOverlapWidthWideningItemViewModel>();

            foreach (ShapeOverlapWidthWidening shapeElement in Enum.GetValues(typeof(ShapeOverlapWidthWidening)))
            {
                InternalItems.Add(CreateNewItem(shapeElement));
            }
        }

        /// <summary>
        /// Creates a new item.
        /// </summary>
        internal override sealed IShapeOverlapWidthWideningItemViewModel CreateNewItem(ShapeOverlapWidthWidening value)
        {
            return new ShapeOverlapWidthWideningItemViewModel(value);
        }    

        /// <summary>
        /// Set the display name.
        /// </summary>
        protected override void SetBaseInformation()
        {
            DisplayName = Translation["ShapeOverlapWidthWidening"].ToString();
        }
    }
}
