/*
 * Declares a pattern element displayer that holds settable element data and a bitmap width and
 * height, with CreateView as its build call.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Data.PatternData.PatternElement;
    using Lanvemex.Components.Infrastructure;

    public interface IPatternElementDisplayerControl : ICleanup
    {
        IPatternElementData PatternElementData { get; set; }

        int BitmapHeight { get; set; }

        int BitmapWidth { get; set; }

        void CreateView();
    }
}
