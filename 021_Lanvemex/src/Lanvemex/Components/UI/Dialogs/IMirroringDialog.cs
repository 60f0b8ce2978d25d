using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IMirroringDialog

    /// <summary>
    /// Non-modal dialog that mirrors the selected elements.
    /// </summary>
    [Guid("A097AF7D-BE65-4F30-94EE-A182299B7C67")]
    public interface IMirroringDialog : IDialog, IMVVMAvailable, ICleanup
	{
	}

	#endregion Interface IMirroringDialog
}
