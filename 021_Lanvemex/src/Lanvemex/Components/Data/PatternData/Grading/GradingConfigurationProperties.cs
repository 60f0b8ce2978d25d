namespace Lanvemex.Components.Data.PatternData.Grading {
  /// <summary>
  ///   Properties which can be set by a configuration.
  /// </summary>
  public enum GradingConfigurationProperties {
    /// <summary>
    ///   Id of fabric type.
    /// </summary>
    FabricType,

    /// <summary>
    ///   Id of shapes.
    /// </summary>
    ShapeId,

    /// <summary>
    ///   Id values of shape type controls.
    /// </summary>
    ShapeTypeControlValues,

    /// <summary>
    ///   Does the fill element for intermediate sizes.
    /// </summary>
    FillElement
  }
}
