/*
 * Contract for a software update dialog that exposes one read-only flag, IsValid, to callers.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface ISoftwareUpdateDialog

    [Guid("1CB6D926-FDCA-471C-A71B-277900D18641")]
    public interface ISoftwareUpdateDialog : IDialog, IMVVMAvailable, ICleanup
	{
		bool IsValid
		{
			get;
		}
	}

	#endregion
}
