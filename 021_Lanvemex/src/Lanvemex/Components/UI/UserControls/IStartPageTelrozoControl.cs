/*
 * Start page control for Telrozo: it holds settable shape data, creates a grading shape on
 * request, and raises RequestClose when it wants to be closed.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;

    [Guid ("42C65FC9-3269-4E8F-A624-3479A27E7415")]
    public interface IStartPageTelrozoControl : ICleanup
    {
        IShapeData ShapeData { get; set; }

        void CreateGradingShapeCommand ();

        event EventHandler RequestClose;
    }
}
