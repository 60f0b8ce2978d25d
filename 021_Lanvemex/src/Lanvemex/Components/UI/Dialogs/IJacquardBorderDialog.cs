/*
 * Contract for a jacquard border dialog with MVVM support and cleanup; its only own member, Init,
 * hands it the design state data it works on.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IJacquardBorderDialog

    [Guid("C23A505E-EAB7-475A-86AA-6D8E8C77A4B2")]
    public interface IJacquardBorderDialog : IDialog, IMVVMAvailable, ICleanup
	{
		#region Methods

		void Init(IDesignStateData designStateData);

		#endregion Methods
	}

	#endregion Interface IJacquardBorderDialog
}
