/*
 * Contract for a dialog that lists the entries of a non-generic dictionary and reports what was
 * picked; callers set the key bounds, the colour flag and the description before reading the
 * selection back.
 */
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
    #region Interface IItemSelectionDialog

    [Guid("B3865FF6-32A4-4C98-8EA6-C3FE5365ACE5")]
	public interface IItemSelectionDialog : IDialog, IMVVMAvailable, ICleanup
	{
		int MinimumKey
		{
			get;
			set;
		}

		int MaximumKey
		{
			get;
			set;
		}

		bool IsColorSelection
		{
			get;
			set;
		}

		string Description
		{
			get;
			set;
		}

		IDictionary SelectableItems
		{
			get;
			set;
		}

		T GetSelectedItem<T>();

		object SelectedItem
		{
			get;
		}

        /// <summary>
        /// The WPF selection mode, which decides whether one entry or several can be picked.
        /// </summary>
        SelectionMode SelectionMode
        {
            get;
            set;
        }

        IList SelectedItems
        {
            get;
        }
    }

    #endregion Interface IItemSelectionDialog
}
