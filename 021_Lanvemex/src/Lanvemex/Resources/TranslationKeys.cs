namespace Lanvemex.Resources
{
    /// <summary>
    /// Groups of translation keys.
    /// </summary>
    public static class TranslationKeys
    {
        public const string UI_LABEL = "UI_LABEL";

        /// <summary>The rectangle drawing option's description (012), valued with its own name.</summary>
        public const string DrawingOption_RectangleDescription = "DrawingOption_RectangleDescription";
    }
}
