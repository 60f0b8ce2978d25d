/*
 * Contract for a search-and-replace dialog over pattern state. Init binds it to state data,
 * ActivateState and CleanupState switch it to or release it from a given state, and FindNext,
 * ReplaceNext and ReplaceAll run the search.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface ISearchAndReplaceDialog

    [Guid("96267B43-858D-4097-8608-EC8078B857A1")]
    public interface ISearchAndReplaceDialog : IDialog, IMVVMAvailable, ICleanup
	{
		#region Methods

		void ActivateState(IStateDataBase currentState);

        void CleanupState(IStateDataBase stateData);

		void FindNext();
		
        void Init(IStateDataBase stateData);

		void ReplaceAll();

		void ReplaceNext();

		#endregion Methods
	}

	#endregion Interface ISearchAndReplaceDialog
}
