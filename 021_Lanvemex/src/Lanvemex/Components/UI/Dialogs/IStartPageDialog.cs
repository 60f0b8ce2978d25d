/*
 * Contract for the start page dialog; its only own member is a startup time span held as a string,
 * both readable and writable.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IStartPageDialog

    [Guid("C4ABF864-1551-4868-9DB1-E1C841E6CAFE")]
    public interface IStartPageDialog : IDialog, IMVVMAvailable, ICleanup
	{
		string StartupTimeSpan
		{
			get;
			set;
		}
	}

	#endregion Interface IStartPageDialog
}
