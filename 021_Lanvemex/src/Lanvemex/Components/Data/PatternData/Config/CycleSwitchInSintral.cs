namespace Lanvemex.Components.Data.PatternData.Config {
  /// <summary>
  ///   Cycle switch on sintral instruction when program can not be combined.
  /// </summary>
  public enum CycleSwitchInSintral {
    /// <summary>
    ///   Before start function cycle switch call.
    /// </summary>
    BeforeStart,

    /// <summary>
    ///   On start function cycle switch call.
    /// </summary>
    AfterStart,

    /// <summary>
    ///   Not used.
    /// </summary>
    None,

    /// <summary>
    ///   Cycle switch will be output as a comment.
    /// </summary>
    AsComment
  }
}
