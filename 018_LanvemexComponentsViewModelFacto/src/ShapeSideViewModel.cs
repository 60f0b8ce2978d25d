using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents the shape side view model.
    /// </summary>
    /// <seealso cref="StaticRepository{IShapeSideItemViewModel, ShapeSide}" />
    /// <seealso cref="IShapeSideViewModel" />
    public class ShapeSideViewModel : StaticRepository<IShapeSideItemViewModel, ShapeSide>, IShapeSideViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeSideViewModel"/> class.
        /// </summary>
        public ShapeSideViewModel()
        {
            // One entry per ShapeSide value, in the numeric order Enum.GetValues returns.
            InternalItems = new AsyncObservableCollection<IShapeSideItemViewModel>();
            foreach (ShapeSide value in System.Enum.GetValues(typeof(ShapeSide)))
            {
                // New enum members appear automatically; the item class must be given keys for
                // them as well.
                InternalItems.Add(CreateNewItem(value));
            }
        }

        /// <summary>
        /// Creates a new item using a specific value.
        /// </summary>
        /// <param name="value">The value being represented by the new view model item.</param>
        /// <returns>New item.</returns>
        internal sealed override IShapeSideItemViewModel CreateNewItem(ShapeSide value)
        {
            return new ShapeSideItemViewModel(value);
        }

        /// <summary>
        /// Sets the base information.
        /// </summary>
        protected override void SetBaseInformation()
        {          
        }
    }
}
