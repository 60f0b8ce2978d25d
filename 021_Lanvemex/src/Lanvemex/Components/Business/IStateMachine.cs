/*
 * Disposable holder that exposes editor state through a get-only Editors property.
 */
namespace Lanvemex.Components.Business
{
    public interface IStateMachine : System.IDisposable
    {
        IEditorState Editors
        {
            get;
        }
    }
}
