namespace Lanvemex.Components.ViewModelFactory {
  using Lanvemex.Components.Data.PatternData.Tables;
  using Lanvemex.Components.UI;
  using Lanvemex.Translation;
  using System;

  /// <summary>
  /// Viewmodel für die Garnfeinheit
  /// </summary>
  public class YarnQualityUnitViewModel : StaticRepository<IYarnQualityUnitItemViewModel, YarnQualityUnit>, IYarnQualityUnitViewModel {
    /// <summary>
    /// Konstruktor für Viewmodel Garnfeinheit
    /// </summary>
    public YarnQualityUnitViewModel() {
      this.InternalItems = new AsyncObservableCollection<IYarnQualityUnitItemViewModel>();

      // One entry per enum value, so adding a unit to the enum adds it to this list.
      foreach (YarnQualityUnit item in Enum.GetValues(typeof(YarnQualityUnit))) {
        this.InternalItems.Add(this.CreateNewItem(item));
      }
    }

    /// <summary>
    /// Erstellung eines neuen Entries
    /// </summary>
    /// <param name="value">Garnfeinheit</param>
    internal sealed override IYarnQualityUnitItemViewModel CreateNewItem(YarnQualityUnit value) {
      return new YarnQualityUnitItemViewModel(value);
    }

    /// <summary>
    /// Setzen der Basisinformationen
    /// </summary>
    /// <remarks>Anzeigename und Icons</remarks>
    protected override void SetBaseInformation() {
      // The display name is looked up with an empty translation key.
      this.DisplayName = TranslationManager.Translation[string.Empty].ToString();
    }
  }
}
