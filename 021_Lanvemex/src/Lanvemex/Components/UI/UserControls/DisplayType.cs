/*
 * Lists two display modes with fixed values, Preview as 0 and Tooltip as 1, which
 * IKnittingElementDisplayerControl.DisplayMode selects between.
 */
namespace Lanvemex.Components.UI.UserControls
{
    public enum DisplayType
    {
        Preview = 0,
        Tooltip = 1,
    }
}
