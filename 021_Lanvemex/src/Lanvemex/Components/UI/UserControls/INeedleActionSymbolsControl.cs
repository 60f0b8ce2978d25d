using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Content of the needle action symbols tool window.
    /// </summary>
    public interface INeedleActionSymbolsControl : ICleanup
    {
    }
}
