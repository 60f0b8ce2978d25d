/*
 * Names icon and balloon tooltip mouse events plus plain MouseMove, valued from MouseMove 0 to
 * BalloonToolTipClicked 8.
 */
namespace Lanvemex.Components.Infrastructure
{
    /// <remarks>
    /// This enum is NOT XTerminal-relevant.
    /// </remarks>
    public enum MouseEvent
    {
        MouseMove,
        IconRightMouseDown,
        IconLeftMouseDown,
        IconRightMouseUp,
        IconLeftMouseUp,
        IconMiddleMouseDown,
        IconMiddleMouseUp,
        IconDoubleClick,
        BalloonToolTipClicked,
    }
}
