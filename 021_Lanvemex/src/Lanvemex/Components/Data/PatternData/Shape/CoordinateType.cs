namespace Lanvemex.Components.Data.PatternData.Shape;

/// <summary>
/// This is the unit kind of a shape coordinate. Undefined comes first so that a default value reads
/// as uninitialised.
/// </summary>
[M1PlusRelevant]
public enum CoordinateType : byte
{
    /// <summary>
    /// The coordinate type is undefined (invalid) or has not been initialized.
    /// </summary>
    Undefined,

    /// <summary>
    /// Height and width come in pairs for lines, stitches and stepping, and SteppingFactor is a
    /// single value.
    /// </summary>
    LineHeight,
    LineWidth,

    StitchHeight,
    StitchWidth,

    SteppingHeight,
    SteppingWidth,
    SteppingFactor,
}
