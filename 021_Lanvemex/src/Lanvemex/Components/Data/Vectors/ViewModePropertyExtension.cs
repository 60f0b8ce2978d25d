namespace Lanvemex.Components.Data.Vectors
{
    /// <summary>
    /// Represents an extension site of <see cref="ViewModeProperty"/>.
    /// </summary>
    public static class ViewModePropertyExtension
    {
        /// <summary>
        /// Gets the translation key by given <see cref="ViewModeProperty"/>.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns>Returns the translation key for the specified <see cref="ViewModeProperty"/>.</returns>
        public static string GetTranslationKey(this ViewModeProperty property)
        {
            // The key is the prefix plus the member name, e.g. "ViewModeProperty_" followed by
            // that name. Renaming a member changes its key.
            return "ViewModeProperty_" + property;
        }
    }
}
