namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The element and attribute names of the drag and drop data's text form (DragAndDropData
    /// writes and parses them). Each name is its own member name.
    /// </summary>
    internal static class AdtnN
    {
        public const string InformationNamespace = "InformationNamespace";

        public const string SourceNamespace = "SourceNamespace";

        public const string FullyQualifiedNameNamespace = "FullyQualifiedNameNamespace";

        public const string IdNamespace = "IdNamespace";

        public const string LocalIdNamespace = "LocalIdNamespace";
    }
}
