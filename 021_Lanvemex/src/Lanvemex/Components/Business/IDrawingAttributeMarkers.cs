using System.Runtime.InteropServices;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The drawing attribute that sets the control data back to its default; the drawing tools know
    /// it by its type. The factory resolves it by its GUID through the binding data.
    /// </summary>
    [Guid("B5FFD1BA-DF44-4E46-B69B-8280381A29F1")]
    public interface IDrawingAttributeDefault
    {
    }

    /// <summary>
    /// The drawing attribute that deletes control data or needles; known by its type like the
    /// default attribute.
    /// </summary>
    [Guid("487AD449-2EC0-475D-8E9B-C5B2107DCCAD")]
    public interface IDrawingAttributeDelete
    {
    }
}
