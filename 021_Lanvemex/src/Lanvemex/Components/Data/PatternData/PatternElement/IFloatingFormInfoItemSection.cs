namespace Lanvemex.Components.Data.PatternData.PatternElement;

/// <summary>
/// A single floating form info section (color, action and floating form symbol).
/// </summary>
public interface IFloatingFormInfoItemSection
{
    /// <summary>
    /// Gets the key of the associated shape line.
    /// </summary>
    Key16 ShapeLineKey { get; }

    /// <summary>
    /// Gets or sets the item kind.
    /// </summary>
    FloatingFormInfoItemSectionKind Kind { get; set; }

    /// <summary>
    /// Gets or sets item index.
    /// </summary>
    ushort Index { get; set; }

    /// <summary>
    /// Gets or sets the special key.
    /// </summary>
    Key16 SpecialKey { get; set; }
}
