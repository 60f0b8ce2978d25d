namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The user's display preferences that the ribbon commands read.
    /// </summary>
    public static class Preferences
    {
        /// <summary>
        /// Whether the commands show their coloured icons; when off, they show the plain debug icon.
        /// </summary>
        public static bool IsIconColorSchemeEnabled { get; set; } = true;
    }
}
