namespace Lanvemex.Components.UI.MainWindow
{
    /// <summary>
    /// The translation keys the drawing options name, each valued with its own name (the key the translation looks up).
    /// </summary>
    internal static class TranslationKeys
    {
        public const string DrawingOption_RectangleDescription = "DrawingOption_RectangleDescription";
    }
}
