namespace Lanvemex.Vision.JobHandling.DataModel
{
    /// <summary>
    /// The carriage speed item's message texts.
    /// </summary>
    internal static class ExceptionMessages
    {
        public const string TableItemAllreadyExist = "The table item already exists.";

        public const string InvalidTableEntry = "Invalid table entry.";

        /// <summary>Formatted with the schema version.</summary>
        public const string UnsupportedSchemaVersion = "Unsupported schema version {0}.";

        /// <summary>Put between a value that doesn't convert and the type it should become.</summary>
        public const string ConversionFailed = " -> ";

        public const string Separator = ": ";
    }
}
