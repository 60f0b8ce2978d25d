namespace Lanvemex.Components.Technic
{
    using System;

    /// <summary>Eine Strukture für die RackingMask.</summary>
    [Flags]
    public enum RackingMask
    {
        /// <summary> Das Wert, um Undefined zu signalisieren. </summary>
        Undefined = 0x00,

        /// <summary> Das Wert, um NormalRacking zu signalisieren. </summary>
        NormalRacking = 0x01,

        /// <summary> Das Wert, um HalfRacking zu signalisieren. </summary>
        HalfRacking = 0x02,

        /// <summary> Das Wert, um TransferRacking zu signalisieren. </summary>
        TransferRacking = 0x04
    }
}
