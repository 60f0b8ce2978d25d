/*
 * Contract for a dialog that removes sizes from a shape; Init passes only the shape view model, as
 * in the dialog that adds several sizes.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IShapeSizesRemoveDialog

    [Guid("1EF5C886-5D7B-43EF-82B2-5DD8EF628A45")]
    public interface IShapeSizesRemoveDialog : IDialog, IMVVMAvailable, ICleanup
    {
        void Init(IShapeDataViewModel shapeDataViewModel);
    }
    
    #endregion Interface IShapeSizesRemoveDialog
}
