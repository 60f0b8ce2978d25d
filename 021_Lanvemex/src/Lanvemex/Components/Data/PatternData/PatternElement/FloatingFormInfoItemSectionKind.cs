namespace Lanvemex.Components.Data.PatternData.PatternElement;

/// <summary>
/// Item section kind for the floating form info array.
/// </summary>
public enum FloatingFormInfoItemSectionKind
{
    /// <summary>
    /// Range atributes.
    /// </summary>
    RangeAttributes = 0,

    /// <summary>
    /// Narrowing.
    /// </summary>
    Narrowing = 1,

    /// <summary>
    /// Widening.
    /// </summary>
    Widening = 2,

    /// <summary>
    /// Fadeout.
    /// </summary>
    Fadeout = 3,

    /// <summary>
    /// Imitated neck.
    /// </summary>
    ImitatedNeck = 4,

    /// <summary>
    /// Multi-step narrowing.
    /// </summary>
    MultiStepNarrowing = 5,

    /// <summary>
    /// Multi-step widening.
    /// </summary>
    MultiStepWidening = 6,

    /// <summary>
    /// Mark.
    /// </summary>
    Mark = 7,

    /// <summary>A knitting element and a shape line the shape rasterizer's RasterizeShape records a needle under.</summary>
    KnittingElement = 8,
    ShapeLine = 9,
}
