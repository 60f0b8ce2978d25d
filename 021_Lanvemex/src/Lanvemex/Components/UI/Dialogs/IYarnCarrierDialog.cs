using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IYarnCarrierDialog

    /// <summary>
    /// Dialog that edits the yarn carriers.
    /// </summary>
    public interface IYarnCarrierDialog : IDialog, IMVVMAvailable, ICleanup
	{
	}

	#endregion Interface IYarnCarrierDialog
}
