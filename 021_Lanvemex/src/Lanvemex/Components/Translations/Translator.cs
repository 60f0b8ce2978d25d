namespace Lanvemex.Components.Translations
{
    using Lanvemex.Translation;

    /// <summary>
    /// The translation a template (setter 75) gives its ids and keys: the text the translation
    /// table holds for the key.
    /// </summary>
    internal static class Translator
    {
        internal static string Translate(string key) => TranslationManager.Translation[key].ToString();
    }
}
