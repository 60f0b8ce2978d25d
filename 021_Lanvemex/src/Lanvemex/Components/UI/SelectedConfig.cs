namespace Lanvemex.Components.UI
{
    /// <summary>The user's ribbon settings; a new user's: small icons on the large buttons too.</summary>
    public class SelectedConfig
    {
        public static SelectedConfig Current { get; } = new SelectedConfig();

        /// <summary>Whether the ribbon's large buttons show the large icons.</summary>
        public bool UseLargeRibbonIcons { get; set; }
    }
}
