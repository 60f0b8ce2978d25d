/*
 * Contract for a dialog that regrades one size of a shape; Init passes the shape view model and
 * the view model of the size item to work on.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
    #region Interface IRegradingSizeDialog

    [Guid("F86D0661-9B8E-4D9D-B507-9F93B1AA4BA8")]
    public interface IRegradingSizeDialog : IDialog, IMVVMAvailable, ICleanup
    {
        void Init(IShapeDataViewModel shapeDataViewModel, IShapeSizeItemViewModel item);
    }

    #endregion Interface IRegradingSizeDialog
}
