namespace Lanvemex.Components.Business
{
    // Pieces of the types that the well-known table of DependencyInjectionFactory names: the
    // interfaces' GUIDs. Their own files hold their members and base types.
    using System.Runtime.InteropServices;

    [Guid("759BADD0-42D3-40DE-991C-9187CEC4D900")]
    public partial interface ILineObject : IShapePart { }

    [Guid("9BB99FA2-78FA-48B3-9148-3C29BEC55B27")]
    public partial interface IGroupedLineObjects { }

    [Guid("693CB258-D28B-4A9C-A117-59514F65B294")]
    public partial interface ITelrozoSelectionService { }

    public partial class LineObject : ILineObject { }

    public partial class GroupedLineObjects : IGroupedLineObjects { }
}
