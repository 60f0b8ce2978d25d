namespace Lanvemex.Components.Business
{
    // Pieces of the types that the well-known table of DependencyInjectionFactory names and whose own
    // files don't build yet: plain declarations, so that the table builds. The tree's own pieces
    // (members, GUIDs and base types) join them once their files build.

    public partial interface ILineObject { }

    public partial interface IGroupedLineObjects { }

    public partial interface ITelrozoSelectionService { }

    public partial class LineObject : ILineObject { }

    public partial class GroupedLineObjects : IGroupedLineObjects { }
}
