namespace Lanvemex.Components.Data.PatternData
{
    /// <summary>
    /// Texts that the loaders add to the tag of a file report.
    /// </summary>
    internal static class FileMessage
    {
        internal static class Text
        {
            public const string CAN_NOT_BE_PARSED = " can not be parsed";

            public const string UNSUPPORTED_VERSION_OF_NODE = "unsupported version of node";
        }
    }
}
