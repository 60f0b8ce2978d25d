namespace Lanvemex.Components.Data.PatternData
{
    /// <summary>
    /// File schema versions: the value a loaded file's version holds when it is not known.
    /// </summary>
    internal static class FileSchema
    {
        /// <summary>
        /// The version of a file not (or not successfully) loaded.
        /// </summary>
        public const int UnknownVersion = -1;
    }
}
