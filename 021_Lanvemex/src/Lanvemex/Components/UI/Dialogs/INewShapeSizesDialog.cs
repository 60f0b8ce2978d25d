/*
 * Contract for a dialog that adds several sizes to a shape; unlike the single-size dialog, Init
 * needs only the shape view model and no reference size.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface INewShapeSizesDialog

    [Guid("1EF5C886-5D7B-43EF-82B2-5DA8E8628A45")]
    public interface INewShapeSizesDialog : IDialog, IMVVMAvailable, ICleanup
	{
        void Init(IShapeDataViewModel shapeDataViewModel);
	}
    
    #endregion Interface INewShapeSizesDialog
}
