/*
 * Dialog contract whose Init takes the isTelrozo flag, a single shape view model, a shape line
 * view model and a neck flag. Its read-only SelectedItem yields a GoreTemplateItem.
 */
using System.Runtime.InteropServices;

using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.Dialogs
{
    // GoreTemplatesSelectionDialog
    [Guid("0008EBD4-2976-4CD2-B059-D887AB3F72D7")]
    public interface IGoreTemplatesSelectionDialog : IDialog, ICleanup
    {
        GoreTemplateItem SelectedItem { get; }

        void Init(
            bool     isTelrozo,
            ISingleShapeViewModel singleShape,
            ITableItemShapeLineViewModel shapeLine,
            bool withNeck
        );
    }
}
