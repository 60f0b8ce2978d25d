namespace Lanvemex.Components.Infrastructure
{
  /// <summary>
  /// Enumeration of cursor position messages parts.
  /// </summary>
  public enum CursorPositionMessagePart
  {
    /// <summary>
    /// Needle area
    /// </summary>
    NeedleArea,
    /// <summary>
    /// Control data area
    /// </summary>
    ControlDataArea,
    /// <summary>
    /// Out of range
    /// </summary>
    OutOfRange
  }
}
