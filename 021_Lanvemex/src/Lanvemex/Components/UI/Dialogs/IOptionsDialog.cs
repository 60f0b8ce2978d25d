using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IOptionsDialog

    /// <summary>
    /// The options dialog of the application.
    /// </summary>
    [Guid("99427C03-ABB2-4392-8FA6-7A9D0FBDDA68")]
    public interface IOptionsDialog : IDialog, IMVVMAvailable, ICleanup
	{
	}

	#endregion Interface IOptionsDialog
}
