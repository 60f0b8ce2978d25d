using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IPrintCustomerLayoutDialog

    /// <summary>
    /// Dialog that edits the customer print layout.
    /// </summary>
    [Guid("CA772AED-C541-4C8D-8BDD-807B61284F73")]
    public interface IPrintCustomerLayoutDialog : IDialog, IMVVMAvailable, ICleanup
	{
	}

	#endregion Interface IPrintCustomerLayoutDialog
}
