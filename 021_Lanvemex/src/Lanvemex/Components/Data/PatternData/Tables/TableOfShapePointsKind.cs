namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Kind of an entry of a shape element's shape line table: a point on the shape's outline or a
    /// free point beside it.
    /// </summary>
    public enum TableOfShapePointsKind : byte
    {
        /// <summary>
        /// ShapeLine is 0, so a line whose kind was never set is a shape line.
        /// </summary>
        ShapeLine = 0,
        FreePoint = 1,
    }
}
