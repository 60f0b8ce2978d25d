using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository for ShapeCurveType.
    /// </summary>
    public class ShapeCurveTypeViewModel : StaticRepository<IShapeCurveTypeItemViewModel, ShapeCurveType>, IShapeCurveTypeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeCurveTypeViewModel" /> class.
        /// </summary>
        public ShapeCurveTypeViewModel()
        {
            InternalItems = new AsyncObservableCollection<IShapeCurveTypeItemViewModel>();
            // Every ShapeCurveType member is added in ascending value order, so each must be
            // accepted by SetDisplayName or this loop throws.
            foreach (ShapeCurveType itemValue in Enum.GetValues(typeof(ShapeCurveType)))
            {
                InternalItems.Add(CreateNewItem(itemValue));
            }
        }

        /// <summary>
        /// Creates the new item.
        /// </summary>
        /// <param name="value">Value of Item.</param>
        /// <returns>Created item.</returns>
        internal sealed override IShapeCurveTypeItemViewModel CreateNewItem(ShapeCurveType value)
        {
            return new ShapeCurveTypeItemViewModel(value);
        }

        /// <summary>
        /// Sets the base information.
        /// </summary>
        protected override void SetBaseInformation()
        {
        }
    }
}
