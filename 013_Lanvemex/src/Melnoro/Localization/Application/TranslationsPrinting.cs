namespace Melnoro.Localization.Application
{
    using global::System.Resources;

    /// <summary>
    /// The printing texts (TranslationsPrinting.resx, this tree's own): the rich text box commands'
    /// labels, read by key, the knitting range page's titles and column headers, and the print job's copy rows.
    /// </summary>
    internal static class TranslationsPrinting
    {
        internal static readonly ResourceManager ResourceManager = new ResourceManager("Melnoro.Localization.Application.TranslationsPrinting", typeof(TranslationsPrinting).Assembly);

        internal static string Page_Of => ResourceManager.GetString("Page_Of");
        internal static string PORange_PageTitle => ResourceManager.GetString("PORange_PageTitle");
        internal static string Common_Source => ResourceManager.GetString("Common_Source");
        internal static string Common_Quality => ResourceManager.GetString("Common_Quality");
        internal static string Common_Yarn => ResourceManager.GetString("Common_Yarn");
        internal static string Common_Tpy => ResourceManager.GetString("Common_Tpy");
        internal static string Common_Vendor => ResourceManager.GetString("Common_Vendor");
        internal static string Common_Weight => ResourceManager.GetString("Common_Weight");
        internal static string Common_WeightPercent => ResourceManager.GetString("Common_WeightPercent");
        internal static string ModelNumberCopy => ResourceManager.GetString("ModelNumberCopy");
    }
}
