/*
 * Contract for a dialog that adds one size to a shape; Init passes the shape view model, the size
 * item used as reference, and the isInsertBefore flag.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface INewShapeSizeDialog

    [Guid("2F702B9D-1910-459C-B484-30875B7D8DF5")]
    public interface INewShapeSizeDialog : IDialog, IMVVMAvailable, ICleanup
	{
        void Init(IShapeDataViewModel shapeDataViewModel, IShapeSizeItemViewModel referenceShapeSize, bool isInsertBefore);
	}

    #endregion Interface INewShapeSizeDialog
}
