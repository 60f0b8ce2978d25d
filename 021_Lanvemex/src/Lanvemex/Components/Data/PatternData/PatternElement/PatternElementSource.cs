namespace Lanvemex.Components.Data.PatternData.PatternElement;

/// <summary>
/// The source of the new pattern element.
/// </summary>
public enum PatternElementSource : byte
{
    /// <summary>
    /// This pattern element is invalid or was not initialized.
    /// </summary>
    Invalid = 0,

    /// <summary>
    /// Copy operation.
    /// </summary>
    CopyOperation,

    /// <summary>
    /// Created from a shape.
    /// </summary>
    Form,

    /// <summary>
    /// Imported.
    /// </summary>
    ImageImport,

    /// <summary>
    /// Recolored.
    /// </summary>
    Recolor,
    /// <summary>
    /// Made in the application itself (every pattern element but an advanced pattern, on load).
    /// </summary>
    Internal,
    /// <summary>
    /// Recolored automatically from the source element of an expanded state (the design region's recoloring).
    /// </summary>
    AutomaticRecolored,
}
