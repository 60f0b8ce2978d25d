/*
 * Ties a multi-copy drawing tool to its options control, which also follows the shared drawing
 * option and cleanup contracts.
 */
namespace Lanvemex.Components.UI.UserControls.DrawingOptions
{
    using Lanvemex.Components.Business.Drawing;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;

    [Guid ("7CB500DB-99AD-4713-A517-2D38ABE75943")]
    public interface IDrawingMultiCopyOptionsControl : IDrawingOptionControl, ICleanup

    {
        IDrawingMultiCopy Tool { get; set; }
    }
}
