namespace Lanvemex.Components.UI.KnitExplorer
{
    /// <summary>
    /// Names shared by the explorer's items and attribute sets.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// The attribute that holds an item's name.
        /// </summary>
        public const string NAME_ATTRIBUTE = "Name";
    }
}
