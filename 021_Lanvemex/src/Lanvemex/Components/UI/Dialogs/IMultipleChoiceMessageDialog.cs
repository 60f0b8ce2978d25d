/*
 * Contract for a message box whose buttons the caller defines; unlike the other dialogs, it
 * extends no shared interfaces.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IMultipleChoiceMessageDialog

    [Guid("4ED343C6-2DEA-4DE8-A583-97A81283EE15")]
    public interface IMultipleChoiceMessageDialog
	{
		/// <summary>
		/// Buttons are given as strings, and the result is a string rather than a MessageBoxResult.
		/// </summary>
		string Show(string title, string messageBoxText, MessageBoxImage icon, IEnumerable<string> buttons);
	}

	#endregion //Interface IMultipleChoiceMessageDialog

}
