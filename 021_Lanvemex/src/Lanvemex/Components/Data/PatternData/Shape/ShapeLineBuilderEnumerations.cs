namespace Lanvemex.Components.Data.PatternData.Shape
{
    /// <summary>
    /// Whether a shape line stands mirrored (the line builder takes the element's mirrored turning
    /// direction for it).
    /// </summary>
    public enum MirrorType : byte
    {
        None = 0,
        Mirrored = 1,
    }

    /// <summary>
    /// How a sub line relates to its main line (a static sub line is listed among the main line's
    /// sub lines).
    /// </summary>
    public enum RelationLNoType : byte
    {
        None = 0,
        StaticSubLine = 1,
    }

    /// <summary>
    /// The style of a shape element, which decides the lines whose function the line builder
    /// keeps.
    /// </summary>
    public enum ShapeElementStyleType : byte
    {
        ShapeElement = 0,
        StartLine = 1,
        HorizontalWithParallelBars = 2,
        HorizontalWithRightAngleBars = 3,
        TriDimensionalRepeaterWorkingShape = 4,
    }

    /// <summary>
    /// The structure of a shape element's knitting (a plain one turns vertical lines oblique).
    /// </summary>
    public enum ModeOfStructure : byte
    {
        Default = 0,
        Plain = 1,
    }

    /// <summary>
    /// The end of a line list a walk goes to: towards the start (minus) or the end (plus).
    /// </summary>
    public enum ShapeObjectEnds : byte
    {
        Minus = 0,
        Plus = 1,
    }

    /// <summary>
    /// How a single shape's lines extend at a curve: closed, or open to one or both sides.
    /// </summary>
    public enum ShapeLineExtension : byte
    {
        Closed = 0,
        OpenOneSided = 1,
        OpenTwoSided = 2,
    }

    /// <summary>
    /// Whether a single shape stands alone or is the mirrored copy of another.
    /// </summary>
    public enum SingleShapeType : byte
    {
        Single = 0,
        Mirrored = 1,
    }

    /// <summary>
    /// The narrowing look of a raw number (a shape line's stored one).
    /// </summary>
    public static class ShapeNarrowingLookExtensions
    {
        /// <summary>
        /// The look of the number; null where no look has it.
        /// </summary>
        public static ShapeNarrowingLook? ToShapeNarrowingLook(this byte value)
        {
            return System.Enum.IsDefined(typeof(ShapeNarrowingLook), value) ? (ShapeNarrowingLook)value : null;
        }
    }
}
