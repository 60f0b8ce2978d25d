/*
 * Lists six drag states; None is declared first, so it is the zero value and the default for an
 * unset DragMode.
 */
namespace Lanvemex.Components.UI.Printing2
{
    internal enum DragMode
    {
        None,

        Moving,

        Rotating,

        Scaling,

        Sizing,

        SizingLeft,
    }
}
