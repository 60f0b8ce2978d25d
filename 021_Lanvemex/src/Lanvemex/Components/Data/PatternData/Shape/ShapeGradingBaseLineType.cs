namespace Lanvemex.Components.Data.PatternData.Shape
{
    /// <summary>
    /// The kind of a single shape's grading base line, as the segment template 115 sets it (by
    /// number).
    /// </summary>
    public enum ShapeGradingBaseLineType
    {
    }
}
