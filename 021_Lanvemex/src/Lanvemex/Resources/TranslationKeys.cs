namespace Lanvemex.Resources
{
    /// <summary>
    /// Groups of translation keys.
    /// </summary>
    public static class TranslationKeys
    {
        public const string UI_LABEL = "UI_LABEL";
    }
}
