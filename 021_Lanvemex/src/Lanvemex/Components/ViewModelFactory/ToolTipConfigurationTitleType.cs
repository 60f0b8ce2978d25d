namespace Lanvemex.Components.ViewModelFactory
{
  /// <summary>
  /// Title type.
  /// </summary>
  public enum ToolTipConfigurationTitleType
  {
    /// <summary>
    /// Tooltip titles are shown either as text or as a symbol.
    /// </summary>
    Text,
    Symbol
  }
}
