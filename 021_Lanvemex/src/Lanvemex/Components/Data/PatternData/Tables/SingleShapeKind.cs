namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Kind of a single shape.
    /// </summary>
    public enum SingleShapeKind
    {
        /// <summary>
        /// None is 0 and is the default kind.
        /// </summary>
        None = 0,
        Body = 1,
        Sleeve = 2,
        CollarAndBlend = 3,

        // Names the grading view uses beside the members above.
        Bindoff = 4,
        Tubesock = 5,
        RegularShape = 6,
        WatermarkLine = 7,
        Normal = 8,

        // A simple piece (the template 111's).
        Simple = 20,

        // A piece imported from a DXF file and one traced from a background image (the fabric
        // piece business's imports).
        FabricPiece = 21,
        Vectorized = 22,

        // The armhole and the collar pieces (the fabric piece business's shape line defaults and
        // properties).
        Armhole = 23,
        Collar = 24,

        // A line (the template 109's).
        Line = 25,

        // An interline (the template 84's).
        Interline = 26,

        // A mark shape (the template 22's).
        TelrozoShapeMark = 30,
        // The left and right parts and their deductions (the basic-data template 56's).
        LeftDeduct = 40,
        LeftPart = 41,
        RightPartDeduct = 42,
        RightPart = 43,
        // The front part (the template 137's).
        Front = 44,
        // A piece (the template 51's).
        Piece = 45,
        // The shape's outer fabric line (the template 112's).
        ShapeOuterFabricLine = 46,
        // An outline (the basic-data template 113's).
        Outline = 47,
        // A part (the template 76's).
        Part = 48
    }
}
