namespace Lanvemex.Components.Data.PatternData.Shape
{
    /// <summary>
    /// The shape element whose lines a rasterizing run of the shape data rasterizes (the
    /// rasterized shape line's element), kept as set.
    /// </summary>
    internal sealed partial class ShapeData
    {
        public IShapeElement ShapeElement { get; set; }
    }
}
