/*
 * Ties a filling drawing tool to its options control, which also follows the shared drawing option
 * and cleanup contracts too.
 */
namespace Lanvemex.Components.UI.UserControls.DrawingOptions
{
    using Lanvemex.Components.Business.Drawing;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;

    [Guid ("530CABAA-15DD-4DC3-8525-A8D8597D96D8")]
    public interface IDrawingFillingOptionsControl : IDrawingOptionControl, ICleanup
    {
        IDrawingFilling Tool { get; set; }
    }
}
