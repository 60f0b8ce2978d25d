using Lanvemex.Translation;

namespace Lanvemex.TranslationMemory
{
    /// <summary>
    /// Texts of the shell extensions, read from the explorer extension pool of the translation
    /// manager (called as <c>Translator.Translate(key)</c> and <c>key.Translate()</c>).
    /// </summary>
    internal static class Translator
    {
        internal static string Translate(this string key)
        {
            return TranslationManager.GetExtensionText(key);
        }
    }
}
