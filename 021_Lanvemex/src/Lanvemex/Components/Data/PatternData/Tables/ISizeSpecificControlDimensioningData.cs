/*
 * Holds a length in stitches for one shape size, identified by its Guid, with CopyTo and a
 * property-named Changed event.
 */
using System;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface ISizeSpecificControlDimensioningData : IDataContractRef
    {
        void CopyTo([NotNull] ISizeSpecificControlDimensioningData target);

        Guid ShapeSizeId { get; set; }

        int LengthInStitches { get; set; }
        event EventHandler<EventArgs<SizeSpecificControlDimensioningDataProperties>> Changed;
    }
}
