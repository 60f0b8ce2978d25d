namespace Lanvemex.Components.Infrastructure
{
  /// <summary>
  /// Enumeration of change kinds
  /// </summary>
  public enum ChangeKind
  {
    /// <summary>
    /// Process supposed to create a sintral
    /// </summary>
    CreateSintral,
    /// <summary>
    /// Current sintral is out of date
    /// </summary>
    SintralOutOfDate,
    /// <summary>
    /// A region's Sintral out-of-date flags were set
    /// </summary>
    Modified
  }
}
