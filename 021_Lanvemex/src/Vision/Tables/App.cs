namespace Vision.Tables
{
    /// <summary>
    /// Texts of the tables that their loading reports.
    /// </summary>
    internal static class App
    {
        /// <summary>
        /// The tag of the error a table reports for data of an unknown version.
        /// </summary>
        public static string vision_FED_FED_EDS_TableXmlDataFileOpenOrSaveFailed60746
        {
            get { return "The table data could not be opened or saved"; }
        }
    }
}
