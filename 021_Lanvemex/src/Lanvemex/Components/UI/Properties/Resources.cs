namespace Lanvemex.Components.UI.Properties
{
    /// <summary>
    /// The keys of the ribbon commands' images, each valued with its own name (the tree holds no images under them).
    /// </summary>
    internal static class Resources
    {
        public const string bTranslationCopy = "bTranslationCopy";

        public const string bInsertSintralFromTechnic = "bInsertSintralFromTechnic";

        public const string bInsertSintralFromDesign = "bInsertSintralFromDesign";

        public const string bTranslationCut = "bTranslationCut";

        public const string bDatabaseExplorer = "bDatabaseExplorer";

        public const string bDelete = "bDelete";

        public const string bDeleteNeedle = "bDeleteNeedle";

        public const string bDeleteRow = "bDeleteRow";

        public const string EditBarCircle = "EditBarCircle";

        public const string EditBarLine = "EditBarLine";
    }
}
