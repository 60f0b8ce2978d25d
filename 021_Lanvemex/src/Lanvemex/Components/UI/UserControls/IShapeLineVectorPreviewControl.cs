/*
 * Preview control for a shape line vector: it exposes its WPF element read-only, while the single
 * shape and the shape element it works on are both settable.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;

    [Guid ("C04DB0C3-BB90-43D5-B08F-1CA8FC108AB1")]
    public interface IShapeLineVectorPreviewControl : ICleanup
    {
        FrameworkElement ShapeLineVectorPreviewControl { get; }

        ISingleShape SingleShape { get; set; }

        IShapeElement ShapeElement { get; set; }
    }
}
