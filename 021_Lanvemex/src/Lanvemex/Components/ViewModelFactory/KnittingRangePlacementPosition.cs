namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Where a knitting range placement stands (the single shape business's segments of a placement
    /// read it): following the shape, at its mark or its reference's position, or else at a stored
    /// position, with the line (by index) or mark it was placed at. Each value is kept as set; a new
    /// placement follows the shape, at no stored line or mark.
    /// </summary>
    public sealed class KnittingRangePlacementPosition
    {
        public bool IsFollowingShape { get; set; } = true;

        public double Position { get; set; }

        public int ShapeLineIndex { get; set; } = -1;

        public ITableItemShapeLineViewModel ShapeLine { get; set; }

        public ITableItemShapeMarkViewModel ShapeMark { get; set; }
    }
}
