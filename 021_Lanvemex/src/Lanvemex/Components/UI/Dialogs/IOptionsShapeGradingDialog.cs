using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IOptionsShapeGradingDialog

    /// <summary>
    /// The options dialog of the shape grading.
    /// </summary>
    [Guid("54EB44F9-F2E9-430B-B99B-9BC122BA45F0")]
    public interface IOptionsShapeGradingDialog : IDialog, IMVVMAvailable, ICleanup
	{
	}

	#endregion Interface IOptionsShapeGradingDialog
}
