/*
 * Edit operations cut, remove, paste, undo and redo, with availability flags for the last three.
 */
namespace Lanvemex.Components.UI
{
    public interface IChangeable
    {
        void Cut();
        bool CanPaste   { get; }
        void Remove();
        void Paste();
        bool CanUndo    { get; }
        void Undo();
        bool CanRedo    { get; }
        void Redo();
    }
}
