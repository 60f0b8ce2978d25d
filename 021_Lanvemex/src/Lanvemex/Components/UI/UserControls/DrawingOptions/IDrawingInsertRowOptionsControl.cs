/*
 * Ties an insert-row drawing tool to its options control, which also follows the shared drawing
 * option and cleanup contracts.
 */
namespace Lanvemex.Components.UI.UserControls.DrawingOptions
{
    using Lanvemex.Components.Business.Drawing;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;

    [Guid ("D2A761EE-CE8B-44D5-A30C-4A95B29FBE05")]
    public interface IDrawingInsertRowOptionsControl : IDrawingOptionControl, ICleanup
    {
        IDrawingInsertRow Tool { get; set; }
    }
}
