/*
 * Gives an item a read-write integer ZIndex.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.Interfaces
{
    public interface IZIndexed
    {
        int ZIndex { get; set; }
    }
}
