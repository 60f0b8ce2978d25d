/*
 * Holds one item per ShapeNarrowingLook member, built once in the constructor, ordered as
 * Enum.GetValues returns the members (by ascending underlying value). Each item computes its own
 * label and icon when it is constructed. The repository itself only supplies a translated caption.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.UI;
    using System;

	/// <summary>
	/// ViewModel class for the <see cref="ShapeNarrowingLook"/> enum
	/// </summary>
	public class ShapeNarrowingLookViewModel : StaticRepository<IShapeNarrowingLookItemViewModel, ShapeNarrowingLook>, IShapeNarrowingLookViewModel
	{
        /// <summary>
        /// Constructor
        /// </summary>
        public ShapeNarrowingLookViewModel() : base()
        {
            InternalItems = new AsyncObservableCollection<IShapeNarrowingLookItemViewModel>();

            foreach (ShapeNarrowingLook shapeNarrowingLook in Enum.GetValues(typeof(ShapeNarrowingLook)))
            {
                InternalItems.Add(CreateNewItem(shapeNarrowingLook));
            }
        }

        /// <summary>
        /// Creates a new item.
        /// </summary>
        internal override sealed IShapeNarrowingLookItemViewModel CreateNewItem(ShapeNarrowingLook value)
        {
            // Each item the constructor adds comes from this factory method.
            return new ShapeNarrowingLookItemViewModel(value);
        }    

        /// <summary>
        /// Set the display name.
        /// </summary>
        protected override void SetBaseInformation()
        {
            DisplayName = Translation["ShapeNarrowingLook"].ToString();
        }
    }
}
