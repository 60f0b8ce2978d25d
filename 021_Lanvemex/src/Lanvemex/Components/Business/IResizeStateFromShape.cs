using System.Runtime.InteropServices;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Resize the complete state due to a changed shape
    /// for shapes (8, 9, 10, 12) we know the seams at which position new sprinkles will be inserted,
    /// for shapes (1, 6) we have to do this manually. Furthermore we can cut the state to the actual size.
    /// </summary>
    [Guid("05974593-8E1A-46EA-92F9-5653336DB95F")]
    public interface IResizeStateFromShape
    {
        /// <summary>
        /// Resizes the state of the given region to fit the pattern element's changed shape.
        /// anchorPosition is passed by ref because the state may be cut or grown around it, so the
        /// caller receives the adjusted anchor. The bool result reports whether the resize
        /// succeeded.
        /// </summary>
        bool Resize(
            Data.PatternData.Pattern.IPatternData patternData,
            IDesignRegionData regionData,
            Data.PatternData.PatternElement.IPatternElementData patternElement,
            ref Data.Position<int> anchorPosition);
    }
}
