namespace Lanvemex.Components.Technic.RowInfoDataNsp
{
    /// <summary> Der KE Arena Typ enumerierte </summary>
    public enum KEAreaTyp
    {
        /// <summary>Der Wert, wenn der Wert Undefined ist. </summary>
        eUndefinedTyp = -1,

        /// <summary>Der Wert wenn der Wert donCares sind. </summary>
        eDontCareTyp = 0,

        /// <summary>Der Wert wenn die Nicht. </summary>
        eNichtTyp = 1,

        /// <summary>Der Wert, wenn der Typ Stricken ist. </summary>
        eKnittingTyp = 2,

        /// <summary>Der Wert, wenn der Typ Transfer ist. </summary>
        eTransferTyp = 3,

        /// <summary>Der Wert, wenn der Typ Abwenken ist. </summary>
        eAbwKulTyp = 4
    }
}
