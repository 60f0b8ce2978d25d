/*
 * Contract for an item placed at absolute points, with a settable fixed-direction type and a
 * read-only fixed flag.
 */
using System.Windows;
using Lanvemex.Components.Business;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Interfaces
{
    internal interface IMoveableItem
    {
        void MoveAbsoluteTo(Point newPosition);
        FixedDirectionType MovingFixedDirectionType { get; set; }
        bool IsMovingFixed { get; }
    }
}
