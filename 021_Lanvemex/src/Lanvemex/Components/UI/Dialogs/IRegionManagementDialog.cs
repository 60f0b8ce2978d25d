using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IRegionManagementDialog

    /// <summary>
    /// Dialog that manages the regions.
    /// </summary>
    public interface IRegionManagementDialog : IDialog, IMVVMAvailable, ICleanup
	{
	}

	#endregion Interface IRegionManagementDialog
}
