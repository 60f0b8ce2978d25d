namespace Lanvemex.Components.Data.PatternData.Shape
{
    /// <summary>
    /// The bounding box of a shape's points in raster units. A new box holds no point; each point
    /// added widens it. <c>bottom</c> is the lowest Y and <c>top</c> the highest, as the callers
    /// move a box that reaches below the bottom limit upwards.
    /// </summary>
    public sealed class ShapeBoundingBox
    {
        public int left = int.MaxValue;
        public int right = int.MinValue;
        public int bottom = int.MaxValue;
        public int top = int.MinValue;

        public static ShapeBoundingBox Create()
        {
            return new ShapeBoundingBox();
        }

        public bool IsEmpty => left > right || bottom > top;

        public int MinX => left;

        public int MaxX => right;

        public int MinY => bottom;

        public int MaxY => top;

        /// <summary>The box's width: from its left to its right edge.</summary>
        public int Width => right - left;

        /// <summary>The box's height: from its bottom to its top edge.</summary>
        public int Height => top - bottom;

        public void Add(Position<int> point)
        {
            if (point.X < left) left = point.X;
            if (point.X > right) right = point.X;
            if (point.Y < bottom) bottom = point.Y;
            if (point.Y > top) top = point.Y;
        }

        /// <summary>
        /// Widens this box by another one; an empty box adds nothing.
        /// </summary>
        public void Include(ShapeBoundingBox other)
        {
            if (other == null || other.IsEmpty)
            {
                return;
            }

            Add(new Position<int>(other.left, other.bottom));
            Add(new Position<int>(other.right, other.top));
        }
    }
}
