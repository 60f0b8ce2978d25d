using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Content of the regions tool window and of the region management dialog.
    /// </summary>
    public interface IRegionManagementControl : ICleanup
    {
    }
}
