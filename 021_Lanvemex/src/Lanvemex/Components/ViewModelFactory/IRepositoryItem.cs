namespace Lanvemex.Components.ViewModelFactory {
  /// <summary>
  /// A bindable repository item.
  /// </summary>
  public interface IRepositoryItem : IRepositoryBindingBase{

    /// <summary>
    /// Called when the UI language changes, so the item can refresh its translated text.
    /// </summary>
    void OnLanguageChanged();
  }
}
