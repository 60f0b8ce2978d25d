namespace Lanvemex.Components.UI.CommonResources.Attached
{
  /// <summary>
  /// Where a control's text sits beside it (MelnoroProperties.TextPosition).
  /// </summary>
  public enum TextPosition
  {
    Right
  }
}
