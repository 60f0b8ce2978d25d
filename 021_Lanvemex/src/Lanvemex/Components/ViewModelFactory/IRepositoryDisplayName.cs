/*
 * Gives a bindable repository a display name for presentation.
 */
namespace Lanvemex.Components.ViewModelFactory {

  public interface IRepositoryDisplayName : IRepositoryBindingBase {
    string DisplayName { get; }
  }
}
