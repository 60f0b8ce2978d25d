/*
 * Adds a background color and an icon resource to a display-named repository.
 */
namespace Lanvemex.Components.ViewModelFactory {
  using System.Windows.Media;

  public interface IRepositoryBase: IRepositoryDisplayName {
    Color BackgroundColor { get; }
    string IconResource { get; }
  }
}
