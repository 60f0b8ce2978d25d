/*
 * Needle-related values a tool-tip can show, 14 names valued 0 to 13; Color is 0.
 */
namespace Lanvemex.Components.ViewModelFactory
{
  /// <summary>
  /// Contains all exposed needle kinds with languge-independent keys.
  /// </summary>
  public enum ToolTipConfigurationNeedleKind
  {
    Color,
    StitchLengthRear,
    StitchLengthFront,
    KnittingElementName,
    RegionName,
    ShapeName,
    Jacquard,
    NeedleData,
    NPKnittingSpeedCyclePerMinute,
    NPNeedleCountHalfNeedlesFalseMainNeedleBed,
    NPNeedleCountHalfNeedlesTrueAdditionalNeedleBed,
    NPNeedleCountHalfNeedlesTrueMainNeedleBed,
    NPTempo1MmPerSecBimu,
    /// <summary>
    /// bmpName, with value 13, is the only lowercase name.
    /// </summary>
    bmpName
  }
}
