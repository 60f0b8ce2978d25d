namespace Lanvemex.Components.Infrastructure
{
  /// <summary>
  /// Image selection of older message box variant
  /// </summary>
  public enum MessageBoxMessageImage
  {
    /// <summary>
    /// Uses the "information" image
    /// </summary>
    Information,
    /// <summary>
    /// Uses the "warning" image
    /// </summary>
    Warning,
    /// <summary>
    /// Uses the "error" image
    /// </summary>
    Error
  }
}
