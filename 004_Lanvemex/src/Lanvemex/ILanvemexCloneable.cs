namespace Lanvemex
{
  /// <summary>
  /// Generic self using interface for object clone purposes
  /// </summary>
  public interface ILanvemexCloneable<out T>
  {
    /// <summary>
    /// Returns a persitent data clone of the current instance. The clones type is T
    /// </summary>
    /// <returns>returns a presistence less clone of the current instance. The clones type is T</returns>
    T LanvemexClone();
  }
}
