namespace Lanvemex.Components.Infrastructure
{
  /// <summary>
  /// Enumeration of remote action kinds
  /// </summary>
  public enum RemoteActionKind
  {
    /// <summary>
    /// Start new shape action
    /// </summary>
    StartNewShape,
    /// <summary>
    /// Start knit explorer action
    /// </summary>
    StartKnitExplorer,
    /// <summary>
    /// Show comb clamp configuration
    /// </summary>
    ShowConfigurationCombClamp,
    /// <summary>
    /// Show further configuration
    /// </summary>
    ShowConfigurationFurther,
    /// <summary>
    /// Show intarsia configuration
    /// </summary>
    ShowConfigurationIntarsia,
    /// <summary>
    /// Show knitting area configuration
    /// </summary>
    ShowConfigurationKnittingArea,
    /// <summary>
    /// Show optimization configuration
    /// </summary>
    ShowConfigurationOptimization,
    /// <summary>
    /// Show sintral configuration
    /// </summary>
    ShowConfigurationSintral,
    /// <summary>
    /// Show machine configuration
    /// </summary>
    ShowConfigurationMachine,
  }
}
