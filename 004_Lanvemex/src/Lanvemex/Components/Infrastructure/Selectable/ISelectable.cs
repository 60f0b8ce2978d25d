namespace Lanvemex.Components.Infrastructure.Selectable
{
  /// <summary>
  /// Provides selectable state of an object.
  /// </summary>
  public interface ISelectable
  {
    /// <summary>
    /// Gets or sets a value indicating whether this instance is selected.
    /// </summary>
    /// <value><c>true</c> if this instancee si selected; otherwise, <c>false</c>.</value>
    bool IsSelected { get; set; }
  }
}
