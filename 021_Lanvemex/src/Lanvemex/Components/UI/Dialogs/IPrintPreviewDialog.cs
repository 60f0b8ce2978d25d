using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IPrintPreviewDialog

    /// <summary>
    /// Dialog that shows the print preview.
    /// </summary>
    [Guid("5ED0C95F-3029-4DC5-9920-5B3DD0E4D7BC")]
    public interface IPrintPreviewDialog : IDialog, IMVVMAvailable, ICleanup
	{
	}

	#endregion Interface IPrintPreviewDialog
}
