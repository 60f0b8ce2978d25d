/*
 * Ties a rectangle drawing tool to its options control, which also follows the shared drawing
 * option and cleanup contracts.
 */
namespace Lanvemex.Components.UI.UserControls.DrawingOptions
{
    using Lanvemex.Components.Business.Drawing;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;

    [Guid ("2DAE7AB9-392D-46E6-9456-CB5FDA8AA29D")]
    public interface IDrawingRectangleOptionsControl : IDrawingOptionControl, ICleanup
    {
        IDrawingRectangle Tool { get; set; }
    }
}
