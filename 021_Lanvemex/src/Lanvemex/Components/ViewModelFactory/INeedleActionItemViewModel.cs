namespace Lanvemex.Components.ViewModelFactory {
  using Lanvemex.Components.Data.PatternData.State;

  /// <summary>
  /// Bindable needle action item.
  /// </summary>
  public interface INeedleActionItemViewModel : IStaticRepositoryItem<NeedleActionIds> {
    /// <summary>
    /// Gets the type of the needle action.
    /// </summary>
    /// <value>The type of the needle action.</value>
    NeedleActionIds NeedleActionIds { get; }
  }
}
