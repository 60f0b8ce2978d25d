/*
 * Dialog contract whose one own member, Init, passes in a fabric piece view model.
 */
using System.Runtime.InteropServices;

using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
    [Guid("AC62898A-6C89-483D-9228-031FD058B04E")]
    public interface IFabricPiecePropertiesDialog : IDialog, ICleanup
    {
        void Init(ITableItemFabricPieceViewModel fabricPieceViewModel);
    }
}
