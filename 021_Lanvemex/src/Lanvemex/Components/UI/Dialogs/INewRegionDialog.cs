using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface INewRegionDialog

    /// <summary>
    /// Dialog that creates a new region.
    /// </summary>
    public interface INewRegionDialog : IDialog, IMVVMAvailable, ICleanup
	{
	}

	#endregion Interface INewRegionDialog
}
