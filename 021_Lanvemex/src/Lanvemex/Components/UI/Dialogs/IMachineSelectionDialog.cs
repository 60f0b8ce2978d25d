/*
 * Contract for a machine selection dialog; the machine data is write-only here, so callers hand it
 * in and cannot read it back through this interface.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IMachineSelectionDialog

    [Guid("1131E477-FA8E-47FE-9DFF-1E77AF1FA228")]
    public interface IMachineSelectionDialog : IDialog, IMVVMAvailable, ICleanup
	{
		#region Properties

		IMachineData MachineData
		{
			set;
		}

		#endregion Properties
	}

	#endregion Interface IMachineSelectionDialog
}
