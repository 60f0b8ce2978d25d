using Lanvemex.Translation;

namespace Lanvemex.Components.Presentation
{
    /// <summary>
    /// The messages of the application, read from the translation of the current language.
    /// </summary>
    public static class ResourcesLib
    {
        /// <summary>
        /// Gets the message of this key in the current language.
        /// </summary>
        public static string GetMessage(string key)
        {
            return TranslationManager.Translation[key].ToString();
        }
    }
}
