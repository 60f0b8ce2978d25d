using System;
namespace Lanvemex.Components.ViewModelFactory
{
  /// <summary>
  /// ToolTip Configuration Type.
  /// </summary>
  public enum ToolTipConfigurationType
  {
    /// <summary>
    /// Tooltip configuration types named after a punctuation sign.
    /// </summary>
    Dot,
    Comma,
    Minus
  }
}
