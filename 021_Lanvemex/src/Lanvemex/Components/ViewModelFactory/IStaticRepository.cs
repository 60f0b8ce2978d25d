namespace Lanvemex.Components.ViewModelFactory {
  using System.Collections.Generic;

  /// <summary>
  /// The static repository.
  /// </summary>
  /// <typeparam name="TItem">The type of the item.</typeparam>
  public interface IStaticRepository<TItem> : IRepository<TItem> where TItem : IRepositoryItem {
    /// <summary>
    /// Returns only the items that may be edited, out of all Items.
    /// </summary>
    IEnumerable<TItem> GetEditAbleItems();
  }
}
