/*
 * Contract for a setup selection dialog; callers write the design state data and the table kinds
 * that exist, then read the chosen regions and table kinds back as arrays, which are write-only
 * and read-only respectively.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface ISetupSelectionDialog

    [Guid("15C29CB3-B949-4C89-9DF5-E527AAC4CA7D")]
    public interface ISetupSelectionDialog : IDialog, IMVVMAvailable, ICleanup
	{
		IDesignStateData DesignStateData
		{
			set;
		}

		TableKind[] ExistingTableKinds
		{
			set;
		}

        IDesignRegionData[] SelectedRegions
		{
			get;
		}

		TableKind[] SelectedTableKinds
		{
			get;
		}
	}

	#endregion Interface ISetupSelectionDialog
}
