namespace Lanvemex.Components.Business.ExplorerExtensions
{
    /// <summary>
    /// Name of the archive entry that holds a document's meta block: PatternDocument.SaveFile packs the
    /// pattern's meta block under this name.
    /// </summary>
    internal static class BinaryMetaBlock
    {
        internal const string BinaryMetaName = "MetaBlock.xml";
    }
}
