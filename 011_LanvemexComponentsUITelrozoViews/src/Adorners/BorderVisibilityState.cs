/*
 * Border display states None, Highlighted and Selected, numbered from one.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.Adorners
{
    public enum BorderVisibilityState
    {
        None = 1,
        Highlighted = 2,
        Selected = 3,
    }
}
