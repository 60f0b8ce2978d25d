namespace Lanvemex.Components.ViewModelFactory {
  using Lanvemex.Components.Data.PatternData.PatternElement;

  /// <summary>
  /// A bindable pattern element queue.
  /// </summary>
  public interface IPatternElementContainerViewModel : IRepository<IPatternElementItemViewModel> {
    /// <summary>
    /// Adds the specified pattern element.
    /// </summary>
    /// <param name="patternElementData">The pattern element.</param>
    /// <returns><c>true</c> if the pattern element was successfully added.</returns>
    bool AddPatternElement(IPatternElementData patternElementData);
      void Cleanup();
      void OnLanguageChanged();
  }
}
