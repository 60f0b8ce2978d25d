using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Content of the knitting elements tool window (KeListControl, KeNavigationBarView).
    /// </summary>
    public interface IKnittingElementListControl : ICleanup
    {
    }
}
