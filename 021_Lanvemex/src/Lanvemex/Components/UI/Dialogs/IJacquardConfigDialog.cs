/*
 * Contract for a jacquard configuration dialog whose only own member, Init, takes the state data
 * through the base state interface; everything else comes from the shared dialog interfaces.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IJacquardConfigDialog

    [Guid("830915DB-871A-44A2-BE09-D5EEC36DFBBD")]
    public interface IJacquardConfigDialog : IDialog, IMVVMAvailable, ICleanup
	{
		#region Methods

		void Init(IStateDataBase stateData);

		#endregion Methods
	}

	#endregion Interface IJacquardConfigDialog
}
