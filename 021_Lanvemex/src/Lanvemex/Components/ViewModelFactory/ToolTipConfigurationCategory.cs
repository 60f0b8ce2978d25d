namespace Lanvemex.Components.ViewModelFactory
{
  /// <summary>
  /// ToolTip Configuration Category with languge-independent keys.
  /// </summary>
  public enum ToolTipConfigurationCategory
  {
    /// <summary>
    /// Groups tooltip items by source, namely needle, control or drawing data.
    /// </summary>
    NeedleData,
    ControlData,
    Drawing
  }
}
