namespace Lanvemex.Components.Technic.RowInfoDataNsp
{
    /// <summary> Die TypeOrder Die enumerierte.<para>Die Reihenfolge ist immportant \EmptyRow machen gerne std::min aus einem TransferRow</para> </summary>
    public enum TypeOrder
    {
        /// <summary>Der Wert, wenn der Wert NotRow ist. Darf nicht geändert werden.</summary>
        EmptyRow,

        /// <summary> Der Wert wenn der Wert TransferRow/EmptyOrNaNotRow sind. </summary>
        TransferRow,

        /// <summary> Der Wert wenn der Wert CastOffLoopSinkRow sind. </summary>
        CastOffLoopSinkRow,

        /// <summary> Der Wert, wenn der Typ KnitRow ist. </summary>
        KnitRow
    }
}
