namespace Lanvemex.Components.Infrastructure
{
  /// <summary>
  /// Declares an interface for an object that can clean up its resources.
  /// </summary>
  public interface ICleanup
  {
    /// <summary>
    /// Cleans up this instance.
    /// </summary>
    void Cleanup();
  }
}
