namespace Lanvemex.Components.ViewModelFactory {
  using System.Collections.ObjectModel;

  /// <summary>
  /// The repository.
  /// </summary>
  /// <typeparam name="TItem">The type of the item.</typeparam>
  public interface IRepository<TItem> : IRepositoryBase where TItem : IRepositoryItem {
    /// <summary>
    /// Gets the bindable items.
    /// </summary>
    ReadOnlyObservableCollection<TItem> Items { get; }


  }
}
