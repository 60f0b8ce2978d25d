namespace Lanvemex.Components.ViewModelFactory {
  using System.ComponentModel;

  /// <summary>
  /// A bindable base interface for the repository.
  /// </summary>
  public interface IRepositoryBindingBase : INotifyPropertyChanged {
    /// <summary>
    /// Gets the translation dictionary.
    /// </summary>
    TranslationDictionary Translation { get; }
  }
}
