/*
 * Contract for a dialog that hosts a knitting element selector; callers reach the selector's
 * controller through a read-only property, and the dialog declares no selection members of its
 * own.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IKnittingElementSelectorDialog

    [Guid("3F85313F-1D32-4A71-88C2-F018022CAF6E")]
    public interface IKnittingElementSelectorDialog : IDialog, IMVVMAvailable, ICleanup
	{
		#region Properties

		IKnittingElementSelectorController KnittingElementSelector
		{
			get;
		}

		#endregion Properties
	}

	#endregion Interface IKnittingElementSelectorDialog
}
