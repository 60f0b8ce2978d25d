using Lanvemex.Components.Data;

namespace Melnoro.Tables.Shape
{
    /// <summary>
    /// The shape mark's values the shape mark rasterizer sets and reads, each kept as set.
    /// </summary>
    internal sealed partial class TableItemRefShapeMark
    {
        public FKey16 GoOnElementNumber { get; set; }

        public bool PermitOFlag { get; set; }
    }
}
