namespace Lanvemex.Components.ViewModelFactory
{
  /// <summary>
  /// ToolTip Configuration unit of measurement.
  /// </summary>
  public enum ToolTipConfigurationUnit
  {
    /// <summary>
    /// Unit system applied to numeric tooltip values.
    /// </summary>
    Metric,
    Imperial
  }
}
