namespace Lanvemex.Components.ViewModelFactory {
  using Lanvemex.Components.Data.PatternData.PatternElement;

  /// <summary>
  /// Pattern element view model interface.
  /// </summary>
  public interface IPatternElementDataViewModel : ITablePresenterViewModel {
    /// <summary>
    /// Jacquard table view model for this pattern element data.
    /// </summary>
    IJacquardViewModel TableJacquardViewModel { get; }

    /// <summary>
    /// Gets the view model pattern element data element.
    /// </summary>
    IPatternElementData PatternElementData { get; }
  }
}
