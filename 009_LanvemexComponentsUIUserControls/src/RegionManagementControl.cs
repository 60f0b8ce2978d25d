namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.UI;

    /// <summary>
    /// Content of the region management dialog (RegionManagementViewModel) and of the regions tool
    /// window. A user control that its hosts show as it is and clean up with them.
    /// </summary>
    public sealed class RegionManagementControl : UserControlBase, IRegionManagementControl
    {
    }
}
