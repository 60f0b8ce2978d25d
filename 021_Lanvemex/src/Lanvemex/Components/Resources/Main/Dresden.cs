using Lanvemex.Translation;

namespace Lanvemex.Components.Resources.Main
{
    /// <summary>
    /// The measurement texts the size business names its standard size name list with: each text is the
    /// translation table's entry of its name.
    /// </summary>
    internal static class Dresden
    {
        public static string BustCir => TranslationManager.Translation["BustCir"].ToString();

        public static string Distance => TranslationManager.Translation["Distance"].ToString();

        public static string HipCir => TranslationManager.Translation["HipCir"].ToString();

        public static string Rows => TranslationManager.Translation["Rows"].ToString();

        public static string Stitches => TranslationManager.Translation["Stitches"].ToString();

        public static string UnderbustCir => TranslationManager.Translation["UnderbustCir"].ToString();

        public static string WaistCir => TranslationManager.Translation["WaistCir"].ToString();

        public static string WaistLength => TranslationManager.Translation["WaistLength"].ToString();
    }
}
