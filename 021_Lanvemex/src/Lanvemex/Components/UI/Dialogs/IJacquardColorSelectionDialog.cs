/*
 * Contract for a jacquard colour selection dialog; Init supplies the table data, the jacquard item
 * view model being edited, and a flag for whether the pick is a colour.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IJacquardColorSelectionDialog

    [Guid("673CB79B-AA98-45A8-9C8F-A24367B13CB6")]
    public interface IJacquardColorSelectionDialog : IDialog, IMVVMAvailable, ICleanup
	{
		#region Methods

		void Init(ITableData tables, IJacquardItemViewModel currentItem, bool isColor);

		#endregion Methods
	}

	#endregion Interface IJacquardColorSelectionDialog
}
