namespace Lanvemex.Components.Data.PatternData.Grading {
  /// <summary>
  ///   Grading data properties.
  /// </summary>
  public enum GradingDataProperties {
    /// <summary>
    ///   Selected shape size id.
    /// </summary>
    SelectedShapeSizeId
  }
}
