using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository for specify whether the measurements of a coding element are given in Stp or Stc.
    /// </summary>
    public class ShapeInputTypeViewModel : StaticRepository<IShapeInputTypeItemViewModel, ShapeInputType>, IShapeInputTypeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeInputTypeViewModel" /> class.
        /// </summary>
        public ShapeInputTypeViewModel()
        {
            InternalItems = new AsyncObservableCollection<IShapeInputTypeItemViewModel>();
            // Listed explicitly in this order, Lines, Stitches, Steps, HandKnitting, which differs from the
            // order of the item's switch; only these four values are offered.
            InternalItems.Add(CreateNewItem(ShapeInputType.Lines));
            InternalItems.Add(CreateNewItem(ShapeInputType.Stitches));
            InternalItems.Add(CreateNewItem(ShapeInputType.Steps));
            InternalItems.Add(CreateNewItem(ShapeInputType.HandKnitting));
        }

        /// <summary>
        /// Creates the new item.
        /// </summary>
        /// <param name="value">Value of Item.</param>
        /// <returns>Created item.</returns>
        internal sealed override IShapeInputTypeItemViewModel CreateNewItem(ShapeInputType value)
        {
            return new ShapeInputTypeItemViewModel(value);
        }

        /// <summary>
        /// Sets the base information.
        /// </summary>
        protected override void SetBaseInformation()
        {
            // Shares its translation key with ShapeElementTypeViewModel, so both headings read the
            // same.
            DisplayName = TranslationManager.Translation[@"ShapeElementRasterViewModel"].ToString();
        }
    }
}
