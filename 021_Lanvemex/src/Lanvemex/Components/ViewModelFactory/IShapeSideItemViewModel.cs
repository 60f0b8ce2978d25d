namespace Lanvemex.Components.ViewModelFactory {
  using Lanvemex.Components.Data.PatternData.Shape;

  /// <summary>
  /// Bindable shape side item.
  /// </summary>
  public interface IShapeSideItemViewModel : IStaticRepositoryItem<ShapeSide> {
    /// <summary>
    /// Gets the tool tip text.
    /// </summary>
    string ToolTipText { get; }
  }
}
