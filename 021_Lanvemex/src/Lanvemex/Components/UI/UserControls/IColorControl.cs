using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Common base of the colour controls (ColorBaseControl, IPatternColorControl, IAllColorTypesColorSelectionController);
    /// they are tool window contents, so they are cleaned up with the window.
    /// </summary>
    public interface IColorControl : ICleanup
    {
    }
}
