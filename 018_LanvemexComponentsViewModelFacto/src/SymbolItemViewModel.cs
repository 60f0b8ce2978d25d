/*
 * Wraps one SymbolId as a list item whose display text comes from a translation GID and whose
 * brush is drawn on demand. The constructor stores the symbol and GID before setting the display
 * text, because SetDisplayName reads the GID. SymbolBrush creates a vector item through dependency
 * injection on its first read and caches the brush it produces. A language change re-reads the
 * display text.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;

namespace Lanvemex.Components.ViewModelFactory {
  using Data.PatternData.State;
  using Data.Vectors;
  using Lanvemex.Translation;
  using global::System.Diagnostics;

  /// <summary>
  /// ViewModel für ein Symbol
  /// </summary>
  public class SymbolItemViewModel : StaticRepositoryItem<SymbolId>, ISymbolItemViewModel {
    /// <summary>
    /// GID handed to TranslationManager.GetTextByGID; kept so the text can be fetched again after a
    /// language change.
    /// </summary>
    private readonly string translationGuid;
    /// <summary>
    /// Cache for SymbolBrush; null until the property is first read.
    /// </summary>
    private Brush symbolBrush;
    private IVectorItem vectorItem;

    /// <summary>
    /// Konstruktor für ein Symbol
    /// </summary>
    /// <param name="symbolViewModel">Zugehöriges Symbol-ViewModel</param>
    /// <param name="symbol">Symbol</param>
    /// <param name="translationGuid">Übersetzung für das Symbol</param>
    public SymbolItemViewModel(SymbolViewModel symbolViewModel, SymbolId symbol, string translationGuid) {
      Value = symbol;
      this.translationGuid = translationGuid;
      // Must run after translationGuid is assigned, since SetDisplayName reads it.
      this.SetDisplayName();
      this.SetIndicator();
    }

    /// <summary>
    /// Pinsel der den Symbol darstellt
    /// </summary>
    public Brush SymbolBrush {
      get {
        // The brush is built only once; later reads return the cached instance, so changes to the
        // parameters below affect only newly created items.
        if (this.symbolBrush == null) {
          this.vectorItem = DependencyInjectionFactory.GetInstance<IVectorItem>(new object[] { this.Value });
          ViewModeParameterCombination viewModeParameterCombination = new ViewModeParameterCombination {
            Background = ViewModeParameter.Black, 
            Foreground = ViewModeForegroundParameter.White
          };
          this.symbolBrush = this.vectorItem.CreateSingleBkSymbolBrush(
            Colors.Transparent, 
            Colors.Transparent, 
            Colors.Black, 
            Colors.Transparent, 
            Colors.Transparent, 
            20D, 
            viewModeParameterCombination, 
            true, 
            true, 
            false, 
            SymbolId.NONE, 
            false, 
            false, 
            false, 
            false);
        }

        return this.symbolBrush;
      }
    }

    /// <summary>
    /// Setzen des Anzeigenamen
    /// </summary>
    protected sealed override void SetDisplayName() {
      this.DisplayText = TranslationManager.GetTextByGID(this.translationGuid);
    }

    /// <inheritdoc/>
    public override void OnLanguageChanged() {
      // The text is re-read in the new language before the base handling runs.
      this.SetDisplayName();
      base.OnLanguageChanged();
    }

    /// <summary>
    /// Setzen des Indikators
    /// </summary>
    protected sealed override void SetIndicator() {
    }
  }
}
