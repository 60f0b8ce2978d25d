using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository for ShapeElementType.
    /// </summary>
    public class ShapeElementTypeViewModel : StaticRepository<IShapeElementTypeItemViewModel, ShapeElementType>, IShapeElementTypeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeElementTypeViewModel" /> class.
        /// </summary>
        public ShapeElementTypeViewModel()
        {
            InternalItems = new AsyncObservableCollection<IShapeElementTypeItemViewModel>();
            // One item per ShapeElementType member in ascending value order; unlisted members get
            // the ShapeData32 icon.
            foreach (ShapeElementType itemValue in Enum.GetValues(typeof(ShapeElementType)))
            {
                InternalItems.Add(CreateNewItem(itemValue));
            }
        }

        /// <summary>
        /// Creates the new item.
        /// </summary>
        /// <param name="value">Value of Item.</param>
        /// <returns>Created item.</returns>
        internal sealed override IShapeElementTypeItemViewModel CreateNewItem(ShapeElementType value)
        {
            return new ShapeElementTypeItemViewModel(value);
        }

        /// <summary>
        /// Sets the base information.
        /// </summary>
        protected override void SetBaseInformation()
        {
            // The heading uses the same translation key as ShapeInputTypeViewModel, so both show
            // the same text.
            DisplayName = TranslationManager.Translation[@"ShapeElementRasterViewModel"].ToString();
        }
    }
}
