using Lanvemex.Components.Data;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// The needle margins of a single shape that the vision service's line usage counts (each
    /// value kept as set): the right margin, the left margin's line, and on each side the
    /// shape line of the first course and its key.
    /// </summary>
    public sealed class ShapeMargins
    {
        public ShapeMargin RightMargin { get; } = new ShapeMargin();

        public Key16 MarginLeftLineKey { get; set; }

        public Key16 MarginLeftFirstCourseShapeLineKey { get; set; }

        public ITableItemShapeLineViewModel MarginLeftFirstCourseShapeLine { get; set; }

        public Key16 MarginRightFirstCourseShapeLineKey { get; set; }

        public ITableItemShapeLineViewModel MarginRightFirstCourseShapeLine { get; set; }
    }

    /// <summary>
    /// One needle margin: the line key it counts for and its needle selection (none: empty); kept as set.
    /// </summary>
    public sealed class ShapeMargin
    {
        public Key16 LineKey { get; set; }

        public Key16 NeedleSelection { get; set; }
    }
}
