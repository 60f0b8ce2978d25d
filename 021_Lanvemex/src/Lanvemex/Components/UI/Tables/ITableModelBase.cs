/*
 * Declares clipboard, remove and undo/redo operations for a table model, with CanPaste, CanUndo,
 * CanRedo and IsSelected flags to query.
 */
namespace Lanvemex.Components.UI.Tables
{
    using Lanvemex.Components.Infrastructure;

    public interface ITableModelBase : ICleanup
    {
        bool CanPaste { get; }
        bool CanRedo { get; }
        bool CanUndo { get; }
        bool IsSelected { get; }
        void Copy();
        void Cut();
        void Paste();
        void Redo();
        void Remove();
        void Undo();
    }
}
