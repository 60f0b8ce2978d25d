namespace Lanvemex.Components.Technic
{
    using System;

    /// <summary>Type du needle action.</summary>
    [Flags]
    public enum NeedleActionType
    {
        /// <summary> Wert wenn kein Typ, d.h. kein gültige Symbol definiert. </summary>
        NaNotType = 0x00,

        /// <summary> Wert eines Strick typ. </summary>
        NaKnitType = 0x01,

        /// <summary> Wert eines Transfer typ. </summary>
        NaTransferType = 0x02,

        /// <summary> Wert eines Cast Off loop sinking typ. </summary>
        NaCastOffLoopSinkingType = 0x04,

        /// <summary> Wert eines Don't care typ. </summary>
        NaDontCareType = 0x08
    }
}
