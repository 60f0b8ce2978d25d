using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Content of the global status monitor tool window.
    /// </summary>
    public interface IGlobalStatusMonitor : ICleanup
    {
    }
}
