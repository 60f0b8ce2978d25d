/*
 * Builds the symbol list from every key in SymbolDictionary, each item getting the dictionary
 * value as its translation GID. GetAutomaticSymbolItems derives a second list on first call and
 * caches it. That list is not in InternalItems, so OnLanguageChanged forwards language changes to
 * it explicitly.
 */
namespace Lanvemex.Components.ViewModelFactory {
  using Lanvemex.Components.Data.PatternData.State;
  using Lanvemex.Components.UI;
  using Lanvemex.Translation;
  using System.Collections.Generic;
  using System.Linq;
  using ExtensionMethods;

  /// <summary>
  /// Viewmodel für ein Symbol
  /// </summary>
  public class SymbolViewModel : StaticRepository<ISymbolItemViewModel, SymbolId>, ISymbolViewModel {
    private IList<ISymbolItemViewModel> automaticAuxSymbols;

    /// <summary>
    /// Konstruktor für ViewModel Symbole
    /// </summary>
    public SymbolViewModel() {
      this.InternalItems = new AsyncObservableCollection<ISymbolItemViewModel>();

      foreach (var item in SymbolDictionary.Dictionary) {
        this.InternalItems.Add(this.CreateNewItem(item.Key));
      }
    }

    /// <summary>
    /// Get automatic symbols
    /// </summary>
    public IEnumerable<ISymbolItemViewModel> GetAutomaticSymbolItems() {
      // Built once; later calls return the same list even if InternalItems changes afterwards.
      if (this.automaticAuxSymbols == null) {
        this.automaticAuxSymbols = new List<ISymbolItemViewModel>();

        // Inclusive range: value 1000 becomes symbol 1800 and 1499 becomes 2299. ToString gives
        // the enum member name, or the number as text if the shifted value has no named member,
        // and that string is used as the GID.
        foreach (ISymbolItemViewModel symbolItemViewModel in this.InternalItems.Where(itm => (int)itm.Value >= 1000 && (int)itm.Value <= 1499)) {
          SymbolId newSymbol = symbolItemViewModel.Value;
          newSymbol = newSymbol + 800;
          this.automaticAuxSymbols.Add(new SymbolItemViewModel(this, newSymbol, newSymbol.ToString()));
        }
      }

      return this.automaticAuxSymbols;
    }

    /// <summary>
    /// Handling of language changed
    /// </summary>
    public override void OnLanguageChanged() {
      // Null until GetAutomaticSymbolItems has run, in which case there is nothing to forward.
      this.automaticAuxSymbols?.ForEach(itm => itm.OnLanguageChanged());
      base.OnLanguageChanged();
    }

    /// <summary>
    /// Erstellung eines neuen Entries
    /// </summary>
    /// <param name="value">Symbol</param>
    internal sealed override ISymbolItemViewModel CreateNewItem(SymbolId value) {
      string text;

      // Keys from the constructor are always found; other values fall back to the enum's string
      // form as GID.
      if (SymbolDictionary.Dictionary.TryGetValue(value, out text)) {
        return new SymbolItemViewModel(this, value, text);
      } else {
        return new SymbolItemViewModel(this, value, value.ToString());
      }
    }

    /// <summary>
    /// Setzen der Basisinformationen
    /// </summary>
    /// <remarks>Anzeigename und Icons</remarks>
    protected override void SetBaseInformation() {
      this.DisplayName = TranslationManager.Translation["DesignSymbol_NeedleDataFindReplaceDialog"].ToString();
      this.IconResource = "AuxilarySymbols16";
    }
  }
}
