using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents the main shape line type view model.
    /// </summary>
    /// <seealso cref="StaticRepository{IShapeMainLineTypeItemViewModel, ShapeMainLineType}" />
    /// <seealso cref="IShapeMainLineTypeViewModel" />
    public class ShapeMainLineTypeViewModel : StaticRepository<IShapeMainLineTypeItemViewModel, ShapeMainLineType>, IShapeMainLineTypeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeMainLineTypeViewModel"/> class.
        /// </summary>
        public ShapeMainLineTypeViewModel()
        {
            // The list holds one entry per ShapeMainLineType value, built once here; the base
            // class exposes these items to the view.
            InternalItems = new AsyncObservableCollection<IShapeMainLineTypeItemViewModel>();
            // Enum.GetValues yields the values sorted by their underlying number, not by
            // declaration, so the list order follows the enum's numeric values.
            foreach (ShapeMainLineType value in System.Enum.GetValues(typeof(ShapeMainLineType)))
            {
                // A value added to the enum gets an entry here automatically, but its text depends
                // on what the item class maps it to.
                InternalItems.Add(CreateNewItem(value));
            }
        }

        /// <summary>
        /// Creates a new item using a specific value.
        /// </summary>
        /// <param name="value">The value being represented by the new view model item.</param>
        /// <returns>New item.</returns>
        internal sealed override IShapeMainLineTypeItemViewModel CreateNewItem(ShapeMainLineType value)
        {
            return new ShapeMainLineTypeItemViewModel(value);
        }

        /// <summary>
        /// Sets the base information.
        /// </summary>
        protected override void SetBaseInformation()
        {
            // The list caption reuses the translation key of the raster view model rather than a
            // key of its own.
            DisplayName = this.Translation["ShapeElementRasterViewModel"].ToString();
        }
    }
}
