namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Content kind of a mark.
    /// </summary>
    public enum MarkContentKind : byte
    {
        /// <summary>
        /// KnittingElement is 0 and is the default content kind.
        /// </summary>
        KnittingElement = 0,
        PatternElement = 1,

        // Names the grading view uses beside the members above.
        None = 2,
        All = 3,
        // A mark showing its own text, or its shape's figure rule (the parametric templates' marks).
        StandardText = 20,
        FigureRule = 21,
        // A grading point's one mark, as the DXF import makes each point it reads.
        One = 4,

        // Invariable content (the template 109's).
        Invariable = 22,

        // The template 83's notch mark.
        Notch = 23,

        // A proxy mark, whose position the rasterized mark may move (the shape mark rasterizer's).
        Proxy = 24,

        // A referenced text (the template 22's).
        ReferencedText = 30,
        // A mark that only references another (the template 27's).
        ExclusivelyReferencedMark = 31,
        // A text mark (the template 137's).
        Text = 32,
        // A simple mark (the basic-data template 113's).
        Simple = 33,
        // A font and a dynamic length field (the template 139's).
        Font = 41,
        DynamicLengthField = 42,
        // A curve control and a point (the template 76's).
        CurveControl = 34,
        Point = 35,
        // The shoulder's telescoping widening (the template 50's).
        TelescopingShoulderErweitern = 36
    }
}
