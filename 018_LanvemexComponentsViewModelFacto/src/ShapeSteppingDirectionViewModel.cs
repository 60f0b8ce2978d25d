using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI;
using Lanvemex.Translation;
using System.ComponentModel;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents the shape stepping direction view model.
    /// </summary>
    /// <seealso cref="StaticRepository{IShapeSteppingDirectionItemViewModel, ShapeSteppingDirection}" />
    /// <seealso cref="IShapeSteppingDirectionViewModel" />
    public class ShapeSteppingDirectionViewModel : StaticRepository<IShapeSteppingDirectionItemViewModel, ShapeSteppingDirection>, IShapeSteppingDirectionViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeSteppingDirectionViewModel"/> class.
        /// </summary>
        public ShapeSteppingDirectionViewModel()
        {
            // One entry per ShapeSteppingDirection value, including Automatic, ordered by
            // underlying number.
            InternalItems = new AsyncObservableCollection<IShapeSteppingDirectionItemViewModel>();
            foreach (ShapeSteppingDirection value in System.Enum.GetValues(typeof(ShapeSteppingDirection)))
            {
                // Each item looks up its own text in its constructor, so building this list
                // performs one translation lookup per value.
                InternalItems.Add(CreateNewItem(value));
            }
        }

        /// <summary>
        /// Creates the new item using a specific value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        /// The view model item.
        /// </returns>
        internal sealed override IShapeSteppingDirectionItemViewModel CreateNewItem(ShapeSteppingDirection value)
        {
            return new ShapeSteppingDirectionItemViewModel(value);
        }

        /// <summary>
        /// Sets the base information.
        /// </summary>
        protected override void SetBaseInformation()
        {
            // The caption of the whole list comes from the "ShapeSteppingDirection" key.
            DisplayName = this.Translation["ShapeSteppingDirection"].ToString();
        }
    }  
}
