using System.Runtime.InteropServices;

using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
    [Guid("AE4465AE-4A4D-4BBF-BFD3-5725A49D96E3")]
    public interface ICurveCalculationParametersDialog : IDialog, ICleanup
    {
        /// <summary>
        /// Takes the shape line and its single shape. isTelrozo switches the mode.
        /// </summary>
        void Init(
            bool isTelrozo,
            ITableItemShapeLineViewModel tableItemShapeLineViewModel,
            ISingleShapeViewModel singleShapeViewModel
        );
    }
}
