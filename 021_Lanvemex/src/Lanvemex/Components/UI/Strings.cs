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

        // The print settings' choice texts (the printing texts, TranslationsPrinting.resx).
        public static string Text_FabricPieceIdsAll => Melnoro.Localization.Application.TranslationsPrinting.ResourceManager.GetString("Text_FabricPieceIdsAll");
        public static string Text_FabricPieceIdsUserdefined => Melnoro.Localization.Application.TranslationsPrinting.ResourceManager.GetString("Text_FabricPieceIdsUserdefined");
        public static string Text_Measurement => Melnoro.Localization.Application.TranslationsPrinting.ResourceManager.GetString("Text_Measurement");
        public static string Text_Measurements => Melnoro.Localization.Application.TranslationsPrinting.ResourceManager.GetString("Text_Measurements");
        public static string Text_Stitchdensity => Melnoro.Localization.Application.TranslationsPrinting.ResourceManager.GetString("Text_Stitchdensity");
        public static string Text_Yarn => Melnoro.Localization.Application.TranslationsPrinting.ResourceManager.GetString("Text_Yarn");
        public static string Text_Knittedranges => Melnoro.Localization.Application.TranslationsPrinting.ResourceManager.GetString("Text_Knittedranges");
        public static string Text_TableTypesNone => Melnoro.Localization.Application.TranslationsPrinting.ResourceManager.GetString("Text_TableTypesNone");
    }
}
