using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// ViewModel for shape element rasters.
    /// </summary>
    public class ShapeElementRasterItemViewModel : StaticRepositoryItem<ShapeElementRaster>, IShapeElementRasterItemViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeElementRasterItemViewModel" /> class.
        /// </summary>
        /// <param name="shapeElementRaster">The shape element raster.</param>
        public ShapeElementRasterItemViewModel(ShapeElementRaster shapeElementRaster)
        {
            // Set before the setters, which both switch on Value.
            Value = shapeElementRaster;
            SetDisplayName();
            SetIndicator();
        }

        /// <summary>
        /// Sets the display name.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            // Values other than the two named below keep an empty key, which is still passed to
            // the translation lookup.
            string resDisplayName = string.Empty;
            switch (Value)
            {
                case ShapeElementRaster.InSideForm:
                    resDisplayName = @"ShapeElementRaster_InSideForm";
                    break;

                case ShapeElementRaster.OutSideForm:
                    resDisplayName = @"ShapeElementRaster_OutSideForm";
                    break;
            }

            // Unlike the curve item, this reads TranslationManager.Translation directly.
            DisplayText = TranslationManager.Translation[resDisplayName].ToString();
        }

        /// <summary>
        /// Sets the indicator based on the shape element raster.
        /// </summary>
        protected sealed override void SetIndicator()
        {
            // The only case breaks without assigning, so no raster item receives an indicator
            // icon.
            switch (Value)
            {
                case ShapeElementRaster.OutSideForm:
                    {
                        break;
                    }
            }
        }
    }
}
