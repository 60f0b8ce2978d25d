/*
 * Ties a delete-row drawing tool to its options control, which also follows the shared drawing
 * option and cleanup contracts.
 */
namespace Lanvemex.Components.UI.UserControls.DrawingOptions
{
    using Lanvemex.Components.Business.Drawing;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;

    [Guid ("EDA4FB7E-805B-4266-A2B4-69C879CC2F24")]
    public interface IDrawingDeleteRowOptionsControl : IDrawingOptionControl, ICleanup
    {
        IDrawingDeleteRow Tool { get; set; }
    }
}
