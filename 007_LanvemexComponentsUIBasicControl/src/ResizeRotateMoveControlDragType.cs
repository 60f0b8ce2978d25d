/*
 * Kinds of drag on the control; None is first, so it is the default.
 */
namespace Lanvemex.Components.UI.BasicControls.Controls
{
    public enum ResizeRotateMoveControlDragType
    {
        None,
        Size,
        Rotate,
        Move
    }


}
