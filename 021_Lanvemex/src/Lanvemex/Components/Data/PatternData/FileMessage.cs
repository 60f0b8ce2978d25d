namespace Lanvemex.Components.Data.PatternData
{
    /// <summary>
    /// Texts that the loaders add to the tag of a file report. Declared nowhere in the tree: written
    /// with the text its name gives (the shape size appends the first to the attribute it can't parse and reports the second for a node of a version it doesn't read).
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
