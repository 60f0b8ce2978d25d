/*
 * Gives each YarnQualityUnit a display text from a fixed translation GID and a short indicator.
 * The constructor sets Value first because both setters switch on it. Only the NEC indicator comes
 * from the translation table; the others are fixed strings.
 */
namespace Lanvemex.Components.ViewModelFactory {
  using Lanvemex.Components.Data.PatternData.Tables;
  using Lanvemex.Translation;

  /// <summary>
  /// ViewModel für eine Garnfeinheit
  /// </summary>
  public class YarnQualityUnitItemViewModel : StaticRepositoryItem<YarnQualityUnit>, IYarnQualityUnitItemViewModel {
    /// <summary>
    /// Konstruktor für ViewModel Garnfeinheit
    /// </summary>
    /// <param name="yarnQualityUnit">Garnfeinheit</param>
    public YarnQualityUnitItemViewModel(YarnQualityUnit yarnQualityUnit) {
      this.Value = yarnQualityUnit;
      this.SetDisplayName();
      this.SetIndicator();
    }

    /// <summary>
    /// Setzen des Anzeigenamen
    /// </summary>
    protected sealed override void SetDisplayName() {
      // A value with no matching case keeps this GID, which is passed to the lookup unchanged.
      string gid = string.Empty;

      switch (this.Value) {
        case YarnQualityUnit.TEX:
          gid = "Tex_extended";
          break;
        case YarnQualityUnit.NM:
          gid = "Nm_extended";
          break;
        case YarnQualityUnit.DTEX:
          gid = "YarnQualityUnit_DTEX";
          break;
        case YarnQualityUnit.NEC:
          gid = "YarnQualityUnit_NEC";
          break;
        case YarnQualityUnit.NEW:
          gid = "YarnQualityUnit_NEW";
          break;
        case YarnQualityUnit.DEN:
          gid = "YarnQualityUnit_DEN";
          break;
      }

      this.DisplayText = TranslationManager.Translation[gid].ToString();
    }

    /// <summary>
    /// Setzen des Indikators
    /// </summary>
    protected sealed override void SetIndicator() {
      // A value with no matching case leaves IndicatorText as it was.
      switch (this.Value) {
        case YarnQualityUnit.TEX:
          this.IndicatorText = "Tex";
          break;
        case YarnQualityUnit.NM:
          this.IndicatorText = "Nm";
          break;
        case YarnQualityUnit.DTEX:
          this.IndicatorText = "Dtex";
          break;
        case YarnQualityUnit.NEC:
          // Unlike the other units, NEC's short form is taken from the translation table rather
          // than a fixed string.
          this.IndicatorText = TranslationManager.Translation["YarnQualityUnit_NEC_ShortVersion"].ToString();
          break;
        case YarnQualityUnit.NEW:
          this.IndicatorText = "NeW";
          break;
        case YarnQualityUnit.DEN:
          this.IndicatorText = "Den";
          break;
      }
    }
  }
}
