namespace Lanvemex.Components.Data.PatternData.Shape
{
    /// <summary>
    /// How a line of a shape element runs: along the single shape (level), across it (upright), or
    /// along the sizes (its grading point grouped, its place following the sizes).
    /// </summary>
    public enum PointShapeElementType
    {
        LineAlongSingleShape,
        LineAcrossSingleShape,
        LineAlongSize
    }
}
