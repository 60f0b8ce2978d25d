namespace Lanvemex.Components.Infrastructure.Removable
{
  /// <summary>
  /// Declares an interface for a removable object.
  /// </summary>
  public interface IRemovable
  {
    /// <summary>
    /// Tries to remove this instance.
    /// </summary>
    /// <returns><c>true</c> if removed; <c>false</c> if remove failed.</returns>
    bool Remove();
  }
}
