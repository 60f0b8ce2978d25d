namespace Lanvemex.Components.ViewModelFactory
{
    using System;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.UI;

    /// <summary>
    /// Represents the shape mark line position view model.
    /// </summary>
    /// <seealso cref="StaticRepository{IShapeMarkLinePosItemViewModel, ShapeMarkLinePos}" />
    /// <seealso cref="IShapeMarkLinePosViewModel" />
    public class ShapeMarkLinePosViewModel : StaticRepository<IShapeMarkLinePosItemViewModel, ShapeMarkLinePos>, IShapeMarkLinePosViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeMarkLinePosViewModel"/> class.
        /// </summary>
        public ShapeMarkLinePosViewModel()
        {
            // Every ShapeMarkLinePos value becomes one entry, ordered by underlying number as
            // Enum.GetValues returns them.
            InternalItems = new AsyncObservableCollection<IShapeMarkLinePosItemViewModel>();
            foreach (ShapeMarkLinePos value in System.Enum.GetValues(typeof(ShapeMarkLinePos)))
            {
                // Only StartOnly and EndOnly have text keys in the item class, so any further enum
                // value would be listed with an empty key.
                InternalItems.Add(this.CreateNewItem(value));
            }
        }

        /// <summary>
        /// Creates a new item using a specific value.
        /// </summary>
        /// <param name="value">The value being represented by the new view model item.</param>
        /// <returns>
        /// New item.
        /// </returns>
        internal sealed override IShapeMarkLinePosItemViewModel CreateNewItem(ShapeMarkLinePos value)
        {
            return new ShapeMarkLinePosItemViewModel(value);
        }

        /// <summary>
        /// Sets the base information.
        /// </summary>
        protected override void SetBaseInformation()
        {
        }
    }
}
