namespace Lanvemex.Vision
{
    /// <summary>
    /// The names of the table set's stored form (<see cref="TableData"/>): the root element and
    /// file name of its temporary file, and the start of the table names it reports as unknown.
    /// </summary>
    internal static class ResourcesXhtm
    {
        public const string table_w = "table_w";
        public const string table_prefix = "Table";
    }
}
