/*
 * Ties a text drawing tool to its options control; the control also follows the shared drawing
 * option and cleanup contracts.
 */
namespace Lanvemex.Components.UI.UserControls.DrawingOptions
{
    using Lanvemex.Components.Business.Drawing;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;

    [Guid ("C9F91CD0-CA41-469A-B137-8D806424850A")]
    public interface IDrawingTextOptionsControl : IDrawingOptionControl, ICleanup
    {
        IDrawingText Tool { get; set; }
    }
}
