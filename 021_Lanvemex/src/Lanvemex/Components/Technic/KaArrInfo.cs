namespace Lanvemex.Components.Technic
{
    /// <summary>Eine Strukture für die Knitting arrangements.</summary>
    public enum KaArrInfo
    {
        /// <summary> Undefined value. </summary>
        eUnnecessary = -3,

        /// <summary> Das Wert, um Includeing zu signalisieren. </summary>
        eIncluding = -2,

        /// <summary> Das Wert, um Undefined zu signalisieren. </summary>
        eUndefined = -1,

        /// <summary> Der Wert, wenn die Sachen auf einzelnen Reihe bezogen werden. </summary>
        eOnlyOneRow = 1,

        /// <summary> Der Wert, wenn die Sachen auf wenigstesn 2 Reihen bezogen werden. </summary>
        eAtLeastTwoRows = 2,

        /// <summary> The first KA index. </summary>
        eIndexFirstKaRow = 1,

        /// <summary> Der Index der Suchreihe. </summary>
        eIndexSearchKaRow = 0
    }
}
