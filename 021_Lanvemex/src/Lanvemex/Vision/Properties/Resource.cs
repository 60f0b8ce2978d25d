namespace Lanvemex.Vision.Properties
{
    /// <summary>
    /// Texts of the Vision data layer that its classes read.
    /// </summary>
    internal static class Resource
    {
        /// <summary>
        /// The schema version of data that holds none.
        /// </summary>
        public static string NoSchemaVersion
        {
            get { return "No schema version"; }
        }

        /// <summary>
        /// The report text of data stored under a version its reader does not know.
        /// </summary>
        public static string PDE0007
        {
            get { return "Invalid version"; }
        }

        /// <summary>
        /// The report text of a mandatory attribute that is absent.
        /// </summary>
        public static string S0010
        {
            get { return "missing"; }
        }
    }
}
