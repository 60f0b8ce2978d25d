using Lanvemex.Resources;

namespace Lanvemex.Components.Data.PatternData.Grading {
  /// <summary>
  ///   Gradingvariations.
  /// </summary>
  public enum DeviationMeasuringUnitMonitoring {
    /// <summary>
    ///   Toleranzkontrolle in Schritten.
    /// </summary>
    [LocKey(UILabelNames.ttlToleranceControl, (TranslationKeys.UI_LABEL) )]
    Stitches = 0,

    /// <summary>
    ///   linear.
    /// </summary>
    [LocKey(UILabelNames.ttlLinearTolerances, (TranslationKeys.UI_LABEL) )]
    Linear = 1,

    /// <summary>
    ///   no monitoring.
    /// </summary>
    Nothing = 2
  }
}
