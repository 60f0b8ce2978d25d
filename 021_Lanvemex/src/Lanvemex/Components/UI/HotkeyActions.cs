/*
 * Actions that IHotkeyConfiguration.GetHotKey returns for a key event. No member has an explicit
 * value, so each takes its position: Empty is 0, CommandHandled 1, OpenHelp 2, on to Save at 51.
 * Inserting a member anywhere but at the end renumbers every member after it.
 */
namespace Lanvemex.Components.UI
{
    public enum HotkeyActions
    {
        /// <summary>
        /// Because it is 0, Empty is also what default(HotkeyActions) gives.
        /// </summary>
        Empty,
        CommandHandled,
        OpenHelp,
        ToggleResources,
        Escape,
        ShowConsole,
        Redo,
        Undo,
        SearchAndReplace,
        Enter,
        ZoomUp,
        CenterViews,
        Remove,
        Cut,
        SmallDown,
        ScrollHorizontalEnd,
        ScrollVerticalStart,
        PickKE,                 // Knitting Element
        PickColor,
        PickShape,
        PickVisible,
        ScrollHorizontalStart,
        ScrollVerticalEnd,
        Copy,
        Paste,
        SmallLeft,
        BigLeft,
        ToggleTooltip,
        BigDown,
        BigUp,
        ApplyDrawing,
        SmallRight,
        BigRight,
        OpenContextMenu,
        ToggleMoveDrawingAreaMode,
        ToggleZoom,
        ZoomDown,
        SmallUp,
        SelectAll,
        DeselectAll,
        GroupRows,
        EchoHolderOn,
        AutoScroll,
        FindNext,
        ReplaceNext,
        ReplaceAll,
        FlipView,
        ShowDimensioning,
        Close,
        TextZoomIn,
        TextZoomOut,
        Save,
    }
}
