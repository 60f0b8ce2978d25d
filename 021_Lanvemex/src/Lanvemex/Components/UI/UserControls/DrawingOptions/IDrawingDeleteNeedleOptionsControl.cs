/*
 * Ties a delete-needle drawing tool to its options control, which also follows the shared drawing
 * option and cleanup contracts.
 */
namespace Lanvemex.Components.UI.UserControls.DrawingOptions
{
    using Lanvemex.Components.Business.Drawing;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;

    [Guid ("641200F6-0744-4329-980A-0D1103D4438C")]
    public interface IDrawingDeleteNeedleOptionsControl : IDrawingOptionControl, ICleanup
    {
        IDrawingDeleteNeedle Tool { get; set; }
    }
}
