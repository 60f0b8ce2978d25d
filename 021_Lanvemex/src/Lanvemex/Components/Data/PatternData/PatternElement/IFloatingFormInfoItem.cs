namespace Lanvemex.Components.Data.PatternData.PatternElement;

/// <summary>
/// Container of the floating form info sub-elements.
/// </summary>
public interface IFloatingFormInfoItem
{
    /// <summary>
    /// Gets the color information.
    /// </summary>
    IFloatingFormInfoItemSection ColorInfo { get; }

    /// <summary>
    /// Gets the action information.
    /// </summary>
    IFloatingFormInfoItemSection ActionInfo { get; }

    /// <summary>
    /// Gets the floating form symbol information.
    /// </summary>
    IFloatingFormInfoItemSection FormSymbolInfo { get; }
}
