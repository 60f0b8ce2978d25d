/*
 * Interaction states of the control; None is the default value 0.
 */
namespace Lanvemex.Components.UI.BasicControls.Controls
{
    public enum ResizeRotateMoveControlInteractionMode
    {
        None,
        Translating,
        Rotating,
        Scaling
    }
}
