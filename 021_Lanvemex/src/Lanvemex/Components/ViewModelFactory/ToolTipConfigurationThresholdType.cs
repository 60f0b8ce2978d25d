/*
 * Reference kinds for a tool-tip threshold, held by ThresholdReferenceType; StitchDensity is 0.
 */
namespace Lanvemex.Components.ViewModelFactory
{
  public enum ToolTipConfigurationThresholdType
  {
    StitchDensity,
    Gauge
  }
}
