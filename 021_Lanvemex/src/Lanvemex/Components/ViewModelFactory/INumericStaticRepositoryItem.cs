namespace Lanvemex.Components.ViewModelFactory {
  /// <summary>
  /// The interface for numeric static repository items.
  /// </summary>
  /// <typeparam name="TValue">The internal value type.</typeparam>
  public interface INumericStaticRepositoryItem<out TValue> : IStaticRepositoryItem<TValue> {
    /// <summary>
    /// Numeric form of the item for binding, held as double whatever TValue is.
    /// </summary>
    double NumericValue { get; set; }

    double Minimum { get; set; }

    double Maximum { get; set; }

    /// <summary>
    /// Number of decimal places used when showing NumericValue.
    /// </summary>
    int DecimalPlaces { get; set; }
  }
}
