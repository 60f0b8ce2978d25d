namespace Lanvemex.Components.Data.PatternData.Shape;

/// <summary>
/// Kind of form module.
/// </summary>
[M1PlusRelevant]
public enum FormModuleKind : byte
{
    /// <summary>
    /// Unspecified (invalid/uninitialized).
    /// </summary>
    Undefined,

    /// <summary>
    /// Narrowing.
    /// </summary>
    Narrowing,

    /// <summary>
    /// Multi narrowing.
    /// </summary>
    MultiNarrowing,

    /// <summary>
    /// Widening.
    /// </summary>
    Widening,

    /// <summary>
    /// Multi widening.
    /// </summary>
    MultiWidening,

    /// <summary>
    /// Bind-off.
    /// </summary>
    BindOff
}
