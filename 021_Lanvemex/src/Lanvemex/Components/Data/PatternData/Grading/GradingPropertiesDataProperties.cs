namespace Lanvemex.Components.Data.PatternData.Grading {
  /// <summary>
  ///   Grading properties.
  /// </summary>
  public enum GradingPropertiesDataProperties {
    /// <summary>
    ///   User input unit.
    /// </summary>
    UserInputUnit,

    /// <summary>
    ///   Stitch density to.
    /// </summary>
    StitchDensityTo,

    /// <summary>
    ///   Is handknitting method.
    /// </summary>
    IsHandKnittingMethod,

    /// <summary>
    ///   Stepping logic.
    /// </summary>
    SteppingLogic,

    /// <summary>
    ///   Deviation measuing unit monitoring.
    /// </summary>
    DeviationMeasuringUnitMonitoring,

    /// <summary>
    ///   Maximum deviation length.
    /// </summary>
    MaximumDeviationLength,

    /// <summary>
    ///   Maximum deviation width.
    /// </summary>
    MaximumDeviationWidth,

    // Names the grading view uses beside the members above.
    GroupingKnittingRanges,
    KnittingRangeLength
  }
}
