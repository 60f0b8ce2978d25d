using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Content of the pattern elements tool window.
    /// </summary>
    public interface IPatternElementListControl : ICleanup
    {
    }
}
