/*
 * Ties a polygon drawing tool to its options control, which also follows the shared drawing option
 * and cleanup contracts.
 */
namespace Lanvemex.Components.UI.UserControls.DrawingOptions
{
    using Lanvemex.Components.Business.Drawing;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;

    [Guid ("31BF407A-FA51-40C0-9D7D-14D1F57E3515")]
    public interface IDrawingPolygonOptionsControl : IDrawingOptionControl, ICleanup
    {
        IDrawingPolygon Tool { get; set; }
    }
}
