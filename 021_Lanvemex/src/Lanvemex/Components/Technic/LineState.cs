namespace Lanvemex.Components.Technic
{
    using System;

    /// <summary>Eine Strukture für LineState.</summary>
    [Flags]
    public enum LineState : byte
    {
        /// <summary> Line states nicht definiert. </summary>
        Undefined = 0x00,

        /// <summary> Wert für eine line € {KNIT, FDEF, TUCK, SQWD, KIDF, KID}. </summary>
        Knit = 0x01,

        /// <summary> Wert für eine line € {TRF, GNAS, ABWK, ABKU, AKDF, ABKD}. </summary>
        Transfer = 0x02,

        /// <summary> Wert für eine line € {TRF, ABWK, ABKU, AKDF}. </summary>
        CastOffLoopSinking = 0x04,
    }
}
