namespace Lanvemex.Components.Data.PatternData.Shape
{
    /// <summary>The alignment of a concrete dimensioning (the basic-data template 113's).</summary>
    public enum ShapeDimensionAlign
    {
        Horizontal = 0
    }

    /// <summary>The coordinate a concrete dimensioning measures in (the basic-data template 113's).</summary>
    public enum ShapeDimensionCoordinate
    {
        PositiveX = 0,
        NegativeX = 1,
        NonNegative = 2
    }

    /// <summary>How a line's curve vertices are defined (the basic-data template 113's).</summary>
    public enum ShapeCurveVertexDefinitionStyle
    {
        ThirdPoint = 0
    }
}
