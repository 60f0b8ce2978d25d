namespace Lanvemex.Components.UI
{
    /// <summary>
    /// Settings shared by every view model.
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// Gets or sets a value indicating whether the view models handle keys in dialog mode.
        /// </summary>
        public static bool IsDialogKeyMode { get; set; }

        /// <summary>
        /// Gets the translated texts, looked up by key (the input validation rules' messages).
        /// </summary>
        public static TranslationDictionary Translation
        {
            get { return Lanvemex.Translation.TranslationManager.Translation; }
        }
    }
}
