/*
 * Allowed transforms of the control; None is 0, and the others follow as 1 to 4.
 */
namespace Lanvemex.Components.UI.BasicControls.Controls
{
    public enum ResizeRotateMoveControlTransformMode
    {
        None = 0,
        OnlyMoving,
        OnlyRotating,
        OnlyScaling,
        RotateScaleAndMove
    }
}
