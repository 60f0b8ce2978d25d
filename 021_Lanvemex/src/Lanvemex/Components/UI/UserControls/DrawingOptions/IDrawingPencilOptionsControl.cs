/*
 * Ties a pencil drawing tool to its options control; the control also follows the shared drawing
 * option and cleanup contracts.
 */
namespace Lanvemex.Components.UI.UserControls.DrawingOptions
{
    using Lanvemex.Components.Business.Drawing;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;

    [Guid ("984F3B73-3849-48F8-8E29-A74CE046199A")]
    public interface IDrawingPencilOptionsControl : IDrawingOptionControl, ICleanup
    {
        IDrawingPencil Tool { get; set; }
    }
}
