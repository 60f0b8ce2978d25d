/*
 * Contract for a plating border dialog; as with the jacquard border dialog, Init hands it the
 * design state data, and the rest comes from the shared dialog interfaces.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IPlatingBorderDialog

    [Guid("0FBBE42D-AD4F-4B95-AAC8-579214FCA0F9")]
    public interface IPlatingBorderDialog : IDialog, IMVVMAvailable, ICleanup
	{
		#region Methods

		void Init(IDesignStateData designStateData);

		#endregion Methods
	}

	#endregion Interface IPlatingBorderDialog
}
