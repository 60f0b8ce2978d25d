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
    Knittingelement
}
