using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The translated text of a key, as the shape service's messages read it: the translation's
    /// entry for the key.
    /// </summary>
    internal static class GlobalizationHelper
    {
        internal static string GetTranslatedString(string key)
        {
            return TranslationManager.Translation[key].ToString();
        }
    }
}
