namespace Lanvemex.Vision
{
    /// <summary>
    /// The turning direction of a shape's outline, as <see cref="ShapeView.CalculateDirection"/>
    /// finds it from the signed area of its segments.
    /// </summary>
    internal enum EDirection
    {
        Negative,
        Positive
    }
}
