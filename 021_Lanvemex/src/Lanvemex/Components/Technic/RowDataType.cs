namespace Lanvemex.Components.Technic
{
    using System;

    /// <summary> Der Row Typ Die enumerierte. </summary>
    [Flags]
    public enum RowDataType
    {
        /// <summary>Der Wert, wenn der Typ design Row. </summary>
        DesignRowType = 0x01,

        /// <summary>Der Wert, wenn der Typ technic Row. </summary>
        TechnicRowType = 0x02
    }
}
