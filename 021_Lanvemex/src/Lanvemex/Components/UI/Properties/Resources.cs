namespace Lanvemex.Components.UI.Properties
{
    /// <summary>
    /// The keys of the ribbon commands' images, each valued with its own name (no image is held under them).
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

        // The label, tooltip and icons of the test method commands (LanvemexCommands.cs): the texts
        // through the translation under their keys, the icons the image library's under theirs.
        public const string Design = "Design";

        public static string CreatesADesignTooltip => Lanvemex.Translation.TranslationManager.Translation[nameof(CreatesADesignTooltip)].ToString();

        public static System.Windows.Media.ImageSource icon_16_add => WPFHelper.LoadImage(nameof(icon_16_add));

        public static System.Windows.Media.ImageSource icon_32_add => WPFHelper.LoadImage(nameof(icon_32_add));
    }
}
