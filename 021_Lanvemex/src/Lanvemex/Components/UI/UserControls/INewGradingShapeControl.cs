/*
 * Declares a grading shape control that is initialised with shape data and an adjust-shape-type
 * flag; ApplyData returns a boolean, and ShapeData reads the data back.
 */
using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.UserControls
{
    [System.Runtime.InteropServices.Guid("2F4F4A42-D0BE-4219-A16D-71D3DC6C8DC7")]
    public interface INewGradingShapeControl : ICleanup
    {
        void Init(IShapeData shapeData, bool useAsAdjustShapeType);
        IShapeData ShapeData { get; }
        bool ApplyData();
    }
}
