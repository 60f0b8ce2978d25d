namespace Lanvemex.Vision
{
    /// <summary>
    /// The fixed texts of the table set's temporary file (<see cref="TableData"/>.SaveTemporary):
    /// its XML declaration and its file extension.
    /// </summary>
    internal static class Strings
    {
        public const string xmlVersion = "1.0";
        public const string xmlEncoding = "utf-8";
        public const string xmlStandalone = "yes";
        public const string xhtm = ".xhtm";
    }
}
