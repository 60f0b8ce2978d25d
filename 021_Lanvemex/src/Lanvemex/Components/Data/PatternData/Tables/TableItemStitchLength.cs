/*
 * Byte-sized ways a stitch length or second stitch length is given; both begin with Undefined 0,
 * Direct 1 and Index 2, then differ.
 */
using System;

namespace Lanvemex.Components.Data.PatternData.Tables {
    public enum TableItemStitchLengthType : byte {
        Undefined,
        Direct,
        Index,
        CenterTableItem = 3
    }

    public enum TableItemStitchLengthSecondType : byte {
        Undefined,
        Direct,
        Index,
        TuckNotReclaim,
        Nps
    }
}
