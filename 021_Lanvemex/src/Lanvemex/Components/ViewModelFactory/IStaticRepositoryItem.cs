namespace Lanvemex.Components.ViewModelFactory {
  using System.Windows.Media;

  /// <summary>
  /// Bindable non-editable item only used for informational purposes.
  /// </summary>
  /// <typeparam name="TValue">The type of the internal value.</typeparam>
  public interface IStaticRepositoryItem<out TValue> : IStaticRepositoryItem {
    /// <summary>
    /// Gets the internal value.
    /// </summary>
    TValue Value { get; }
  }

  /// <summary>
  /// Non-generic base, so static items of any value type can be handled together.
  /// </summary>
  public interface IStaticRepositoryItem : IRepositoryItem {
    /// <summary>
    /// Gets the display text.
    /// </summary>
    string DisplayText { get; }

    /// <summary>
    /// Tells whether an additional value is shown with DisplayText.
    /// </summary>
    bool HasAdditionalValue { get; }
    
    /// <summary>
    /// Gets the indicator color.
    /// </summary>
    Color IndicatorColor { get; }

    /// <summary>
    /// Gets the indicator icon resource.
    /// </summary>
    string IndicatorIconResource { get; }

    /// <summary>
    /// Gets the indicator text.
    /// </summary>
    string IndicatorText { get; }
  }
}
