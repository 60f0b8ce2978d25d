namespace Lanvemex.Components.Data.PatternData.Shape
{
    /// <summary>
    /// Whether a shape line is flipped against its drawing direction.
    /// </summary>
    public enum FlipMark
    {
        Unflip,
        Flip
    }
}
