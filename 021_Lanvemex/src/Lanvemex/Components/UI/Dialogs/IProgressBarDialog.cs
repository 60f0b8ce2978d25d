/*
 * Contract for a progress bar dialog that carries a unit of work.
 */
using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IProgressBarDialog

    [Guid("5195D9BD-5C25-44F0-A8B0-F5520F7B0FF7")]
    public interface IProgressBarDialog : IDialog, IMVVMAvailable, ICleanup
	{

		#region Properties



		/// <summary>
		/// Parameterless work delegate; it returns nothing, so any result has to travel through
		/// captured state.
		/// </summary>
		Action ToDo
		{
			get;
			set;
		}


		#endregion

	}

	#endregion
}
