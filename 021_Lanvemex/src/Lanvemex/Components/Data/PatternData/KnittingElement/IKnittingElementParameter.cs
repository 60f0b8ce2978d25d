using System;

namespace Lanvemex.Components.Data.PatternData.KnittingElement
{
    /// <summary>
    /// The parameters of a knitting element: its id, its width in needles and the region it is
    /// placed in.
    /// </summary>
    public interface IKnittingElementParameter
    {
        Guid Id { get; }

        int Width { get; }

        Guid Region { get; set; }
    }
}
