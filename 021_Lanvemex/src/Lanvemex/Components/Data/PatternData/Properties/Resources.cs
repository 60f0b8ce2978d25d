/*
 * Gives typed access to localized texts through one shared ResourceManager. Each property looks
 * its key up on every read, so the text follows the current UI culture at the moment it is read.
 * The one formatting method fills a stored template with culture-independent values.
 */
namespace Lanvemex.Components.Data.PatternData.Properties
{
    using global::System.Resources;

    /// <summary>
    /// The texts of the yarn carrier and yarn distributor index key extensions and of the reference tables, read from Resources.resx.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The base name has to match the embedded resource's manifest name exactly. If it doesn't,
        /// the first GetString throws MissingManifestResourceException. A key that is absent from
        /// an existing resource gives null instead.
        /// </summary>
        private static readonly ResourceManager ResourceManager = new ResourceManager("Lanvemex.Components.Data.PatternData.Properties.Resources", typeof(Resources).Assembly);

        internal static string TableExtension_InvalidYcIndex => ResourceManager.GetString("TableExtension_InvalidYcIndex");
        internal static string TableExtension_InvalidYarnCarrierNumber => ResourceManager.GetString("TableExtension_InvalidYarnCarrierNumber");
        internal static string TableExtension_InvalidYdIndex => ResourceManager.GetString("TableExtension_InvalidYdIndex");
        internal static string TableExtension_InvalidRailNumber => ResourceManager.GetString("TableExtension_InvalidRailNumber");
        internal static string YarnCarrierType_Empty => ResourceManager.GetString("YarnCarrierType_Empty");
        internal static string YarnCarrierType_Fake => ResourceManager.GetString("YarnCarrierType_Fake");
        internal static string YarnCarrierType_Real => ResourceManager.GetString("YarnCarrierType_Real");
        internal static string YarnCarrierType_Tuck => ResourceManager.GetString("YarnCarrierType_Tuck");
        internal static string YarnCarrierType_Reverse => ResourceManager.GetString("YarnCarrierType_Reverse");
        internal static string YarnCarrierType_PileLevel => ResourceManager.GetString("YarnCarrierType_PileLevel");
        internal static string TableRefFull => ResourceManager.GetString("TableRefFull");
        internal static string YarnToColorAssignmentTableShouldNotBeNullHere => ResourceManager.GetString("YarnToColorAssignmentTableShouldNotBeNullHere");

        /// <summary>The message of an item saved under a version its class can't write.</summary>
        internal static string InvalidVersionInTable(string item, Tables.Table.Version version)
        {
            // The version is cast to int so that its number, not the enum member name, goes into
            // the text, and the invariant culture keeps the digits unlocalized. For example, item
            // "Loops" with a version whose value is 3 fills {0} with "Loops" and {1} with "3".
            return string.Format(global::System.Globalization.CultureInfo.InvariantCulture, ResourceManager.GetString("InvalidVersionInTable"), item, (int)version);
        }
    }
}
