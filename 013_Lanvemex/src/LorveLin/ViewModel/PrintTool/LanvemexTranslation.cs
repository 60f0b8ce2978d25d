using Lanvemex;
using Lanvemex.Translation;

namespace LorveLin.ViewModel.PrintTool
{
    /// <summary>
    /// The translations by text id that the print tool's line element reads for its menu
    /// (<c>LanvemexTranslation.Singleton["PrintPreview.ArrowEditControl..."]</c>): the one
    /// translation dictionary, TranslationManager.Translation, which fills a missing id from the
    /// common texts.
    /// </summary>
    internal static class LanvemexTranslation
    {
        public static TranslationDictionary Singleton
        {
            get { return TranslationManager.Translation; }
        }
    }
}
