using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository for shapeElementRaster.
    /// </summary>
    public class ShapeElementRasterViewModel : StaticRepository<IShapeElementRasterItemViewModel, ShapeElementRaster>, IShapeElementRasterViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeElementRasterViewModel" /> class.
        /// </summary>
        public ShapeElementRasterViewModel()
        {
            InternalItems = new AsyncObservableCollection<IShapeElementRasterItemViewModel>();
            // One item per ShapeElementRaster member in ascending value order; a member not named
            // in the item's switch is listed with the empty-key translation.
            foreach (ShapeElementRaster itemValue in Enum.GetValues(typeof(ShapeElementRaster)))
            {
                InternalItems.Add(CreateNewItem(itemValue));
            }
        }

        /// <summary>
        /// Creates the new item.
        /// </summary>
        /// <param name="value">Value of Item.</param>
        /// <returns>Created item.</returns>
        internal sealed override IShapeElementRasterItemViewModel CreateNewItem(ShapeElementRaster value)
        {
            return new ShapeElementRasterItemViewModel(value);
        }

        /// <summary>
        /// Sets the base information.
        /// </summary>
        protected override void SetBaseInformation()
        {
        }
    }
}
