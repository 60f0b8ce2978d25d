using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IPrintPreviewDialog

    /// <summary>
    /// Dialog that shows the print preview.
    /// </summary>
    public interface IPrintPreviewDialog : IDialog, IMVVMAvailable, ICleanup
	{
	}

	#endregion Interface IPrintPreviewDialog
}
