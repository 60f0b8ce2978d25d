/*
 * Ties a line drawing tool to its options control; the control also follows the shared drawing
 * option and cleanup contracts.
 */
namespace Lanvemex.Components.UI.UserControls.DrawingOptions
{
    using Lanvemex.Components.Business.Drawing;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;

    [Guid ("CD08004A-9C52-4338-9F67-D2DF58959EE6")]
    public interface IDrawingLineOptionsControl : IDrawingOptionControl, ICleanup
    {
        IDrawingLine Tool { get; set; }
    }
}
