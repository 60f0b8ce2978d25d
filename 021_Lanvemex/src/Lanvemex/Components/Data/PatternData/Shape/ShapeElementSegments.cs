namespace Lanvemex.Components.Data.PatternData.Shape;

/// <summary>
/// The segments that follow a shape element's outline (<see cref="IShapeElement.FollowingSegments"/>):
/// the print sheet starts the element's outline at <see cref="Offset"/>.
/// </summary>
public sealed class ShapeElementSegments
{
    /// <summary>
    /// Gets or sets the offset of the first segment from the shape's origin, Y pointing up.
    /// </summary>
    public Position<double> Offset { get; set; }
}
