using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Content of the drawing options tool window; the option controls of the drawing tools extend it.
    /// </summary>
    public interface IDrawingOptionControl : ICleanup
    {
    }
}
