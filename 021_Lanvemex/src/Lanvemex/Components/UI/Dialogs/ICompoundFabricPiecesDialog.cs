/*
 * Dialog contract seeded by Init with one fabric piece view model, which then exposes a left and a
 * right fabric piece, both read-only.
 */
using System.Runtime.InteropServices;

using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
    [Guid("C23A505E-EAB7-475A-86AA-6D8E8C77A4B5")]
    public interface ICompoundFabricPiecesDialog : IDialog, ICleanup
    {
        ITableItemFabricPieceViewModel LeftFabricPiece { get; }
        ITableItemFabricPieceViewModel RightFabricPiece { get; }

        void Init(ITableItemFabricPieceViewModel leftInitialFabricPiece);
    }
}
