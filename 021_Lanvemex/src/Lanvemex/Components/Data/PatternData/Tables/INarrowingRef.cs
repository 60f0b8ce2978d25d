/*
 * Holds a narrowing's look, width, increase and filling, each nullable so an unset value is
 * distinct from a set one.
 */
using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface INarrowingRef : IDataContractRef
    {
        void CopyTo([NotNull] INarrowingRef target);

        ShapeNarrowingLook? ShapeNarrowingLook { get; set; }

        ushort? Width { get; set; }

        int? Increase { get; set; }

        UnionKeyOrId? FillingUnionKeyOrId { get; set; }
        event EventHandler<EventArgs<NarrowingRefProperties>> Changed;
    }
}
