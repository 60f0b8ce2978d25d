namespace Lanvemex.Components.Data.PatternData.Shape;

/// <summary>
/// Defines the way the border calculation is carried out (border inside vs border outside the shape).
/// </summary>
[M1PlusRelevant]
public enum BorderBehaviour : byte
{
    /// <summary>
    /// This decides whether the border width is laid inside or outside the shape contour.
    /// </summary>
    BorderInside,
    BorderOutside,
    // A short border (the vision service's result element).
    Short,
}
