/*
 * Receives preview key-down event arguments through PreviewKeyDownUnderMouse.
 */
using System.Windows.Input;

namespace Lanvemex.Components.UI
{
    public interface IPreviewKeyDownUnderMouse
    {
        void PreviewKeyDownUnderMouse(KeyEventArgs e);
    }
}
