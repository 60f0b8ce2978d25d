/*
 * Ties an insert-needle drawing tool to its options control, which also follows the shared drawing
 * option and cleanup contracts.
 */
namespace Lanvemex.Components.UI.UserControls.DrawingOptions
{
    using Lanvemex.Components.Business.Drawing;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;

    [Guid ("1FF4FC87-4ACC-4461-8510-7B9F999A9E5E")]
    public interface IDrawingInsertNeedleOptionsControl : IDrawingOptionControl, ICleanup
    {
        IDrawingInsertNeedle Tool { get; set; }
    }
}
