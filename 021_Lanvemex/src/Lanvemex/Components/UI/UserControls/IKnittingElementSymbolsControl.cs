using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Content of the knitting element symbols tool window.
    /// </summary>
    public interface IKnittingElementSymbolsControl : ICleanup
    {
    }
}
