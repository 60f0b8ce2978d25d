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
    }
}
