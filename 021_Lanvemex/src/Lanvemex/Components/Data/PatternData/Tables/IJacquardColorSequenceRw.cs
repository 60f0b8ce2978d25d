/*
 * The settable form of a jacquard colour entry. CreateItem builds a new entry; note that its
 * parameters come in a different order from the properties, with isUserAddedColor last.
 */
using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface IJacquardColorSequenceRw : IEquatable<IJacquardColorSequenceRw>
    {
        Key16 ColorIndex { get; set; }

        bool IsUserAddedColor { get; set; }
        
        Key16 StitchLengthFront { get; set; }

        Key16 StitchLengthRear { get; set; }

        IJacquardColorSequenceRw CreateItem(Key16 colorIndex, Key16 stitchLengthFront, Key16 stitchLengthRear, bool isUserAddedColor);
    }
}
