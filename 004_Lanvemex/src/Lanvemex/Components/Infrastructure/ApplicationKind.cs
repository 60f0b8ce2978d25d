namespace Lanvemex.Components.Infrastructure
{
  /// <summary>
  /// Defines to identify the current running process.
  /// </summary>
  public enum ApplicationKind
  {
    /// <summary>
    /// Undefined process
    /// </summary>
    Undefined,
    /// <summary>
    /// Lanvemex Shape studio process.
    /// </summary>
    Lanvemex,
    /// <summary>
    /// GraphicKnittingStarter 32 bit process.
    /// </summary>
    Telrozo32,
    /// <summary>
    /// Knit explorer process.
    /// </summary>
    KnitExplorer,
    /// <summary>
    /// Template editor process.
    /// </summary>
    TemplateEditor,
    /// <summary>
    /// AutoTest commander component is in process.
    /// </summary>
    AutoTest,
    /// <summary>
    /// Client application process.
    /// </summary>
    Client
  }
}
