/*
 * Ties a filling-line drawing tool to its options control, which also follows the shared drawing
 * option and cleanup contracts.
 */
namespace Lanvemex.Components.UI.UserControls.DrawingOptions
{
    using Lanvemex.Components.Business.Drawing;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;

    [Guid ("AE11BED4-F4AC-4F8D-B935-7901856104D6")]
    public interface IDrawingFillingLineOptionsControl : IDrawingOptionControl, ICleanup
    {
        IDrawingFillingLine Tool { get; set; }
    }
}
