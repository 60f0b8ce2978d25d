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
        /// The message of a table item whose stored version it can't read.
        /// </summary>
        public static string PDE0007
        {
            get { return "The version of the table item is not supported"; }
        }

        /// <summary>
        /// Put after the word "Attribute " where a table item's version attribute is missing.
        /// </summary>
        public static string S0010
        {
            get { return "v is missing"; }
        }
    }
}
