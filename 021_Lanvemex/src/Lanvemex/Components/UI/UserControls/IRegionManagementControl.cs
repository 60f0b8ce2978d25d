using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Content of the regions tool window and of the region management dialog.
    /// </summary>
    [System.Runtime.InteropServices.Guid("8C6F6CB8-0B36-4FF3-B7DE-C243558C5B76")]
    public interface IRegionManagementControl : ICleanup
    {
    }
}
