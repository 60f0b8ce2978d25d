/*
 * Typed, read-only access to the printing texts. Each property asks the shared ResourceManager for
 * one key on every read, so the result follows the current UI culture at the moment of the call. A
 * key that is absent from the resources yields null, not an exception.
 */
namespace Melnoro.Localization.Application
{
    using global::System.Resources;

    /// <summary>
    /// The printing texts (TranslationsPrinting.resx): the rich text box commands'
    /// labels, read by key, the knitting range page's titles and column headers, the print job's
    /// copy rows, and the printed cards' headers and units.
    /// </summary>
    internal static class TranslationsPrinting
    {
        /// <summary>
        /// The base name must match the manifest name of the embedded resources in this assembly;
        /// if it does not, the first lookup throws MissingManifestResourceException.
        /// </summary>
        internal static readonly ResourceManager ResourceManager = new ResourceManager("Melnoro.Localization.Application.TranslationsPrinting", typeof(TranslationsPrinting).Assembly);

        /// <summary>
        /// Every property is an expression body that looks its key up again on each read, so a
        /// change of culture takes effect without any reset. Each property name equals its key.
        /// </summary>
        internal static string Page_Of => ResourceManager.GetString("Page_Of");
        internal static string PORange_PageTitle => ResourceManager.GetString("PORange_PageTitle");
        internal static string Common_Source => ResourceManager.GetString("Common_Source");
        internal static string Common_Quality => ResourceManager.GetString("Common_Quality");
        internal static string Common_Yarn => ResourceManager.GetString("Common_Yarn");
        internal static string Common_Tpy => ResourceManager.GetString("Common_Tpy");
        internal static string Common_Vendor => ResourceManager.GetString("Common_Vendor");
        internal static string Common_Weight => ResourceManager.GetString("Common_Weight");
        internal static string Common_WeightPercent => ResourceManager.GetString("Common_WeightPercent");
        internal static string PrintPage_HiddenShapes => ResourceManager.GetString("PrintPage_HiddenShapes");
        internal static string ModelNumberCopy => ResourceManager.GetString("ModelNumberCopy");
        internal static string FacetsForShape => ResourceManager.GetString("FacetsForShape");
        internal static string UnitShortcutMillimeter => ResourceManager.GetString("UnitShortcutMillimeter");
        internal static string UnitShortcutInch => ResourceManager.GetString("UnitShortcutInch");
        internal static string Unit_cm => ResourceManager.GetString("Unit_cm");
        internal static string Unit_Stitch => ResourceManager.GetString("Unit_Stitch");
        internal static string Unit_Row => ResourceManager.GetString("Unit_Row");
        /// <summary>
        /// The card keys are the column headers of the printed cards; a renamed key in the resx
        /// file silently turns its header into null.
        /// </summary>
        internal static string Card_Description => ResourceManager.GetString("Card_Description");
        internal static string Card_FillElement => ResourceManager.GetString("Card_FillElement");
        internal static string Card_Factor => ResourceManager.GetString("Card_Factor");
        internal static string Card_KnittingRangeEnd => ResourceManager.GetString("Card_KnittingRangeEnd");
        internal static string Card_Correction => ResourceManager.GetString("Card_Correction");
        internal static string Card_Needles => ResourceManager.GetString("Card_Needles");
        internal static string Card_Rows => ResourceManager.GetString("Card_Rows");
    }
}
