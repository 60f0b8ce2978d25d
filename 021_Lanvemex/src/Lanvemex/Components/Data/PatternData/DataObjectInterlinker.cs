using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;

namespace Lanvemex.Components.Data.PatternData
{
    /// <summary>
    /// Links a data object to the object that holds it (ShapeData's adding of a pattern or knitting
    /// element). The holder becomes the element's presenter, which the element tells of its
    /// changes.
    /// </summary>
    internal static class DataObjectInterlinker
    {
        public static void SetObjectListener(object element, object listener)
        {
            if (element is IPatternElementData patternElement)
            {
                patternElement.Presenter = listener as IPatternElementsDataPresenter;
            }
            else if (element is IRegionizedKnittingElementData knittingElement)
            {
                knittingElement.Presenter = listener as IKnittingElementsDataPresenter;
            }
        }
    }
}
