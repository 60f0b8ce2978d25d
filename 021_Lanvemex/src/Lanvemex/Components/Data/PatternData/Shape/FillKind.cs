namespace Lanvemex.Components.Data.PatternData.Shape;

/// <summary>
/// This chooses whether a shape is filled with a plane pattern or with an image.
/// </summary>
[M1PlusRelevant]
public enum FillKind : byte
{
    /// <summary>
    /// Plane is zero, so it is the default fill kind.
    /// </summary>
    Plane,
    Image,

    // The fill kinds the shape element properties name: a pattern element or a knitting element fill.
    Pattern,
    Knittingelement,

    // The fill kinds A's shape rasterizer tells apart: the whole inside filled (a transparent needle
    // action or knitting element, and a colour) or a control element's nodes repeated over it.
    WHOLETRANSPARENT,
    IDENTIFIER
}

/// <summary>
/// Whether a shape element's fill pattern is repeated over the element or placed once.
/// </summary>
public enum FillPatternMode : byte
{
    Repeat,
    Single
}
