/*
 * Receives preview key-up event arguments through PreviewKeyUpUnderMouse.
 */
using System.Windows.Input;

namespace Lanvemex.Components.UI
{
    public interface IPreviewKeyUpUnderMouse
    {
        void PreviewKeyUpUnderMouse(KeyEventArgs e);
    }
}
