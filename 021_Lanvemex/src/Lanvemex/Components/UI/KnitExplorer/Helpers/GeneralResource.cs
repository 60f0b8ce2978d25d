using Lanvemex.Translation;

namespace Lanvemex.Components.UI.KnitExplorer.Helpers
{
    /// <summary>
    /// Texts of the explorer's helpers, looked up by their name in the translations.
    /// </summary>
    internal static class GeneralResource
    {
        /// <summary>
        /// Gets the heading written before an exception in the explorer's log file.
        /// </summary>
        internal static string ErrorInformationLogOutput
        {
            get { return TranslationManager.Translation["ErrorInformationLogOutput"].ToString(); }
        }
    }
}
