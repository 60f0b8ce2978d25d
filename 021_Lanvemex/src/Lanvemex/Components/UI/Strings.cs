/*
 * Gathers the texts and settings the view models share as static members: a dialog key mode flag,
 * the translation dictionary, and named properties over the printing resource texts. Every text
 * property looks up its key again on each read, so nothing is cached and the text follows the
 * culture in force when it is read.
 */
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
            // Forwards to the translation manager on every read, so a dictionary replaced there
            // shows here at once.
            get { return Lanvemex.Translation.TranslationManager.Translation; }
        }

        // The print settings' choice texts (the printing texts, TranslationsPrinting.resx).
        public static string Text_FabricPieceIdsAll => Melnoro.Localization.Application.TranslationsPrinting.ResourceManager.GetString("Text_FabricPieceIdsAll");
        /// <summary>
        /// ResourceManager.GetString with only a name uses the current UI culture and returns null
        /// for a key the resources lack, so a misspelled key gives a null text rather than an
        /// exception.
        /// </summary>
        public static string Text_FabricPieceIdsUserdefined => Melnoro.Localization.Application.TranslationsPrinting.ResourceManager.GetString("Text_FabricPieceIdsUserdefined");
        public static string Text_Measurement => Melnoro.Localization.Application.TranslationsPrinting.ResourceManager.GetString("Text_Measurement");
        public static string Text_Measurements => Melnoro.Localization.Application.TranslationsPrinting.ResourceManager.GetString("Text_Measurements");
        public static string Text_Stitchdensity => Melnoro.Localization.Application.TranslationsPrinting.ResourceManager.GetString("Text_Stitchdensity");
        public static string Text_Yarn => Melnoro.Localization.Application.TranslationsPrinting.ResourceManager.GetString("Text_Yarn");
        public static string Text_Knittedranges => Melnoro.Localization.Application.TranslationsPrinting.ResourceManager.GetString("Text_Knittedranges");
        public static string Text_TableTypesNone => Melnoro.Localization.Application.TranslationsPrinting.ResourceManager.GetString("Text_TableTypesNone");

        // The print settings' texts and their printer status texts, looked up by key (the printing texts).
        public static System.Resources.ResourceManager ResourceManager => Melnoro.Localization.Application.TranslationsPrinting.ResourceManager;
        /// <summary>
        /// The ResourceManager property above is the same manager that the earlier lines call
        /// directly, so both groups read one resource set. Each key string must match its resource
        /// entry exactly, because nothing checks it at build time.
        /// </summary>
        public static string Text_Send => ResourceManager.GetString("Text_Send");
        public static string Text_Localize => ResourceManager.GetString("Text_Localize");
        public static string Text_Portrait => ResourceManager.GetString("Text_Portrait");
        public static string Text_Landscape => ResourceManager.GetString("Text_Landscape");
        public static string Text_HostIntegration_DefinitionsFileName => ResourceManager.GetString("Text_HostIntegration_DefinitionsFileName");
        /// <summary>
        /// The message box texts: the print save error, the print dialog's unsaved-changes
        /// question, a general error and the are-you-sure caption.
        /// </summary>
        public static string MessageBox_PrintSaveError => ResourceManager.GetString("MessageBox_PrintSaveError");
        public static string MessageBox_PrintDialogUnsavedChanges => ResourceManager.GetString("MessageBox_PrintDialogUnsavedChanges");
        public static string MessageBox_Error => ResourceManager.GetString("MessageBox_Error");
        public static string Caption_Areyousure => ResourceManager.GetString("Caption_Areyousure");
        /// <summary>
        /// The page sizes offered for printing, one text each for ISO A3, A4 and A5 and JIS B4 and
        /// B5.
        /// </summary>
        public static string Text_PageMediaSize_ISOA3 => ResourceManager.GetString("Text_PageMediaSize_ISOA3");
        public static string Text_PageMediaSize_ISOA4 => ResourceManager.GetString("Text_PageMediaSize_ISOA4");
        public static string Text_PageMediaSize_ISOA5 => ResourceManager.GetString("Text_PageMediaSize_ISOA5");
        public static string Text_PageMediaSize_JISB4 => ResourceManager.GetString("Text_PageMediaSize_JISB4");
        public static string Text_PageMediaSize_JISB5 => ResourceManager.GetString("Text_PageMediaSize_JISB5");
        /// <summary>
        /// The e-mail title and body texts, followed by the message shown when the host integration
        /// definitions file is imported.
        /// </summary>
        public static string Text_EmailTitle => ResourceManager.GetString("Text_EmailTitle");
        public static string Text_EmailText => ResourceManager.GetString("Text_EmailText");
        public static string MessageBox_HostIntegration_DefinitionsFileImport => ResourceManager.GetString("MessageBox_HostIntegration_DefinitionsFileImport");
    }
}
