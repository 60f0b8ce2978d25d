/*
 * Ties a drawing circle tool to its options control; the control also follows the shared drawing
 * option and cleanup contracts.
 */
namespace Lanvemex.Components.UI.UserControls.DrawingOptions
{
    using Lanvemex.Components.Business.Drawing;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The fixed Guid gives this interface a stable identity; every options interface here carries
    /// its own distinct Guid.
    /// </summary>
    [Guid ("9D14639E-C772-4CEA-B821-DA66E0B11269")]
    public interface IDrawingCircleOptionsControl : IDrawingOptionControl, ICleanup
    {
        IDrawingCircle Tool { get; set; }
    }
}
