namespace Lanvemex.Components.Infrastructure
{
  /// <summary>
  /// Marks a view or dialog that is driven by a view model (MVVM). It declares no members.
  /// </summary>
  public interface IMVVMAvailable
  {
  }
}
