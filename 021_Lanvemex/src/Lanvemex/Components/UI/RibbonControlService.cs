namespace Lanvemex.Components.UI
{
    /// <summary>
    /// Works out how ribbon controls are laid out for a command.
    /// </summary>
    public static class RibbonControlService
    {
        /// <summary>
        /// The largest size a command's controls can take with the images it has: "Large" with a large
        /// image, "Medium" with a medium one, else "Small".
        /// </summary>
        public static string GetRibbonSizeDefinitionFromImageSources(string smallImageSource, string mediumImageSource, string largeImageSource)
        {
            if (!string.IsNullOrEmpty(largeImageSource))
            {
                return "Large";
            }

            return string.IsNullOrEmpty(mediumImageSource) ? "Small" : "Medium";
        }
    }
}
