namespace Lanvemex.Components.ViewModelFactory {
  using Lanvemex.Components.Data.PatternData.Shape;

  /// <summary>
  /// The bindable shape mark line position item.
  /// </summary>
  public interface IShapeMarkLinePosItemViewModel : IStaticRepositoryItem<ShapeMarkLinePos> {
    /// <summary>
    /// Tool tip shown for the mark line position item.
    /// </summary>
    string ToolTipText { get; }
  }
}
