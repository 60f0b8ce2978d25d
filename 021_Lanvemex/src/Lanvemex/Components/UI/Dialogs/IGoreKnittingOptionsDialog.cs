using System.Runtime.InteropServices;

using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
    // GoreKnittingOptionsDialog
    [Guid("A58AD05B-3FA6-4E06-B205-48012A53DA19")]
    public interface IGoreKnittingOptionsDialog : IDialog, ICleanup
    {
        /// <summary>
        /// isTelrozo switches the mode. Both view models must be provided.
        /// </summary>
        void Init(
            bool isTelrozo,
            ISingleShapeViewModel singleShape,
            ITableItemShapeLineViewModel shapeLine
        );
    }
}
