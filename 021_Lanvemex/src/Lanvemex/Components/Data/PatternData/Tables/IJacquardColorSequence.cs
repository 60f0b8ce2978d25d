/*
 * Gives a read-only view of one jacquard colour entry with its stitch lengths; GetWriteable
 * returns the settable counterpart.
 */
using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface IJacquardColorSequence : IEquatable<IJacquardColorSequence>
    {
        Key16 ColorIndex { get; }

        bool IsUserAddedColor { get; }

        Key16 StitchLengthFront { get; }

        Key16 StitchLengthRear { get; }

        IJacquardColorSequenceRw GetWriteable();
    }
}
