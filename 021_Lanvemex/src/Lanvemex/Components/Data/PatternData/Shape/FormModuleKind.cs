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
    BindOff,

    /// <summary>
    /// The kinds a pattern document registers its form, shape, module, structure and macro elements under.
    /// </summary>
    Form,

    Shape,

    Module,

    Structure,

    Macro
}
