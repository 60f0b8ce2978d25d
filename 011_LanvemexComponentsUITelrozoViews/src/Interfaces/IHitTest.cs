/*
 * Supplies a Geometry, exposed as HitTestGeometry, for hit testing.
 */
using System.Windows.Media;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Interfaces
{
    public interface IHitTest
    {
        Geometry HitTestGeometry { get; }
    }
}
