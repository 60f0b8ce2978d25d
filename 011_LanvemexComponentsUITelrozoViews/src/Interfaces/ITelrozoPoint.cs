/*
 * A point with a read-write position in centimetres.
 */
using System.Windows;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Interfaces
{
    public interface ITelrozoPoint
    {
        Point PositionInCm { get; set; }
    }
}
