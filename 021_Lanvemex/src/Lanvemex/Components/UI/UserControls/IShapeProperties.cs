/*
 * Shape properties contract: callers set or read the shape data and call Update to have the
 * implementation act on it.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;

    [Guid ("F1D60839-1F20-4287-852F-34C7479363AB")]
    public interface IShapeProperties : ICleanup
    {
        IShapeData ShapeData { get; set; }
        void Update();
    }
}
