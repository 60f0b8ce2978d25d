namespace Lanvemex.Components.ViewModelFactory {
  using Lanvemex.Components.Data.PatternData.Tables;
  using Lanvemex.Components.UI;
  using Lanvemex.Translation;
  using System;

  /// <summary>
  /// Viewmodel für die reale Farbnutzung im Jacquardmuster
  /// </summary>
  public class JacquardUseColorsViewModel : StaticRepository<IJacquardUseColorsItemViewModel, JacquardUseColors>, IJacquardUseColorsViewModel {
    /// <summary>
    /// Konstruktor für Viewmodel für die reale Farbnutzung im Jacquardmuster
    /// </summary>
    public JacquardUseColorsViewModel() {
      this.InternalItems = new AsyncObservableCollection<IJacquardUseColorsItemViewModel>();

      // One entry per enum value, in the order Enum.GetValues returns them, so a new enum member
      // appears in the list without further changes here.
      foreach (JacquardUseColors item in Enum.GetValues(typeof(JacquardUseColors))) {
        this.InternalItems.Add(this.CreateNewItem(item));
      }
    }

    /// <summary>
    /// Erstellung eines neuen Entries
    /// </summary>
    /// <param name="value">Farbnutzung</param>
    internal sealed override IJacquardUseColorsItemViewModel CreateNewItem(JacquardUseColors value) {
      return new JacquardUseColorsItemViewModel(value);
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
