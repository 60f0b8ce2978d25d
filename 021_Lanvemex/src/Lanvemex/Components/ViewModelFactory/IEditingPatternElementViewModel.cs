using Lanvemex.Components.Data.PatternData.PatternElement;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// The view model of a pattern element being edited in a shape.
    /// </summary>
    public interface IEditingPatternElementViewModel
    {
        /// <summary>
        /// Whether the element's colours are set independently of its colour index.
        /// </summary>
        bool IsPeColorIndependentOfColIndex(IPatternElementData patternElementData);
    }
}
