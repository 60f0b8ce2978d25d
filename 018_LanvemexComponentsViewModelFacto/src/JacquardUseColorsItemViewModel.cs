namespace Lanvemex.Components.ViewModelFactory {
  using Lanvemex.Components.Data.PatternData.Tables;
  using Lanvemex.Translation;

  /// <summary>
  /// ViewModel für die Anzeige der real genutzten Farben des Jacquardmusters
  /// </summary>
  public class JacquardUseColorsItemViewModel : StaticRepositoryItem<JacquardUseColors>, IJacquardUseColorsItemViewModel {
    /// <summary>
    /// Konstruktor für ViewModel für die Anzeige der real genutzten Farben des Jacquardmusters
    /// </summary>
    /// <param name="jacquardUseColors">Real genutzten Farben des Jacquardmusters</param>
    public JacquardUseColorsItemViewModel(JacquardUseColors jacquardUseColors) {
      this.Value = jacquardUseColors;
      this.SetDisplayName();
      this.SetIndicator();
    }

    /// <summary>
    /// Setzen des Anzeigenamen
    /// </summary>
    protected sealed override void SetDisplayName() {
      // A value without a case keeps the empty key and is looked up with it.
      string gid = string.Empty;

      switch (this.Value) {
        case JacquardUseColors.MinimumPerRow:
          gid = "JacquardUseColors_MinimumPerRow";
          break;
        case JacquardUseColors.Suited:
          gid = "JacquardUseColors_Suited";
          break;
        case JacquardUseColors.Similar:
          gid = "JacquardUseColors_Similar";
          break;
      }

      this.DisplayText = TranslationManager.Translation[gid].ToString();
    }

    /// <summary>
    /// Setzen des Indikators
    /// </summary>
    protected sealed override void SetIndicator() {
      // A value without a case leaves IndicatorText unchanged.
      switch (this.Value) {
        case JacquardUseColors.MinimumPerRow:
          this.IndicatorText = "MinimumPerRow";
          break;
        case JacquardUseColors.Suited:
          this.IndicatorText = "Suited";
          break;
        case JacquardUseColors.Similar:
          this.IndicatorText = "Similar";
          break;
      }
    }
  }
}
